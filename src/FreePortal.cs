using UnityEngine;

public class FreePortal : MonoBehaviour {

	//pri propad na kolizija so igrac se pustat ostanatite delovi od igricata
	void OnTriggerEnter2D (Collider2D coll)
	{
		// Both saves finish before the scene load, and stop is set first so it is included in the
		// save.
		if (coll.gameObject.tag == "Player") 
		{
			GameControl.gControl.stop = 1;
			GameControl.gControl.Save ();
			PlayerControl.pControl.Save ();
			Application.LoadLevel("Free_congratulations");
		}
	}
}
