/*
 * Fills a three-line monologue in English or Polish, chosen by GameControl.gControl.english.
 */
using UnityEngine;

public class diagOutro : diagText {
	
	// Use this for initialization
	void Awake () {
		// All three lines share whoSpeak true.
		if (GameControl.gControl.english) {
			// Writes into the inherited three-entry arrays without resizing them.
			diag [0] = "I'm losing hope.";
			whoSpeak [0] = true;
			diag [1] = "I've been to so many places in the world.";
			whoSpeak [1] = true;
			diag [2] = "Where are you Dracolina ??";
			whoSpeak [2] = true;
		} else {
			diag [0] = "Tracę nadzieję.";
			whoSpeak [0] = true;
			diag [1] = "Byłem w tylu miejscach na świecie.";
			whoSpeak [1] = true;
			diag [2] = "Gdzie jesteś Drakolino??";
			whoSpeak [2] = true;
		}
	}
}
