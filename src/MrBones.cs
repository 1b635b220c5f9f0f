/*
 * Drives an enemy that turns to face the player, stops to attack while the player is within 8
 * units on x, and otherwise walks along its local direction. Once its HealthScript reaches zero it
 * freezes and enables components on the objects tagged boss and appler.
 */
using UnityEngine;

public class MrBones : MonoBehaviour {
	public Vector2 speed = new Vector2 (3, 3);
	public Vector3 movement;
	public Vector2 direction = new Vector2 (-1,0);
	public Animator animBody;
	public Animator animHand;
	public Animator animLegLeft;
	public Animator animLegRight;
	public HealthScript health;

	private GameObject player;
	/// <summary>
	/// True while unrotated; each flip waits for the player to cross to the other side.
	/// </summary>
	private bool turnFlag = true;
	private bool attackState = true;
	private bool alive = true;
	private float buf;
	private GameObject boss;
	private GameObject appler;

	void Start()
	{
		player = GameObject.Find("Player");
		boss = GameObject.FindWithTag("boss");
		appler = GameObject.FindWithTag("appler");
	}

	void Update () {
		if (player != null && alive){
			if (turnFlag){
				if (this.transform.position.x < player.transform.position.x) {
					// A 180-degree turn about y also reverses local Translate, so the same
					// direction walks toward the player.
					this.transform.Rotate(Vector3.up * 180);
					turnFlag = false;
				}
			}
			if (!turnFlag){
				if (this.transform.position.x > player.transform.position.x) {
					this.transform.rotation = Quaternion.identity;
					turnFlag = true;
				}
			}
			if (Mathf.Abs(this.transform.position.x - player.transform.position.x) < 8) {
				// attackState true means not attacking, so the pose change fires once per
				// approach.
				if (attackState) {
					buf = transform.position.x;
					animLegLeft.SetBool("Run",false);
					animLegRight.SetBool("Run",false);
					animBody.SetTrigger("BodyUp");  
					animHand.SetBool("Attack",true);
					attackState = false;
				}
			}
			else {
				// buf holds the x where the attack began; walking resumes only once the player is
				// over 8 units from it.
				if (Mathf.Abs(buf - player.transform.position.x) > 8){
					if (!attackState){
						animHand.SetBool("Attack",false);
						animBody.SetTrigger("BodyDown");
						animLegLeft.SetBool("Run",true);
						animLegRight.SetBool("Run",true);
					}
					attackState = true;
					movement = new Vector3(
						speed.x * direction.x,
						speed.y * direction.y,
						0);
					movement *= Time.deltaTime;	
					transform.Translate (movement);
				}
				else{
					// Before any attack buf is still 0, so a player within 8 units of x 0 would
					// otherwise stall the walk.
					if (buf == 0){
						animLegLeft.SetBool("Run",true);
						animLegRight.SetBool("Run",true);
						attackState = true;
						movement = new Vector3(
							speed.x * direction.x,
							speed.y * direction.y,
							0);
						movement *= Time.deltaTime;	
						transform.Translate (movement);
					}
				}
				
			}

			// Setting alive false stops all later updates, so this runs once.
			if (health.hp <= 0){
				alive = false;
				boss.GetComponent<EndChat>().enabled = true;
				appler.GetComponent<Active>().enabled = true;
			}
		}
	}
}
