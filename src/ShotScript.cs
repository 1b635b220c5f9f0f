using UnityEngine;

public class ShotScript : MonoBehaviour {

	public float damage = 1;
	public bool isEnemyShot;

	void Start () {
		// An enemy's shot keeps the damage that EnemyScript set on its prefab.
		if (!isEnemyShot) {
			damage = PlayerControl.pControl.BASIC_ATTACK + PlayerControl.pControl.attack;
			PlayerControl.pControl.shotNumber++;
		}
	}
}
