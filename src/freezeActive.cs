/*
 * Runs the freeze special. The button shows when PlayerControl.pControl.specialIce is at least 1.
 * Holding it for one accumulated second calls Active, which places the freeze object near the
 * player and hides the button. can turns false, so it happens once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class freezeActive : MonoBehaviour {
	
	public GameObject freeze;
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
		freeze.SetActive (false);
	}
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("Player");
		if (PlayerControl.pControl.specialIce >= 1) {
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
		// Offsets 3 units right and 2 below the player, at z -190.
		freeze.transform.position = new Vector3(head.x+3, head.y, -190f);
		freeze.SetActive (true);
		button.SetActive (false);
	}
}
