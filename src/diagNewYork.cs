/*
 * Fills the New York dialogue, three lines in English or Polish, chosen by
 * GameControl.gControl.english.
 */
using UnityEngine;

public class diagNewYork : diagText {
	
	// Use this for initialization
	void Awake () {
		// Writes into the inherited three-entry arrays without resizing them.
		if (GameControl.gControl.english) {
			diag [0] = "Is this some kind of war?";
			whoSpeak [0] = true;
			diag [1] = "Target on sight. Fire!";
			whoSpeak [1] = false;
			diag [2] = "Here we go again.";
			whoSpeak [2] = true;
		} else {
			diag [0] = "Co to za blitzkrieg?";
			whoSpeak [0] = true;
			diag [1] = "Cel namierzony. Ognia!";
			whoSpeak [1] = false;
			diag [2] = "I znowu się zaczyna.";
			whoSpeak [2] = true;
		}
	}
}
