/*
 * A flame that each frame homes on a point two units below the object named Player, halting within
 * 0.1 units, and hurts enemies it touches while canSpecial is set; damage and lifetime scale with
 * attack and specialFlame.
 */
using UnityEngine;

public class FlameAttack : MonoBehaviour {

	private GameObject player;
	public float damage = 15f;
	public Vector3 direction;
	public Vector3 movement;
	public Vector3 head;
	private float speed = 20f;

	void Start () 
	{
		damage = 15f;
		// Example: attack 10, specialFlame 3 gives 15 + 10 * 2 = 35 damage, and the destroy timer
		// below gives 17 seconds.
		damage += PlayerControl.pControl.attack * (1 + (PlayerControl.pControl.specialFlame - 1) * 0.5f);
		Destroy (gameObject, 9f + 4 * (PlayerControl.pControl.specialFlame - 1));
	}
	//Pri propad na pogodok se ispra;a porakata koja go namaluva hp-to
	void OnTriggerEnter2D (Collider2D coll)
	{
		HealthScript health = coll.gameObject.GetComponent<HealthScript>();
		if (GameControl.gControl.canSpecial && health != null && health.isEnemy) 
		{
			// Multiplying by frame time makes damage a per-second rate over continued contact.
			coll.gameObject.SendMessage("ApplyEnemyDamage", Time.deltaTime * damage);
		}
	}

	void OnTriggerStay2D(Collider2D coll)
	{
		HealthScript health = coll.gameObject.GetComponent<HealthScript>();
		if (GameControl.gControl.canSpecial && health != null && health.isEnemy) 
		{
			coll.gameObject.SendMessage("ApplyEnemyDamage", Time.deltaTime * damage);
		}
	}
	
	void Update () 
	{
		player = GameObject.Find("Player");
		head = player.transform.position;
		head.y = head.y - 2f;
		head = new Vector3 (head.x, head.y, transform.position.z);
		direction = (head - transform.position).normalized;
		movement = new Vector3 (speed * direction.x, speed * direction.y, speed * direction.z);
		movement *= Time.deltaTime;
		//dokolku se iselema od tockata na igracot mu se ovozmozuva da se dvizi koso nadolu
		if(Mathf.Abs(transform.position.x - head.x) > 0.1 || Mathf.Abs(transform.position.y - head.y) > 0.1)
		{
			transform.Translate (movement);
		}
	}


}
