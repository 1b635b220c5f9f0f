/*
 * On Start, sets isActive on the parent Spider, enables the parent EnemyScript, then disables
 * itself.
 */
using UnityEngine;

public class spiderCanAttack : MonoBehaviour {
	private Spider sp;

	// Use this for initialization
	void Start () {
		sp = GetComponentInParent<Spider>();
		sp.isActive = true;
		GetComponentInParent<EnemyScript>().enabled = true;
		this.enabled = false;
	}
}
