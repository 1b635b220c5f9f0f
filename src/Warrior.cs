/*
 * Drives a melee enemy each frame. It turns to face the player and runs while more than 6 units
 * away. Once in range it plays one attack per approach. When health reaches zero it plays its
 * death, enables EndChat on the WaitWithChat object and removes itself after 2 seconds.
 */
using UnityEngine;

public class Warrior : MonoBehaviour {
	public Vector3 movement; 
	public Vector2 speed = new Vector2(3, 3);
	public Vector2 direction = new Vector2(-1, 0);
	private GameObject player;
	private Animator anim;
	private HealthScript hp;
	private GameObject marble;
	/// <summary>
	/// True while facing the default way; it flips only on crossing the player, so the 180-degree
	/// turn never repeats every frame.
	/// </summary>
	private bool turnFlag = true;
	private GameObject boss;
	private bool attackState = true;
	private bool deadFlag = true;
	// Use this for initialization

	void Start () {
		player = GameObject.Find("Player");
		boss = GameObject.Find("WaitWithChat");
		GameControl.gControl.stop = 0;
		anim = GetComponentInChildren<Animator>();
		hp = GetComponentInChildren<HealthScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(player != null && deadFlag){
			if(turnFlag){
				if(transform.position.x > player.transform.position.x){
					transform.Rotate(new Vector3(0, 180, 0)); 
					turnFlag = false;
				}
			}
			if(!turnFlag){
				if(transform.position.x < player.transform.position.x){
					transform.rotation = Quaternion.identity;
					turnFlag = true;
				}
			}
			// attackState is re-armed only after the player leaves the 6-unit range, so Attack1
			// fires once per approach.
			if(Mathf.Abs(transform.position.x-player.transform.position.x) < 6 ){
				if(attackState){
					anim.SetBool("Run", false);
					anim.SetTrigger("Attack1");
					attackState = false;
				}
			}else {
				attackState = true;
				anim.SetBool("Idle", false);
				anim.SetBool("Run", true);
				// Translate moves in local space, so after the flip the same direction runs the
				// other way. With speed (3,3) and direction (-1,0) that is 3 units per second.
				movement = new Vector3(speed.x*direction.x,speed.y*direction.y,0);
				movement *= Time.deltaTime;
				transform.Translate(movement);
			}
		}

		if(hp.hp <= 0 && deadFlag){
			deadFlag = false;
			anim.SetBool("Run", false);
			anim.SetBool("Idle", false);
			anim.SetTrigger("Dead");
			boss.GetComponent<EndChat> ().enabled = true;
            		Destroy(gameObject, 2);
		}
	}
}
