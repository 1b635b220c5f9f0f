/*
 * Fills the first intro's three narration lines in English or Polish, chosen by
 * GameControl.gControl.english.
 */
using UnityEngine;

public class diagIntro1 : diagText {


	
	// Use this for initialization
	void Awake () {
		// Requires GameControl.gControl to exist before this Awake.
		if (GameControl.gControl.english) {
			// Only indices 0 to 2 are written, into the three-entry arrays from diagText's field
			// initializers; no resize happens here.
			diag [0] = "Draco and Dracolina are dragon couple.";
			whoSpeak [0] = true;
			diag [1] = "They are in love and spend all the time together.";
			whoSpeak [1] = false;
			diag [2] = "But one day Dracolina strangely disappeared.";
			whoSpeak [2] = true;
		} else {
			diag [0] = "Drako i Drakolina to para smoków.";
			whoSpeak [0] = true;
			diag [1] = "Są w sobie zakochani i spędzają razem cały czas.";
			whoSpeak [1] = false;
			diag [2] = "Lecz pewnego dnia Drakolina niespodziewanie znika.";
			whoSpeak [2] = true;
		}
	}
}
