/*
 * Reparents the object under the scene object named parentStage at Start and destroys it ten
 * seconds later.
 */
using UnityEngine;

public class hatScript : MonoBehaviour {

	private GameObject newParent;
	public string parentStage = "3 - Foreground";
	
	private float time = 10f;
	
	// Use this for initialization
	void Start () {
		newParent = GameObject.Find(parentStage);
		// An active object named parentStage must exist, since GameObject.Find returns null
		// otherwise.
		transform.parent = newParent.transform;
		Destroy (gameObject, time);
	}
}
