/*
 * Damages the Player-tagged object while it touches the saw, refreshes its health bar, and swaps
 * in the bloody sprite on first contact.
 */
using UnityEngine;

public class BloodSaw : MonoBehaviour
{
	public SpriteRenderer saw;
	public Sprite bloodSaw;
	public float damage = 30;
	
	void OnTriggerEnter2D (Collider2D coll) 
	{
		if(coll.gameObject.tag == "Player"){
			coll.gameObject.SendMessage("ApplyDamage", Time.deltaTime );
			coll.gameObject.SendMessage("UpdateHealthBar" );
			saw.sprite = bloodSaw;
		}
	}
	
	void OnTriggerStay2D (Collider2D coll) 
	{
		if(coll.gameObject.tag == "Player"){
			// damage is applied per second. At 30 with 0.02 s frames, that is 0.6 per frame.
			coll.gameObject.SendMessage("ApplyDamage", (Time.deltaTime*damage) );
			coll.gameObject.SendMessage("UpdateHealthBar" );
		}
	}
}
