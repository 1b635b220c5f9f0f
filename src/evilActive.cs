/*
 * Runs the evil-dragon special. The button appears when PlayerControl.pControl.specialDragon is at
 * least 1. The pressed and notpressed UI callbacks track the hold, and one accumulated second of
 * holding calls Active. Active swaps normal for evil and hides the button. After more than
 * EvilTime seconds, the swap reverses and DragonScript flag1 to flag3 are set. can goes false on
 * activation, so this happens once per component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class evilActive : MonoBehaviour {

	public GameObject evil;
	public GameObject normal;
	public GameObject button;

	
	private Vector3 direction;
	private Vector3 movement;
	private Vector3 head;
	private GameObject player;
	private bool buttonHeld;
	
	private float _time;
	private bool EvilState;
	private float _time2;
	private float activeTime = 1;
	private bool can = true;
	private float EvilTime = 10f;
	
	public void pressed(BaseEventData eventData) {
		buttonHeld = true;
	}
	public void notpressed(BaseEventData eventData) {
		buttonHeld = false;
	}



	// Use this for initialization
	void Awake () {
		// Evil starts hidden before any Start runs.
		evil.SetActive (false);
	}

	void Start () {
		player = GameObject.Find ("Player");
		if (PlayerControl.pControl.specialDragon >= 1) {
			button.SetActive (true);
		}
	}
	
	// Update is called once per frame
	public void Update () {
		if (buttonHeld && player != null && can) {
			// _time grows only while held and is not reset on release, so separate holds add up to
			// the one second.
			if (_time >= activeTime) {
				can = false;
				_time = 0f;
				Active();
			} else {
				_time += Time.deltaTime;
			}
		}
		if (EvilState) {
			// _time2 advances only while evil is active; it must strictly exceed 10 seconds before
			// the swap back.
			if (_time2 >EvilTime) {
				EvilState = false;
				evil.SetActive(false);
				normal.SetActive(true);
				// The player object must carry a DragonScript.
				player.GetComponent<DragonScript>().flag1 = true;
				player.GetComponent<DragonScript>().flag2 = true;
				player.GetComponent<DragonScript>().flag3 = true;
			} else {
				_time2 += Time.deltaTime;
			}
		}
	}
	public void Active() {
		EvilState = true;
		evil.SetActive(true);
		normal.SetActive(false);
		button.SetActive(false);
	}
}
