using UnityEngine;

public class canAttackSnake : MonoBehaviour {
	private Snake sBoss;

	// Use this for initialization
	void Start () {
		// Needs a Snake on this object or a parent, or Start throws.
		sBoss = GetComponentInParent<Snake>();
		sBoss.canAttack = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
