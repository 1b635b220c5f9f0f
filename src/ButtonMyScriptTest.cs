/*
 * Forwards on-screen button events to the player's PlayerScriptTest as input values: left and
 * right set inputX, up and down set inputY and their press flags, and jump sets pressJump. Start
 * finds the player, so the handlers need it to have run first.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonMyScriptTest : MonoBehaviour, IEventSystemHandler
{
	private GameObject character;
	private Vector2 middlePoint;
	private Vector2 middlePointNew;
	private bool buttonHeld;
	private Vector2 _direction = new Vector2 (0.0f, 0.0f);
	private Vector2 _speed;
	Vector3 _movement = new Vector3 (0.0f, 0.0f, 0.0f);
	private Vector2 touchPos = new Vector2 (0.0f, 0.0f);
	private HealthScript health;
	private float deltaTime;
	private Touch touch;
    public void pressedLeft(BaseEventData eventData) {
		character.GetComponent<PlayerScriptTest>().inputX = -1f;
	}

    /// <summary>
    /// Releasing either side zeroes inputX, even if the other side is still held.
    /// </summary>
    public void notpressedLeft(BaseEventData eventData) {
		character.GetComponent<PlayerScriptTest>().inputX = 0f;
	}

    public void pressedRight(BaseEventData eventData) {
        character.GetComponent<PlayerScriptTest>().inputX = 1f;
	}

    public void notpressedRight(BaseEventData eventData) {
		character.GetComponent<PlayerScriptTest>().inputX = 0f;
	}

	public void pressedJump(BaseEventData eventData) {
		character.GetComponent<PlayerScriptTest>().pressJump = true;
	}

    public void notpressedJump(BaseEventData eventData) {
		character.GetComponent<PlayerScriptTest>().pressJump = false;
	}

	/// <summary>
	/// Up and down share inputY, so whichever event came last decides it.
	/// </summary>
	public void pressedUp(BaseEventData eventData) {
		character.GetComponent<PlayerScriptTest>().pressUp = true;
		character.GetComponent<PlayerScriptTest>().inputY = 1f;
	}

    public void notpressedUp(BaseEventData eventData) {
		character.GetComponent<PlayerScriptTest>().pressUp = false;
		character.GetComponent<PlayerScriptTest>().inputY = 0f;
	}

	public void pressedDown(BaseEventData eventData) {
		character.GetComponent<PlayerScriptTest>().pressDown = true;
		character.GetComponent<PlayerScriptTest>().inputY = -1f;
	}

    public void notpressedDown(BaseEventData eventData) {
		character.GetComponent<PlayerScriptTest>().pressDown = false;
		character.GetComponent<PlayerScriptTest>().inputY = 0f;
	}

	void Start ()
	{
		// Для фиксации нажатия "Прыжок" (нажал - подпрыгнул)
		character = GameObject.Find ("Player");
		// Starts with jump released, so a jump needs a fresh press.
		character.GetComponent<PlayerScriptTest> ().pressJump = false;

		health = character.GetComponent<HealthScript> ();
		// Without a Center object, middlePoint stays zero.
		if (GameObject.FindGameObjectWithTag ("Center") != null) {
			middlePoint = GameObject.FindGameObjectWithTag ("Center").transform.position;
		}

	}

	/// <summary>
	/// Empty: movement is driven only by the event handlers.
	/// </summary>
	public void Update()
	{
	}
}
