/*
 * Fills the Japan meeting dialogue, three lines in English or Polish, chosen by
 * GameControl.gControl.english.
 */
using UnityEngine;

public class diagJapan : diagText {
	
	// Use this for initialization
	void Awake () {
		// Relies on the three-entry arrays from diagText's field initializers.
		if (GameControl.gControl.english) {
			diag [0] = "Oh, so you are a dragon too. Nice to meet you, my name is Draco.";
			whoSpeak [0] = true;
			diag [1] = "Haha, fool, you are pathetic creature not a dragon!";
			whoSpeak [1] = false;
			diag [2] = "We will see!";
			whoSpeak [2] = true;
		} else {
			diag [0] = "Też jesteś smokiem. Milo Cię poznać, mam na imię Drako.";
			whoSpeak [0] = true;
			diag [1] = "Haha, głupcze, jesteś żałosnym stworzeniem a nie żadnym smokiem!";
			whoSpeak [1] = false;
			diag [2] = "Przekonamy się!";
			whoSpeak [2] = true;
		}
	}
}
