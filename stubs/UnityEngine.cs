// Stand-in for the Unity engine: only what the scripts and the example host call. No renderer or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine {
public struct Vector2 {
	public float x,y;
	public static readonly Vector2 zero;
}
public struct Vector3 {
	public float x,y,z;
	public Vector3(float x,float y,float z){this.x=x;this.y=y;this.z=z;}
	public static Vector3 operator *(Vector3 v,float f)=>new Vector3(v.x*f,v.y*f,v.z*f);
}
public struct Quaternion { public static readonly Quaternion identity; }
public enum Color { yellow, green }
public enum TouchPhase { Began, Ended }
public struct LayerMask {
	public int value;
	public static implicit operator int(LayerMask m)=>m.value;
}
public struct Ray { public Vector3 origin,direction; }
public struct RaycastHit { public Collider collider; public Vector3 point; }
public struct Touch { public Vector2 position; public TouchPhase phase; }
public class WaitForFixedUpdate {}
public class AudioClip : Object {}
public class Transform { public Vector3 position; }
public class Collision2D { public GameObject gameObject; }

public class Object {
	public virtual string name {get;set;}
	/// <summary>
	/// Unlike Unity, which copies every component, the clone here carries only name, tag, layer and
	/// position.
	/// </summary>
	public static GameObject Instantiate(GameObject o,Vector3 position,Quaternion rotation)=>new GameObject(o.name+"(Clone)"){tag=o.tag,layer=o.layer,transform={position=position}};
	/// <summary>
	/// Removes the object at once, where Unity delays destruction until after the current update
	/// loop.
	/// </summary>
	public static void Destroy(GameObject o)=>Application.scene.Remove(o);
	public static void DontDestroyOnLoad(GameObject o)=>o.kept=true;
}

public class GameObject : Object {
	public string tag="Untagged";
	public int layer;
	public Transform transform=new Transform();
	public GameObject parent;
	bool active=true;
	internal bool kept;
	internal List<Component> parts=new List<Component>();
	public GameObject(string name){this.name=name;Application.scene.Add(this);}
	public bool activeInHierarchy=>active&&(parent==null||parent.activeInHierarchy);
	public AudioSource audio=>GetComponent<AudioSource>();
	public void SetActive(bool value){active=value;}
	public T GetComponent<T>() where T : Component=>parts.OfType<T>().FirstOrDefault();
	// The host's AddComponent, fields set first; Awake runs at once.
	public T Add<T>(T c) where T : Component {
		c.gameObject=this;
		parts.Add(c);
		c.Send("Awake");
		return c;
	}
	/// <summary>
	/// A message no component handles is silently ignored here, where Unity logs an error by
	/// default.
	/// </summary>
	public void SendMessage(string method,object value){
		foreach(var c in parts.ToArray()) c.Send(method,value);
	}
	public static GameObject Find(string name)=>Application.scene.Find(o=>o.name==name&&o.activeInHierarchy);
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform=>gameObject.transform;
	public override string name=>gameObject.name;
	public string tag=>gameObject.tag;
	public AudioSource audio=>gameObject.audio;
	public Rigidbody2D rigidbody2D=>gameObject.GetComponent<Rigidbody2D>();
	public Camera camera=>gameObject.GetComponent<Camera>();
	/// <summary>
	/// Only public methods are found here, while Unity also calls private Awake, Start, Update and
	/// message methods.
	/// </summary>
	internal void Send(string method,params object[] args)=>GetType().GetMethod(method)?.Invoke(this,args);
}

public class MonoBehaviour : Component {
	internal bool begun;
	public void StartCoroutine(IEnumerator routine){
		if(routine.MoveNext()) Application.waiting.Add(routine);
	}
}

public class TextMesh : Component { public string text; }
public class Collider : Component { public Vector2 size; }
public class Collider2D : Component {}

public class AudioSource : Component {
	public AudioClip clip;
	public void Play()=>PlayOneShot(clip);
	public void PlayOneShot(AudioClip c)=>Console.WriteLine("sound "+c.name);
}

