/*
 * On Awake, swaps the clip on the object named "Music" to NewMusic and plays it.
 */
using UnityEngine;

[System.Serializable]
public class MusicManager : MonoBehaviour {
	public AudioClip NewMusic;	
	// Use this for initialization
	public virtual void Awake () {
		GameObject musicObject=GameObject.Find("Music");			
		musicObject.audio.clip=NewMusic;
		musicObject.audio.Play();
	}
}
