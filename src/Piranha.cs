using UnityEngine;

/// <summary>
/// Plays the death animation once health drops to zero or below.
/// </summary>
public class Piranha : MonoBehaviour {

	public Animation anim;

	private HealthScript health;

	void Start () {
		health = GetComponent<HealthScript>();
	}

	// Update is called once per frame
	void Update () {
		// Runs every frame while dead, so Play is called again each frame.
		if(health.hp <= 0){
			anim.Play("death");
		}
	}
}
