using UnityEngine;

public class ScrollingScript : MonoBehaviour {

	public Vector2 speed = new Vector2 (2, 2);
	public Vector2 direction = new Vector2 (-1,0);

	void Update () {
		Vector3 movement = new Vector3 (speed.x * direction.x, speed.y * direction.y, 0);
		// The layers stand while a boss fight has set stop to 0.
		movement *= Time.deltaTime * GameControl.gControl.stop;
		transform.Translate (movement);
	}
}
