/*
 * Runs the flame special. The button shows when PlayerControl.pControl.specialFlame is at least 1.
 * Holding it for one accumulated second calls Active, which places the flame below the player and
 * hides the button. can turns false, so it fires once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class flameActive : MonoBehaviour {

	public GameObject flame;
	public GameObject button;
	
	private Vector3 direction;
	private Vector3 movement;
	private Vector3 head;
	private GameObject player;
	private bool buttonHeld;

	private float _time;
	private float activeTime = 1;
	private bool can = true;
	
	public void pressed(BaseEventData eventData) {
		buttonHeld = true;
	}
	public void notpressed(BaseEventData eventData) {
		buttonHeld = false;
	}

	void Awake () {
		flame.SetActive (false);
	}
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("Player");
		if (PlayerControl.pControl.specialFlame >= 1) {
			button.SetActive (true);
		}
	}
	
	// Update is called once per frame
	public void Update () {
		// Hold time adds up across separate presses because release does not reset _time.
		if (buttonHeld && player != null && can) {
			if (_time >= activeTime) {
				can = false;
				_time = 0f;
				Active();
			} else {
				_time += Time.deltaTime;
			}
		}

	}
	public void Active(){
		// Needs a player; calling Active directly with none found throws.
		head = player.transform.position;
		head.y -= 2;
		// Places the flame 2 units below the player, at z -190.
		flame.transform.position = new Vector3(head.x, head.y, -190f);
		flame.SetActive (true);
		button.SetActive (false);
	}
}
