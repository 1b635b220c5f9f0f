/*
 * Moves the player with an on-screen stick: while the button is held and the player is alive, the
 * leftmost touch on the left side of the screen sets a direction from the Center point. The player
 * is translated each frame at a fraction of its speed that grows with distance.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonMyScript : MonoBehaviour, IEventSystemHandler
{
	public string sDirect;
	private GameObject character;
	private Vector2 middlePoint;
	private Vector2 middlePointNew;
	public bool buttonHeld;
	public Vector2 _direction = new Vector2 (0.0f, 0.0f);
	private Vector2 _speed;
	Vector3 _movement = new Vector3 (0.0f, 0.0f, 0.0f);
	private Vector2 touchPos = new Vector2 (0.0f, 0.0f);
	private HealthScript health;
	private float deltaTime;
	/// <summary>
	/// These are event callbacks; Update moves the player only while buttonHeld is true.
	/// </summary>
	public void pressed(BaseEventData eventData)
	{
		buttonHeld = true;
	}

	public void notpressed(BaseEventData eventData)
	{
		buttonHeld = false;
	}
	void Start ()
	{
		character = GameObject.Find ("Player");
		health = character.GetComponent<HealthScript> ();
		if (GameObject.FindGameObjectWithTag ("Center") != null) {
			middlePoint = GameObject.FindGameObjectWithTag ("Center").transform.position;
		}

	}

	private Touch touch;
	public void Update()
	{
		if (character != null) {
			// Speed is reloaded each frame so the scaling below never compounds.
			_speed = character.GetComponent<PlayerScript> ().speed;
		}

		if (buttonHeld == true && health.hp > 0)
		{
			if (Input.touchCount > 0) {
				touchPos = Input.GetTouch (0).position;
				touch = Input.GetTouch (0);
				if (Input.touchCount > 1) {
					for (int i = 1; i < Input.touchCount; ++i) {
						if (Input.GetTouch (i).position.x < touchPos.x) {
							touchPos = Input.GetTouch (i).position;
							touch = Input.GetTouch (i);
						}
					}
				}
				if (Camera.main.ScreenToWorldPoint (touchPos).x < 7.5f) {
					_direction = new Vector2 (touchPos.x - middlePoint.x, touchPos.y - middlePoint.y).normalized;
					// Example: speed (4, 4) and a touch 3 world units away gives 0.65, so 2.6
					// units per second per axis, scaled by direction.
					if (Vector2.Distance (Camera.main.ScreenToWorldPoint (touchPos), Camera.main.ScreenToWorldPoint (middlePoint)) < 2.0f) {
						_speed *= 0.55f;
					}
					else if (Vector2.Distance (Camera.main.ScreenToWorldPoint (touchPos), Camera.main.ScreenToWorldPoint (middlePoint)) < 3.5f) {
						_speed *= 0.65f;
					} else {
						_speed *= 0.75f;
					}
				}

			}
			// With no qualifying touch, the last direction and full speed are used.
			_movement = new Vector3 (_speed.x * Time.deltaTime * _direction.x, _speed.y * Time.deltaTime * _direction.y, 0.0f);

			if (character != null) {
				character.transform.Translate (_movement);
			}

		}
	}
}
