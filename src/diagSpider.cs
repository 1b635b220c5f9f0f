using UnityEngine;

/// <summary>
/// Builds a four-line spider exchange in English or Polish, with its own four-entry arrays.
/// </summary>
public class diagSpider : diagText {

	// Use this for initialization
	void Awake () {
		// Resized to four because the three-entry defaults would throw at index 3.
		diag = new string[4];
		whoSpeak = new bool[4];
		if (GameControl.gControl.english) {
			diag [0] = "I remember you!";
			// Flags alternate false, true, false, true.
			whoSpeak [0] = false;
			diag [1] = "How come?";
			whoSpeak [1] = true;
			diag [2] = "When I was young, you tried to kill me with a newspaper!";
			whoSpeak [2] = false;
			diag [3] = "Oh, I’m really sorry.";
			whoSpeak [3] = true;
		} else {
			diag [0] = "Pamiętam Cię!";
			whoSpeak [0] = false;
			diag [1] = "Jak to możliwe?";
			whoSpeak [1] = true;
			diag [2] = "Gdy byłem mały, próbowałeś mnie zabić gazetą!";
			whoSpeak [2] = false;
			diag [3] = "Oh, naprawdę mi przykro.";
			whoSpeak [3] = true;
		}
	}
}
