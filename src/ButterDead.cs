using UnityEngine;

public class ButterDead : MonoBehaviour
{
	public Animation anim;
    private HealthScript health;
    // Start is called before the first frame update
    void Start() {
		health = GetComponent<HealthScript> ();
    }

    // Update is called once per frame
    void Update() {
		// Runs on every frame while hp is at or below zero, so Play is called again each frame.
		if (health.hp <= 0) {
			anim.Play ("death");
		}
    }
}
