/*
 * Receives ButtonPress messages carrying a button name: Start hides the start buttons, shows the
 * score and calls StartGame on player, Restart reloads scene 0, and two other names open external
 * pages, one carrying player's score. Unlisted names are ignored.
 */
using UnityEngine;

[System.Serializable]
public class guiMainMenu : MonoBehaviour {
	public AudioClip sndClick;
	public GameObject startButtons;
	public GameObject scoreGUI;
	public GameObject profileButtons;
	
	public Control player;
	public virtual  void ButtonPress(string nombre){
		switch(nombre){
			case "Start":
				audio.PlayOneShot(sndClick);
				startButtons.SetActive(false);
				scoreGUI.SetActive(true);
				player.StartGame();
			break;
			case "GetIt":
				audio.PlayOneShot(sndClick);
				Application.OpenURL("http://shop.example/en/component/jshopping/pre-release-swag/oni-3d-shirt");
			break;
			case "Restart":
				audio.PlayOneShot(sndClick);
				Application.LoadLevel(0);
			break;
			case "Tweet":
				audio.PlayOneShot(sndClick);
				Application.OpenURL("http://twitter.com/home?status=I%20made%20"+player.score+"%20points%20in%20Flappy%20CU4T3%20Try%20it%20at%20http://game.example" );
			break;
		}
	}
	
	
	// Update is called once per frame
	public virtual void Update () {
		// Hides the score display every frame once player has died.
		if(player.died==true){
			scoreGUI.SetActive(false);
		}
	}
}
