/*
 * Enables the assigned MoveScript once startTime seconds have passed since level load, then
 * disables itself.
 */
using UnityEngine;

public class OnTimeActive : MonoBehaviour {
	
	public MoveScript enemy;
	
	public float startTime = 11;
	public string parent = "1 - Backgrounds Elements";

	private GameObject newParent;
	private bool flag = true;

	void Update()
	{
		if (flag && Time.timeSinceLevelLoad > startTime) {
			flag = false;
			enemy.enabled = true;
			this.enabled = false;
		}
	}
}
