/*
 * Drives the player body: StartGame lets physics act, FixedUpdate then holds horizontal speed at
 * force.x, and each mouse-button release zeroes velocity before applying jump. Entering a "Blank"
 * trigger scores and spawns the next floor piece, while any collision not tagged "Top" ends the
 * run through Die, which keeps the best score in the "Record" preference.
 */
using UnityEngine;
[System.Serializable]
public class Control : MonoBehaviour {
	public Vector2 force;
	public Vector2 jump;
	public bool started;
	public bool died;
	/// <summary>
	/// Starts at -1 so the first Blank trigger brings it to 0 without playing the point sound.
	/// </summary>
	public int score=-1;
	public int floorDistance=48; 
	
	public GameObject[] floorPieces;
	
	public TextMesh scoreGUI;
	
	public GameObject endGameWindow;
	public TextMesh endGameScore;
	public TextMesh recordScore;
	
	public AudioClip soundCrash;
	public AudioClip soundTap;
	public AudioClip soundPoint;
	
	bool gameIsRunning;
	
	int currentRecord;
	
	public Vector3 lastInstantiated;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	public virtual void StartGame(){
		gameIsRunning=true;
		rigidbody2D.isKinematic=false;
	}
	
	public virtual void Die (){
		died=true;
		currentRecord=PlayerPrefs.GetInt("Record",0);
		if(score>currentRecord){
			PlayerPrefs.SetInt("Record",score);
			currentRecord = score;
		}
		endGameScore.text=score.ToString();
		recordScore.text=currentRecord.ToString();
		gameIsRunning=false;
		endGameWindow.SetActive(true);
		Vector3 position = transform.position;
		position.y=-24;
		transform.position = position;
		// Kinematic stops gravity and forces from moving the body after death.
		rigidbody2D.isKinematic=true;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Input.GetMouseButtonUp(0)){
			Camera.main.audio.PlayOneShot(soundTap);
			rigidbody2D.velocity=Vector2.zero;
			rigidbody2D.AddForce(jump);
		}
	}
	
	public virtual void FixedUpdate (){
		if(gameIsRunning){
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x=force.x;
			rigidbody2D.velocity = velocity;
		}	
	}
	
	public virtual void SpawnFloor (){
		// Each spawn lands floorDistance further along x, e.g. 48, 96, 144 from a start of 0.
		lastInstantiated.x+=floorDistance;
		// The integer Random.Range excludes its upper bound, so any index from 0 to length-1 can
		// be picked.
		Instantiate (floorPieces[Random.Range(0,floorPieces.GetLength(0))],lastInstantiated, Quaternion.identity);
	}
	
	public virtual void OnTriggerEnter2D(Collider2D trig){
		if(trig.tag=="Blank"){
			Debug.Log("+1");
			
			if(score!=-1){
				Camera.main.audio.PlayOneShot(soundPoint);
			}
			
			score++;
			scoreGUI.text=score.ToString();
			SpawnFloor();
		}
	}
	
	public virtual void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag!="Top"){
			Debug.Log("Ouch! Collided with " + col.gameObject.tag + " Named: " + col.gameObject.name);
			Camera.main.audio.PlayOneShot(soundCrash);
			Die();
		}
	}
}
