using UnityEngine;

public class bossIntro2Free : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// levels[0] goes up each time this Start runs, and then Free_Menu loads.
		GameControl.gControl.levels [0] ++;
		Application.LoadLevel("Free_Menu");
	}
}
