using UnityEngine;

/// <summary>
/// The player driven by ButtonMyScriptTest's buttons: moves while inputX or inputY is set, and
/// jumps once a press.
/// </summary>
public class PlayerScriptTest : MonoBehaviour {

	public float inputX;
	public float inputY;
	public bool pressJump;
	public bool pressUp;
	public bool pressDown;
	public Vector2 speed = new Vector2 (10, 10);
	public float jumpSpeed = 10;

	void Update () {
		Vector3 movement = new Vector3 (speed.x * inputX, speed.y * inputY, 0);
		transform.Translate (movement * Time.deltaTime);
		if (pressJump) {
			pressJump = false;
			Rigidbody2D body = GetComponent<Rigidbody2D>();
			body.velocity = new Vector2 (body.velocity.x, jumpSpeed);
		}
	}
}
