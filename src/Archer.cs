/*
 * Flips the archer horizontally to face the player and copies its scale onto the arrow. turnFlag
 * records the current side, so the scale is negated only when the player crosses over.
 */
using UnityEngine;

public class Archer : MonoBehaviour {
	public GameObject arrow;
	private GameObject player;
	private Animator anim;
	private HealthScript hp;
	private bool turnFlag = true;
	private bool deadFlag = true;
	// Use this for initialization
	void Start () {
	player = GameObject.Find ("Player");
	anim = GetComponentInChildren<Animator>();
	hp = GetComponentInChildren<HealthScript>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(player!=null){
		if(turnFlag){
			if(transform.position.x < player.transform.position.x){
			transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
			arrow.transform.localScale = transform.localScale;
			turnFlag = false;
			}
		}
		if(!turnFlag){
			if(transform.position.x > player.transform.position.x){
			transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
			arrow.transform.localScale = transform.localScale;
			turnFlag = true;
		}
		}
		}
		
		if(hp.hp <= 0 && deadFlag){
			deadFlag = false;
			anim.SetTrigger("Dead");
			// Destruction waits two seconds so the Dead animation can play. deadFlag stops this
			// block from running again.
			Destroy(this.gameObject, 2);
		}
		
	}
}
