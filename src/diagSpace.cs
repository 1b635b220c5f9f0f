using UnityEngine;

/// <summary>
/// Fills the space dialogue, three lines in English or Polish, chosen by
/// GameControl.gControl.english.
/// </summary>
public class diagSpace : diagText {
	
	// Use this for initialization
	void Awake () {
		// Writes into the inherited three-entry arrays; their size comes from diagText's field
		// initializers.
		if (GameControl.gControl.english) {
			diag [0] = "I'm looking all over the world and can't find my beloved Dracolina.";
			whoSpeak [0] = true;
			diag [1] = "Primitive creature, prepare to die!";
			whoSpeak [1] = false;
			diag [2] = "Houston, we have a problem!";
			whoSpeak [2] = true;
		} else {
			diag [0] = "Szukam swojej ukochanej Drakoliny po całym świecie i nie moge jej znaleźć.";
			whoSpeak [0] = true;
			diag [1] = "Prymitywna istoto przygotuj się na śmierć!";
			whoSpeak [1] = false;
			diag [2] = "Houston, mamy problem!";
			whoSpeak [2] = true;
		}
	}
}