public class Rigidbody2D : Component {
	public bool isKinematic;
	public Vector2 velocity;
	public void AddForce(Vector2 force){
		if(isKinematic) return;
		velocity.x+=force.x*Application.step;
		velocity.y+=force.y*Application.step;
	}
}

public class Camera : Component {
	public static Camera main=>Application.scene.Find(o=>o.tag=="MainCamera"&&o.activeInHierarchy)?.GetComponent<Camera>();
	// Orthographic, one screen unit a world unit, along +z.
	public Ray ScreenPointToRay(Vector3 point){
		var p=transform.position;
		return new Ray{origin=new Vector3(p.x+point.x,p.y+point.y,p.z),direction=new Vector3(0,0,1)};
	}
}

public static class Physics {
	public static bool Raycast(Ray ray,out RaycastHit hit,float distance,int layerMask=-1){
		hit=new RaycastHit();
		var r=ray.origin;
		foreach(var o in Application.scene){
			var c=o.GetComponent<Collider>();
			var p=o.transform.position;
			if(c!=null&&o.activeInHierarchy&&(layerMask>>o.layer&1)==1&&p.z>=r.z&&p.z-r.z<=distance&&(hit.collider==null||p.z<hit.point.z)
				&&Math.Abs(r.x-p.x)<=c.size.x/2&&Math.Abs(r.y-p.y)<=c.size.y/2)
				hit=new RaycastHit{collider=c,point=new Vector3(r.x,r.y,p.z)};
		}
		return hit.collider!=null;
	}
}

public static class Input {
	public static Vector3 mousePosition;
	public static bool mouseUp;
	public static Touch[] touches=new Touch[0];
	public static int touchCount=>touches.Length;
	// An ended touch counts as a release, as on phones.
	public static bool GetMouseButtonUp(int button)=>mouseUp||touches.Any(t=>t.phase==TouchPhase.Ended);
}

public static class Random {
	static System.Random r=new System.Random();
	public static int Range(int min,int max)=>r.Next(min,max);
}

public static class Debug {
	public static void Log(object message)=>Console.WriteLine(message);
	public static void DrawRay(Vector3 start,Vector3 dir,Color color){}
	public static void DrawLine(Vector3 start,Vector3 end,Color color=0){}
}

public static class PlayerPrefs {
	/// <summary>
	/// Values live in memory only, unlike Unity, which keeps them between runs.
	/// </summary>
	static Dictionary<string,int> values=new Dictionary<string,int>();
	public static int GetInt(string key,int value){values.TryGetValue(key,out value);return value;}
	public static void SetInt(string key,int value)=>values[key]=value;
}

public static class Application {
	public static readonly List<GameObject> scene=new List<GameObject>();
	public static Action[] levels;
	internal static List<IEnumerator> waiting=new List<IEnumerator>();
	internal const float step=0.02f;
	public static void OpenURL(string url)=>Console.WriteLine("open "+url);
	public static void LoadLevel(int index){
		scene.RemoveAll(o=>!o.kept);
		levels[index]();
	}
	public static void Frame(){
		Each(b=>{if(!b.begun){b.begun=true;b.Send("Start");}});
		Each(b=>b.Send("FixedUpdate"));
		foreach(var o in scene){
			var r=o.GetComponent<Rigidbody2D>();
			if(r==null||r.isKinematic||!o.activeInHierarchy) continue;
			r.velocity.y-=9.81f*step;
			o.transform.position.x+=r.velocity.x*step;
			o.transform.position.y+=r.velocity.y*step;
		}
		var resumed=waiting;
		waiting=new List<IEnumerator>();
		// Every yielded value resumes here after physics and before Update, where Unity resumes a
		// yielded null after Update.
		foreach(var e in resumed) if(e.MoveNext()) waiting.Add(e);
		Each(b=>b.Send("Update"));
		Input.mouseUp=false;
		Input.touches=new Touch[0];
	}
	static void Each(Action<MonoBehaviour> call){
		foreach(var o in scene.ToArray())
			foreach(var c in o.parts.ToArray())
				if(c is MonoBehaviour b&&scene.Contains(o)&&o.activeInHierarchy) call(b);
	}
}
}
