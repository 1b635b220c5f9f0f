/*
 * Fills the ocean dialogue, three lines in English or Polish, chosen by
 * GameControl.gControl.english.
 */
using UnityEngine;

public class diagOcean : diagText {
	
	// Use this for initialization
	void Awake () {
		// Each diag[i] pairs with whoSpeak[i].
		if (GameControl.gControl.english) {
			// Uses the three-entry arrays from diagText's field initializers; this Awake allocates
			// none.
			diag [0] = "Can you help me found my girlfriend?";
			whoSpeak [0] = true;
			diag [1] = "Sorry but I'm hungry. Hmm, you look fat and tasty.";
			whoSpeak [1] = false;
			diag [2] = "I'm not fat!";
			whoSpeak [2] = true;
		} else {
			diag [0] = "Czy możesz pomóc mi odnaleźć moją dziewczynę?";
			whoSpeak [0] = true;
			diag [1] = "Wybacz ale jestem głodny. Hmm, a ty wyglądasz tłusto i smacznie.";
			whoSpeak [1] = false;
			diag [2] = "Nie jestem tłusty!";
			whoSpeak [2] = true;
		}
	}
}
