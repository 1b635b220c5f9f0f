/*
 * Moves a boss that turns to face the Player, chases it horizontally, attacks when close, and on
 * death starts follow-up components. Everything runs in Update, gated by the dead flag, which
 * stays true while the boss is alive.
 */
using UnityEngine;

public class Hana : MonoBehaviour 
{
	public Vector2 speed = new Vector2(4.5f, 4.5f);
	public Vector2 direction = new Vector2 (-1, 0); 
	public Vector3 movement;
	
	Animation anim;
	GameObject player;
	bool turnFlag;
	HealthScript health;
	GameObject marble;
	GameObject boss;
	GameObject appler;
	bool attack;
	float _time;
	float _turnTime = 6.00f;
	bool dead = true;

	// Use this for initialization
	void Start () 
	{

		player = GameObject.Find ("Player"); 									
		anim = GetComponent<Animation> ();
		health = GetComponent<HealthScript>();
		boss = GameObject.FindWithTag ("bossDragonJapan");			
		appler = GameObject.FindWithTag ("appler");	
	}

	// Update is called once per frame
	void Update () 
	{
		// Once more than 6 seconds have passed, stop is set to 0 on every later frame.
		_time += Time.deltaTime;
		if(_time > _turnTime)
		{
			GameControl.gControl.stop = 0;
		}

		if (player != null && dead) 
		{
			// turnFlag records which way the sprite faces. Negating localScale.x flips it each
			// time the player moves to the other side, and the flag keeps the flip from repeating
			// on the next frame.
			if(turnFlag)
			{
				if(transform.position.x > player.transform.position.x)
				{
					transform.localScale = new Vector3(-1 * transform.localScale.x, transform.localScale.y, 1);
					turnFlag = false;
				}
			}

			if(!turnFlag) //turns to face the player
			{
				if(transform.position.x < player.transform.position.x)
				{
					transform.localScale = new Vector3(-1 * transform.localScale.x, transform.localScale.y, 1);
					turnFlag =  true;
				}
			}

			// Within 5 units horizontally the boss attacks instead of moving. It uses the skill
			// animation when the player is at y ≥ 5 and the regular attack otherwise.
			if(Mathf.Abs(transform.position.x - player.transform.position.x)<5) //if abs distance between player and boss is < attack range, attack                
			{                                                                                                   
				attack = true;																					
				if(player.transform.position.y>=5.0f)														
				{																								
					anim.Play("Skill_04_copy"); // this line does JAW ATTACK													
				}																								
				else																							
				{																								
					anim.Play("Attack_03_copy");
				}																								
			}																									
			else																								
			{																									
				attack = false;																					
			}

			if(!attack) 
			{
				if(transform.position.x>player.transform.position.x)
				{
					anim.Play ("Move_Run");
					// direction is (-1, 0), so the boss walks left toward a player on its left.
					// With speed 4.5 and a deltaTime of 0.02 that is 0.09 units per frame.
					movement = new Vector3(speed.x*direction.x, speed.y*direction.y, 0);
					movement*= Time.deltaTime;
					transform.Translate(movement);
				}
			}
			if(!attack)                                                                                         
			{   
				if(transform.position.x<player.transform.position.x)
				{
					anim.Play("Move_Run");
					movement = new Vector3(speed.x*direction.x, speed.y*direction.y, 0);
					movement*=  Time.deltaTime;
					// The movement is negated here so the boss walks right toward a player on its
					// right.
					transform.Translate(-movement);
				}
			}
		}

		if(health.hp <= 0 && dead)
		{
			// Clearing the flag makes this block run only once. It also stops the chase logic
			// above while the Die animation plays before the object is destroyed 2 seconds later.
			dead = false;
			anim.Play ("Die");
			boss.GetComponent<EndChat>().enabled = true;
			appler.GetComponent<Active>().enabled = true;
			Destroy (gameObject, 2);
		}

	}
}
