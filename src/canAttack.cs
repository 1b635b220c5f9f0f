using UnityEngine;

public class canAttack : MonoBehaviour {
	private SpaceBoss sBoss;

	// Use this for initialization
	void Start () {
		// Needs a SpaceBoss on this object or a parent, or Start throws.
		sBoss = GetComponentInParent<SpaceBoss>();
		sBoss.canAttack = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
