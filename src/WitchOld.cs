/*
 * Changes a witch's look by health. Between 30% and 60% of maximum it swaps to the shot sprite.
 * Below 30% it replaces itself with the killed prefab, carrying over health.
 */
using UnityEngine;

public class WitchOld : MonoBehaviour {
	public SpriteRenderer normal;
	public Sprite  shoted;
	public GameObject killed;
	private HealthScript hScript;
	private bool flag1 = true;
	private bool flag2 = true;
	// Use this for initialization
	void Start () {
		hScript = GetComponentInParent<HealthScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		// With hp_max 100, hp 50 takes the first branch and hp 25 the second.
		if (flag1 && hScript.hp < hScript.hp_max * 0.6f && hScript.hp > hScript.hp_max * 0.3f) {
			flag1 = false;
			normal.sprite = shoted;
			normal.transform.localPosition = new Vector3(6.84f,  0.19f, 0);
		} else if (flag2 && hScript.hp < hScript.hp_max * 0.3f) {
			flag2 = false;
			GameObject obj1 = Instantiate(killed, transform.position, Quaternion.identity) as GameObject;
			obj1.GetComponent<HealthScript> ().isSecondForm = true;
			obj1.GetComponent<HealthScript> ().hp = hScript.hp;
			obj1.GetComponent<HealthScript> ().hp_max = hScript.hp_max;
			obj1.GetComponent<HealthScript> ().hasStar = hScript.hasStar;
			// Clearing both flags on the copy keeps it from spawning another replacement.
			obj1.GetComponent<WitchOld> ().flag1 = false;
			obj1.GetComponent<WitchOld> ().flag2 = false;
			Destroy(gameObject);
		}
	}
		
}
