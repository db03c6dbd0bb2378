using UnityEngine;
[System.Serializable]
public class CameraFollow : MonoBehaviour {
	public GameObject player;
	public float offsetX;
	public float offsetY;
	public bool followCamera;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(followCamera){
			player = Camera.main.gameObject;
		}
		Vector3 position = transform.position;
		// Only x follows the target; the camera keeps its own y and z.
		position.x = player.transform.position.x + offsetX;
		transform.position = position;
	}
}
