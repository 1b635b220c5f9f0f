/*
 * Builds the second intro as two narration lines in English or Polish.
 */
using UnityEngine;

public class diagIntro2 : diagText {
	
	// Use this for initialization
	void Awake () {
		// Replaces the three-entry default arrays so both hold exactly two entries.
		diag = new string[2];
		whoSpeak = new bool[2];
		if (GameControl.gControl.english) {
			diag [0] = "Draco was very sad.";
			whoSpeak [0] = true;
			diag [1] = "He decided to found his beloved Dracolina and began his journey.";
			whoSpeak [1] = false;
		} else {
			diag [0] = "Drako był bardzo smutny.";
			whoSpeak [0] = true;
			diag [1] = "Postanowił więc odnaleźć swoją ukochaną Drakolinę i rozpoczął podróż.";
			whoSpeak [1] = false;
		}
	}
}
