/*
 * Sets a zombie's Attack animation while the player is within 6 units and not to its right, and
 * clears it otherwise. On zero health it plays its death once and removes itself after 2 seconds.
 */
using UnityEngine;

public class Zombie : MonoBehaviour {
	private GameObject player;
	private Animator anim;
	private HealthScript hp;
	private GameObject marble;
	private bool attackState = true;
	private GameObject boss;
	private bool deadFlag = true;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		anim = GetComponentInChildren<Animator>();
		hp = GetComponentInChildren<HealthScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(player != null && deadFlag){
			if(Mathf.Abs(transform.position.x-player.transform.position.x) < 6 && player.transform.position.x <= transform.position.x){
				if(attackState){
					anim.SetBool("Attack", true);
					attackState = false;
				}
			}else{
				attackState = true;
				anim.SetBool("Attack", false);
			}
		}

		// deadFlag makes the death run once and stops the attack checks.
		if(hp.hp <= 0 && deadFlag){
			deadFlag = false;
			anim.SetTrigger("Dead");
			Destroy(gameObject, 2);
		}
	}
}
