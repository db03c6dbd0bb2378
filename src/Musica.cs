/*
 * Keeps one Musica alive across scene loads; later copies destroy their own GameObject on Awake.
 */
using UnityEngine;

[System.Serializable]
public class Musica : MonoBehaviour {
	static Musica instance=null;
	
	public static Musica GetInstance(){
		return instance;
	}
	
	public virtual void Awake () {
		if(instance!=null && (this != instance)){
			Destroy(gameObject);
		}else{
			instance=this;
			DontDestroyOnLoad(gameObject);
		}
	}
}
