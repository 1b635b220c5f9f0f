using UnityEngine;

/// <summary>
/// Builds a four-line exchange in English or Polish, with its own four-entry arrays.
/// </summary>
public class diagSpring : diagText {

	// Use this for initialization
	void Awake () {
		// Resized to four because the three-entry defaults cannot take index 3.
		diag = new string[4];
		whoSpeak = new bool[4];
		if (GameControl.gControl.english) {
			diag [0] = "Are you a wizard?";
			whoSpeak [0] = true;
			diag [1] = "What a surprise, a real dragon.";
			// Entries 1 and 2 both carry false, so the same flag spans two lines in a row.
			whoSpeak [1] = false;
			diag [2] = "I haven't seen one for a hundred years. You shall be a nice trophy.";
			whoSpeak [2] = false;
			diag [3] = "Don't even try turning me into a frog!";
			whoSpeak [3] = true;
		} else {
			diag [0] = "Jesteś czarownikiem?";
			whoSpeak [0] = true;
			diag [1] = "Co za niespodzianka, prawdziwy smok.";
			whoSpeak [1] = false;
			diag [2] = "Nie widziałem żadnego od setek lat. Będziesz ładnym trofeum.";
			whoSpeak [2] = false;
			diag [3] = "Nawet nie próbuj zamienić mnie w żabę!";
			whoSpeak [3] = true;
		}
	}
}
