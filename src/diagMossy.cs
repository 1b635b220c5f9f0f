/*
 * Builds a two-line monologue, English or Polish, in freshly sized arrays.
 */
using UnityEngine;

public class diagMossy : diagText {
	
	// Use this for initialization
	void Awake () {
		diag = new string[2];
		whoSpeak = new bool[2];
		if (GameControl.gControl.english) {
			diag [0] = "Uff, it seems that I've lost my pal dino.";
			whoSpeak [0] = true;
			diag [1] = "It's really nice here. Dracolina would love this place.";
			// Both entries carry true, so one speaker flag covers the whole exchange.
			whoSpeak [1] = true;
		} else {
			diag [0] = "Uff, wygląda na to, że udało mi się zgubić mojego dinokumpla.";
			whoSpeak [0] = true;
			diag [1] = "Naprawdę ładnie tutaj. Drakolinie na pewno spodobałoby się to miejsce.";
			whoSpeak [1] = true;
		}
	}
}
