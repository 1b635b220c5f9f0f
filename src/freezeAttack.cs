using UnityEngine;

public class freezeAttack : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D coll) {
		if (GameControl.gControl.canSpecial) {
			// Skips the Player; every entry adds another FreezeMeScript.
			if (coll.gameObject.tag != "Player") {
				coll.gameObject.AddComponent<FreezeMeScript>();
			}			
		}

	}
}
