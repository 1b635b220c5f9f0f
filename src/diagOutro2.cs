/*
 * Builds the closing six-line reunion dialogue in English or Polish. It allocates its own
 * six-entry arrays.
 */
using UnityEngine;

public class diagOutro2 : diagText {
	
	
	// Use this for initialization
	void Awake () {
		// Replaces the three-entry defaults, because indices 3 to 5 would not fit in them.
		diag = new string[6];
		whoSpeak = new bool[6];
		if (GameControl.gControl.english) {
			// The flags alternate false, true, false, true, false, true, so odd entries carry true
			// and even entries false.
			diag [0] = "Draco where have you been?";
			whoSpeak [0] = false;
			diag [1] = "Dracolina! I've been looking for you all over the world!";
			whoSpeak [1] = true;
			diag [2] = "Uh, I probably lost track of time during shopping. You should've seen those shoes!";
			whoSpeak [2] = false;
			diag [3] = "Dracolina !!!";
			whoSpeak [3] = true;
			diag [4] = "I'm sorry Draco. Don't be mad at me. I love you.";
			whoSpeak [4] = false;
			diag [5] = "I forgive you Dracolina. I love you too!";
			whoSpeak [5] = true;
		} else {
			diag [0] = "Drako gdzie byłeś?";
			whoSpeak [0] = false;
			diag [1] = "Drakolina! Szukałem Cię na całym świecie!";
			whoSpeak [1] = true;
			diag [2] = "Uh, prawdopodobnie straciłam poczucie czasu na zakupach. Gdybyś widział te buty!";
			whoSpeak [2] = false;
			diag [3] = "Drakolina !!!";
			whoSpeak [3] = true;
			diag [4] = "Przepraszam, Drako. Nie złość się na mnie. Kocham Cię.";
			whoSpeak [4] = false;
			diag [5] = "Wybaczam Ci, Drakolino. Też Cię kocham!";
			whoSpeak [5] = true;
		}
	}
}
