using UnityEngine;

public class Bison : MonoBehaviour
{
	private HealthScript health;
	public Animation anim;
	
	

	
	private bool alive = true;
	// Use this for initialization
	void Start () {
		health = GetComponent<HealthScript>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// alive makes the death animation start once, not restart every frame.
		if(alive && health.hp <= 0){
				
				alive = false;
				anim.Play("death");
		}
		
		
		
	}
}
