/*
 * Translates the object every frame by speed times direction, in its own local space.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {

	public Vector2 speed = new Vector2 (10, 10);
	public Vector2 direction = new Vector2 (-1,0);

	// Private Variables
	private Vector3 movement;

	void Update () {
		
		movement = new Vector3 (
			speed.x * direction.x,
			speed.y * direction.y,
			0);
		
		// Frame-rate independent: the defaults give 10 units per second along local negative x.
		movement *= Time.deltaTime;	
		transform.Translate (movement);
		
	}
}
