/*
 * When the Player-tagged object enters the trigger, sets levels[stage] in GameControl to 1. It
 * then destroys itself, whatever touched it.
 */
using UnityEngine;

public class ActiveStage : MonoBehaviour {
	public int stage;

	void OnTriggerEnter2D (Collider2D coll) {
		if(coll.gameObject.tag == "Player"){
			GameControl.gControl.levels[stage] = 1;
		}
		Destroy(this.gameObject);
	}
}
