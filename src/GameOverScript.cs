using UnityEngine;

public class GameOverScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Loads the gameOver scene as soon as this object starts outside it.
		if(Application.loadedLevelName != "gameOver")
		{
			Application.LoadLevel("gameOver");
		}
	}
	
	void OnGUI () 
	{
		// Buttons are centered and placed at one, two and three quarters of the screen height.
		if(GUI.Button(new Rect(Screen.width/2 - 60, 1*Screen.height/4 - 30, 120, 60), "Retry!"))
		{
			// Progress is saved before the scene change, since the stage is reloaded by its saved
			// name.
			GameControl.gControl.Save();
			PlayerControl.pControl.Save();
			Application.LoadLevel(GameControl.gControl.currentStageName);
		}
		
		if(GUI.Button(new Rect(Screen.width/2 - 60, 2*Screen.height/4 - 30, 120, 60), "Back to menu"))
		{
			PlayerControl.pControl.Save();
			GameControl.gControl.Save();
			Application.LoadLevel("Menu");
		}
		
		if(GUI.Button(new Rect(Screen.width/2 - 60, 3*Screen.height/4 - 30, 120, 60), "Quit"))
		{
			// Saves, then closes the application.
			PlayerControl.pControl.Save();
			GameControl.gControl.Save();
			Application.Quit();
		}
	}
}
