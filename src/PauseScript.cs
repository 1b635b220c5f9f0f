/*
 * Pause-box buttons for the main mode. Menu restores timeScale before loading options, because
 * timeScale carries across scene loads; otherwise the next scene would stay frozen.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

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
			Application.LoadLevel("options");
		}
		
	}
	
	public void Quit(){
		Application.Quit();
	}
}
