/*
 * Changes the boss head sprite across three health bands: normal above 60%, hit between 30% and
 * 60%, dead below 30%. Entering the middle band spawns frogs under the BossFaraon-tagged object
 * and has EnemyScript refresh its weapons. Entering the low band sets child weapon shooting rates
 * to 2 or 0.7. The three flags let each band's actions run once per entry.
 */
using UnityEngine;

public class BossFaraon : MonoBehaviour {
	private HealthScript hScript;
	public SpriteRenderer bossHead;
	public Sprite glowa_normal;
	public Sprite glowa_trafiony;
	public Sprite glowa_martwy;
	private bool flag1 = true;
	private bool flag2 ;
	private bool flag3 ;
	public GameObject frogs;
	private float x;
	private float y = 10.46f;
	
	private WeaponScript[] weapons;
	
	private GameObject weaponFrogs;
	private GameObject newParent;
	
	public GameObject portal;
	
	private bool die = true;

	// Use this for initialization
	void Start () {
		hScript = GetComponentInParent<HealthScript>();
		newParent = GameObject.FindGameObjectWithTag("BossFaraon");
	}
	
	// Update is called once per frame
	void Update () {
	if(flag1 && (hScript.hp > (hScript.hp_max*0.6f))){
		bossHead.sprite = glowa_normal;
		flag1 = false;
		flag2 = true;
		flag3 = true;
		
	}else if(flag2 && (hScript.hp < (hScript.hp_max*0.6f)) && (hScript.hp > (hScript.hp_max* 0.3f)) ){
		flag1 = true;
		flag2 = false;
		flag3 = true;
		bossHead.sprite = glowa_trafiony;
		
		if(weaponFrogs == null){
		// x is never assigned, so it is 0.
		Vector3 temp = new Vector3(x,y,0);
		weaponFrogs = Instantiate(frogs, temp, Quaternion.identity) as GameObject;
		weaponFrogs.transform.parent = newParent.transform;
		GetComponentInParent<EnemyScript>().updateWeapons();
		
		
		}
		
		
		
	}else if(flag3 && (hScript.hp < (hScript.hp_max* 0.3f))){
		flag1 = true;
		flag2 = true;
		flag3 = false;
		bossHead.sprite = glowa_martwy;
		weapons = GetComponentsInChildren<WeaponScript>();
		foreach(WeaponScript w in weapons){
				// A rate of 2 or more becomes 2, and any lower rate becomes 0.7.
				if(w.shootingRate >= 2){
				w.shootingRate = 2f;
				}else{
				w.shootingRate = 0.7f;
				}
		}
	}else if(hScript.hp <= 0 && die) {
		die = false;
		 Vector3 temp = new Vector3(15,0,0);
		 if(portal!= null){
		 Instantiate(portal, temp, Quaternion.identity);
		 }
	} 
	}
}
