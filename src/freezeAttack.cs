using UnityEngine;

public class freezeAttack : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D coll) {
		if (GameControl.gControl.canSpecial) {
			// Skips the Player, and an object that is frozen already.
			if (coll.gameObject.tag != "Player" && coll.gameObject.GetComponent<FreezeMeScript>() == null) {
				coll.gameObject.AddComponent<FreezeMeScript>();
			}			
		}

	}
}
