// Example host doing the engine's and editor's part: lays out scene 0, wires fields, runs frames from typed commands.
// Art is blank: empty objects, clips with only a name.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main(){
		Load();
		// Each input line runs one command and its frames, then prints the resulting screen line;
		// the loop ends when input ends.
		for(string line;(line=Console.ReadLine())!=null;) Console.WriteLine(Run(line));
	}
	/// <summary>
	/// Registers Build as level 0 and loads it, which clears every object not marked by
	/// DontDestroyOnLoad before Build runs again; the tests call this to start each case fresh.
	/// </summary>
	public static void Load(){
		Application.levels=new Action[]{Build};
		Application.LoadLevel(0);
	}
	static AudioClip Clip(string name)=>new AudioClip{name=name};
	static TextMesh Text(string name,GameObject parent)=>new GameObject(name){parent=parent}.Add(new TextMesh());
	/// <summary>
	/// Buttons sit on layer 8, the only layer in the TouchPointer's mask, at z 10 in front of the
	/// GUI camera at the origin; the 4 by 2 collider means a click at 0,-3 hits Start (x -2..2, y
	/// -4..-2) and not GetIt (y -7..-5).
	/// </summary>
	static void Button(string name,float x,float y,GameObject parent)=>new GameObject(name){parent=parent,layer=8,transform={position=new Vector3(x,y,10)}}.Add(new Collider{size={x=4,y=2}});
	static void Build(){
		var music=new GameObject("Music");
		music.Add(new AudioSource{clip=Clip("menu")});
		music.Add(new Musica());
		new GameObject("MusicManager").Add(new MusicManager{NewMusic=Clip("level")});
		var player=new GameObject("Player");
		// Only this camera is tagged, so Camera.main returns it rather than the GUI camera.
		var cam=new GameObject("Main Camera"){tag="MainCamera"};
		cam.Add(new Camera());
		cam.Add(new AudioSource());
		cam.Add(new CameraFollow{player=player,offsetX=2});
		var gui=new GameObject("GUI");
		var guiCam=new GameObject("GUI Camera");
		guiCam.Add(new Camera());
		guiCam.Add(new TouchPointer{guiManager=gui,layerMask=new LayerMask{value=1<<8}});
		var start=new GameObject("StartButtons");
		Button("Start",0,-3,start);
		Button("GetIt",0,-6,start);
		var phrase=Text("Phrase",start);
		phrase.gameObject.Add(new Cuatephrases{prhases=new[]{"Fly!","Tap!","Again!"},label=phrase});
		var score=Text("Score",null);
		score.gameObject.SetActive(false);
		var end=new GameObject("EndGame");
		// EndGame's buttons and texts are inactive through their parent, so Find, the raycast and
		// the screen line skip them until EndGame is shown.
		end.SetActive(false);
		Button("Restart",-3,-6,end);
		Button("Tweet",3,-6,end);
		player.Add(new Rigidbody2D{isKinematic=true});
		// Awake runs inside Add, so every field Control needs is set in the initializer.
		var control=player.Add(new Control{force={x=3},jump={y=300},
			floorPieces=new[]{new GameObject("Floor"),new GameObject("Floor")},scoreGUI=score,endGameWindow=end,
			endGameScore=Text("EndScore",end),recordScore=Text("Record",end),soundCrash=Clip("crash"),soundTap=Clip("tap"),soundPoint=Clip("point")});
		gui.Add(new AudioSource());
		gui.Add(new guiMainMenu{sndClick=Clip("click"),startButtons=start,scoreGUI=score.gameObject,player=control});
	}
	// One command, then the screen line.
	public static string Run(string line){
		var a=line.Split(' ');
		var player=GameObject.Find("Player");
		int frames=1;
		switch(a[0]){
			case "click": Input.mouseUp=true; Input.mousePosition=new Vector3(float.Parse(a[1]),float.Parse(a[2]),0); break;
			case "touch": Input.touches=new[]{new Touch{position={x=float.Parse(a[1]),y=float.Parse(a[2])},phase=TouchPhase.Ended}}; break;
			// The made-up object joins the scene and stays there.
			case "trigger": player.SendMessage("OnTriggerEnter2D",new GameObject(a[1]){tag=a[1]}.Add(new Collider2D())); break;
			case "hit": player.SendMessage("OnCollisionEnter2D",new Collision2D{gameObject=new GameObject(a[1]){tag=a[1]}}); break;
			case "step": frames=int.Parse(a[1]); break;
		}
		while(frames-->0) Application.Frame();
		var s=Application.scene;
		var p=GameObject.Find("Player").transform.position;
		// Lists the player position, the main camera's x, each active text, and the x of every
		// cloned object.
		return $"player {p.x:0.##},{p.y:0.##} camera {Camera.main.transform.position.x:0.##}"
			+string.Concat(s.Select(o=>o.GetComponent<TextMesh>()).Where(t=>t!=null&&t.gameObject.activeInHierarchy).Select(t=>$" | {t.name}: {t.text}"))
			+" | floors "+string.Join(",",s.Where(o=>o.name.EndsWith("(Clone)")).Select(o=>o.transform.position.x));
	}
}
