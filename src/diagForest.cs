/*
 * Fills the forest dialogue, three lines in English or Polish, chosen by
 * GameControl.gControl.english.
 */
using UnityEngine;

public class diagForest : diagText {

	// Use this for initialization
	void Awake () {
		// Writes into the three-entry arrays made by diagText's field initializers; this Awake
		// allocates nothing.
		if (GameControl.gControl.english) {
			diag [0] = "Did you see some female dragon here?";
			whoSpeak [0] = true;
			diag [1] = "I don't remember, but if I had, I would have probably eaten her. Hahaha";
			whoSpeak [1] = false;
			diag [2] = "Bastard!";
			whoSpeak [2] = true;
		} else {
			diag [0] = "Widziales może gdzieś w okolicy smoczycę?";
			whoSpeak [0] = true;
			diag [1] = "Nie pamiętam, ale jeśli bym zobaczył, to pewnie bym ją zjadł Hahaha";
			whoSpeak [1] = false;
			diag [2] = "Draniu!";
			whoSpeak [2] = true;
		}
	}
}
