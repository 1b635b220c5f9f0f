/*
 * Escape or joystick button 7 freezes time, marks the game paused and shows the box. PauseFree or
 * PauseScript Resume undoes this.
 */
using UnityEngine;

public class PauseObject : MonoBehaviour {

	public GameObject pauseBox;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Joystick1Button7)){
			if(!GameControl.gControl.isPaused){

				Time.timeScale = 0.0f;
				GameControl.gControl.isPaused = true;
				pauseBox.SetActive(true);
				
			}
		}
	}
}
