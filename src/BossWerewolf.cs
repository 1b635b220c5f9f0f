/*
 * Swaps a boss through health stages: when health drops below 65% and then 35% of its maximum,
 * Update spawns the next form, hands it the health, Boss state and health bar, reparents it and
 * destroys itself. Flags make each stage fire once, and at zero health a portal spawns once.
 */
using UnityEngine;

public class BossWerewolf : MonoBehaviour
{
	public GameObject shoted;
	public GameObject killed;
	public GameObject portal;

	private HealthScript hScript;
	private Boss bossScript;
	private bool flag1 = true;
	private bool flag2 = true;
	private bool die = true;
	// Use this for initialization
	void Start () {
		hScript = GetComponentInParent<HealthScript>();
		bossScript = GetComponentInParent<Boss>();
	}
	
	// Update is called once per frame
	void Update () {
		// With hp_max 100 this fires for hp strictly between 35 and 65; a drop straight below 35
		// goes to the next branch instead.
		if (flag1 && (hScript.hp < hScript.hp_max*0.65f) && (hScript.hp > hScript.hp_max*0.35f))
		{
			flag1 = false;
			var position = transform.position;
			var instance = Instantiate(shoted, position, Quaternion.identity) as GameObject;
			instance.GetComponent<HealthScript>().hp = hScript.hp;
			instance.GetComponent<HealthScript>().hp_max = hScript.hp_max;
			instance.GetComponent<HealthScript>().isSecondForm = true;
			// The new form skips this stage but keeps flag2 at its initial true, so it can still
			// reach the 35% stage.
			instance.GetComponent<BossWerewolf>().flag1 = false;
			instance.GetComponent<Boss>().time = GetComponent<Boss>().time;
			instance.GetComponent<Boss>().flag = GetComponent<Boss>().flag;
			instance.GetComponent<Boss>().flag2 = GetComponent<Boss>().flag2;
			instance.GetComponent<Boss>().BossHealthBar = GetComponent<Boss>().BossHealthBar;
			instance.transform.parent = transform.parent;
			Destroy(gameObject);
		}
		else if (flag2 && (hScript.hp < hScript.hp_max*0.35f))
		{
			flag2 = false;
			var position = transform.position;
			var instance = Instantiate(killed, position, Quaternion.identity) as GameObject;
			instance.GetComponent<HealthScript>().hp = hScript.hp;
			instance.GetComponent<HealthScript>().hp_max = hScript.hp_max;
			instance.GetComponent<HealthScript>().isSecondForm = true;
			instance.GetComponent<BossWerewolf>().flag1 = false;
			// With both flags cleared, this last form can only reach the zero-health branch.
			instance.GetComponent<BossWerewolf>().flag2 = false;
			instance.GetComponent<Boss>().flag = GetComponent<Boss>().flag;
			instance.GetComponent<Boss>().flag2 = GetComponent<Boss>().flag2;
			instance.GetComponent<Boss>().time = GetComponent<Boss>().time;
			instance.GetComponent<Boss>().BossHealthBar = GetComponent<Boss>().BossHealthBar;
			instance.transform.parent = transform.parent;
			Destroy(gameObject);
		}
		else if (hScript.hp <= 0f && die)
		{
			die = false;
			// The portal goes to a fixed world point, not to the boss position.
			var position = new Vector3(15.0f, 0.0f, 0.0f);
			if(portal != null) 
			{
				Instantiate(portal, position, Quaternion.identity);
			}
		}
	}
}
