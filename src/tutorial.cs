using UnityEngine;

public class tutorial : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Loads the current stage on the first Update, so this scene lasts one frame at most.
		Application.LoadLevel (GameControl.gControl.currentStageName);
	}
}
