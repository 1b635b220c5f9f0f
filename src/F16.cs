using UnityEngine;

public class F16 : MonoBehaviour {

	public GameObject smoke;
	public GameObject engine;
	public GameObject engine2;
	private HealthScript health;
		
	void Start () 
	{
		health = GetComponent<HealthScript> ();
	}

	//Dokolku helti-to na avionot se mensi od 0 togash dimot se aktivira i motorot se dezaktivira
	void Update () 
	{
		if(health.hp <= 0)
		{
			if (smoke != null)
				smoke.SetActive(true);
			if (engine != null)
				engine.SetActive(false);
			if (engine2 != null)
				engine2.SetActive(false);
		}
	}
}
