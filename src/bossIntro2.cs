using UnityEngine;

public class bossIntro2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// levels[0] goes up each time this Start runs, and then Menu loads.
		GameControl.gControl.levels [0] ++;
		Application.LoadLevel("Menu");
	}
}
