/*
 * Pause-box buttons; each does something only while the game is paused. Menu restores normal time,
 * ends survival mode, saves both controllers, then loads Free_options.
 */
using UnityEngine;

public class PauseFree : MonoBehaviour {

	public GameObject pauseBox;

	public void Resume(){
		if(GameControl.gControl.isPaused){
			Time.timeScale = 1.0f;
			GameControl.gControl.isPaused = false;
			pauseBox.SetActive(false);
		}
		
	}

	public void Menu(){
		if(GameControl.gControl.isPaused){
			Time.timeScale = 1.0f;
			GameControl.gControl.isPaused = false;
			GameControl.gControl.isSurvivalMode = false;
			GameControl.gControl.Save();
			PlayerControl.pControl.Save();
			Application.LoadLevel("Free_options");
		}
		
	}
}
