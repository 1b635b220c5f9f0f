using UnityEngine;

public class FreeSplash : MonoBehaviour 
{	
	float _time;
	float loadTime = 2.5f; // time before the next scene loads in seconds

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Counts frame time until loadTime, then loads the next scene on every later frame.
		if (_time < loadTime)
		{
			_time += Time.deltaTime;
		}
		else
		{
			Application.LoadLevel("Free_options");
		}	
	}
}
