/*
 * After time seconds the bear attacks. While the player is to its left, it stops moving and plays
 * the attack animation. Once the player is level with it or to its right, it walks and clears
 * attack2, so the weapons stay off from then on. At zero health it plays death and stops moving.
 */
using UnityEngine;


public class Bear : MonoBehaviour {
	private float time = 1.5f;
	public WeaponScript weapon1;
	public WeaponScript weapon2;
	
	public Animation anim;
	
	private GameObject player;
	private HealthScript health;
	private float _time;
	private bool attack;
	private bool attack2 = true;
	private bool alive = true;
	private MoveScript move;
	
	// Use this for initialization
	void Start () {
		health = GetComponent<HealthScript>();
		player = GameObject.Find("Player");
		move = GetComponent<MoveScript>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The weapons are switched from the flags as set in the previous frame, before this frame
		// updates them.
		if(attack && attack2){
			weapon1.enabled = true;
			weapon2.enabled = true;
		}else{
			weapon1.enabled = false;
			weapon2.enabled = false;
		}

		
		if(_time < time){
			_time += Time.deltaTime;
		}else if(alive){
		attack = true;
		}
		
		if(attack){
			if(player.transform.position.x < transform.position.x){
				move.enabled = false;
				anim.Play("attackUpCopy");
			}else{
				if(attack){
				anim.Play("walk");
				move.enabled = true;
				weapon1.enabled = false;
				weapon2.enabled = false;
				attack2 = false;
				}
			}
		}
		
		// Clearing alive also stops the timer from setting attack again.
		if(alive && health.hp <= 0){
				anim.Play("death");
				alive = false;
				attack = false;
				move.enabled = false;
		}
		
		
	}
}
