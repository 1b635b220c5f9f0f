using UnityEngine;

public class Fox : MonoBehaviour {

	bool alive = true;
	public GameObject fox;
	public Animation anim;
	private HealthScript health;
		
	void Start () 
	{
		health = GetComponentInChildren<HealthScript> ();
	}
	
	//dokolku hp-to na istata ode 0 togash se dodeka aktivna se aktivira animacijata za padanje i se dava graviatcija na objektot
	void Update () 
	{
		// The alive flag makes gravity and the animation start only once.
		if (alive == true && health.hp <= 0) 
		{
			alive = false;
			fox.GetComponent<Rigidbody2D> ().gravityScale = 1;
			anim.Play("deathCopy");
		}
	}

}
