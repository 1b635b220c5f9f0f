/*
 * Passes ApplyDamage calls on to the HealthScript found in Start on this object or a parent.
 */
using UnityEngine;

public class ApplyDamages : MonoBehaviour
{
	private HealthScript health;
	
	// Use this for initialization
	void Start () {
		health = GetComponentInParent<HealthScript>();
	}
	
	public void ApplyDamage(float damage)
	{
		health.ApplyDamage(damage);
	}
}
