/*
 * When this object first reaches x of 10 or less, moves tzar under the object named parentName and
 * turns on its gravity; done prevents repeats.
 */
using UnityEngine;

public class F16Tzar : MonoBehaviour 
{

	public string parentName = "3 - Foreground";
	public GameObject tzar;
	private GameObject newParent;
	private bool done;
	
	// Update is called once per frame
	void Update () 
	{
		if (transform.position.x <= 10 && done == false && tzar != null)
		{
			done = true;
			newParent = GameObject.Find (parentName);
			tzar.transform.parent = newParent.transform;
			tzar.rigidbody2D.gravityScale = 1f;
		}
	}
}
