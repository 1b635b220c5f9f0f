using UnityEngine;

public class stopAnimOnDeadth : MonoBehaviour {

	public Animation anim;
	private HealthScript health;
	
	// Use this for initialization
	void Start () {
		health = GetComponent<HealthScript>();
		
	}
	
	// Update is called once per frame
	void Update () {
		// Stop is called every frame while hp is at or below zero.
		if (health.hp <=0) {
			anim.Stop();
		}
	}
}
