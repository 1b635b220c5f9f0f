/*
 * Moves a witch through forms by health. Between 30% and 60% of maximum it replaces itself with
 * the shot prefab, and below 30% with the killed prefab. Each copy takes over the health values.
 */
using UnityEngine;

public class WitchYoungScript : MonoBehaviour {
	public GameObject shoted;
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
		if (flag1 && hScript.hp < hScript.hp_max * 0.6f && hScript.hp > hScript.hp_max * 0.3f) {
			flag1 = false;
			GameObject obj1 = Instantiate(shoted, transform.position, Quaternion.identity) as GameObject;
			obj1.GetComponent<HealthScript> ().isSecondForm = true;
			obj1.GetComponent<HealthScript> ().hp = hScript.hp;
			obj1.GetComponent<HealthScript> ().hp_max = hScript.hp_max;
			obj1.GetComponent<HealthScript> ().hasStar = hScript.hasStar;
			// Only flag1 is cleared here, so the shot form can still turn into the killed form
			// once health drops below 30%.
			obj1.GetComponent<WitchYoungScript> ().flag1 = false;
			Destroy(gameObject);
		} else if (flag2 && hScript.hp < hScript.hp_max * 0.3f) {
			flag2 = false;
			GameObject obj1 = Instantiate(killed, transform.position, Quaternion.identity) as GameObject;
			obj1.GetComponent<HealthScript> ().isSecondForm = true;
			obj1.GetComponent<HealthScript> ().hp = hScript.hp;
			obj1.GetComponent<HealthScript> ().hp_max = hScript.hp_max;
			obj1.GetComponent<HealthScript> ().hasStar = hScript.hasStar;
			obj1.GetComponent<WitchYoungScript> ().flag1 = false;
			// Both flags are cleared, so the killed form stays final.
			obj1.GetComponent<WitchYoungScript> ().flag2 = false;
			Destroy(gameObject);
		}
	}
		
}
