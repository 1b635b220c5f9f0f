/*
 * Damages the player on contact through SendMessage and refreshes its health bar.
 */
using UnityEngine;

public class CactusScript : MonoBehaviour
{
	public float damage = 30.0f; // урон
    // Столкновение
    void OnTriggerEnter2D(Collider2D coll)
    {
		if (coll.gameObject.tag == "Player")
        {
            coll.gameObject.SendMessage("ApplyDamage", Time.deltaTime);
			coll.gameObject.SendMessage("UpdateHealthBar");
        }
    }
	// Столкновение перманентное
    void OnTriggerStay2D(Collider2D coll)
    {
		if (coll.gameObject.tag == "Player")
        {
            // Damage is per second: with damage 30 and a 0.02 s step, each call sends 0.6.
            coll.gameObject.SendMessage("ApplyDamage", Time.deltaTime * damage);
			coll.gameObject.SendMessage("UpdateHealthBar");
        }
    }
}
