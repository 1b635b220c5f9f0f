/*
 * Holds a stone in the werewolf's right hand until its MoveScript gets a nonzero x speed. It then
 * detaches the stone into the middleground, aims it at the player and hands movement to
 * MoveScript.
 */
using UnityEngine;

public class WerewolfStone : MonoBehaviour {
	private GameObject newParent;
	private Animator anim;
	private MoveScript move;
	private Vector2 direction = new Vector3 (-1, 1, 0);
	private Vector3 movement = new Vector3 (1, 1, 0);
	private SpriteRenderer sprite;
	// Use this for initialization
	void Start () {
		newParent = GameObject.FindWithTag ("WerewolfHandRight");
		transform.parent = newParent.transform;
		anim = GetComponentInParent<Animator> ();
		anim.SetBool ("crouch", true);
		move = GetComponent<MoveScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (move.speed.x != 0) {
			newParent = GameObject.Find ("2 - Middleground");
			transform.parent = newParent.transform;
			transform.rotation = Quaternion.identity;
			// Find returns the direction away from the player; negating it aims the stone at the
			// player.
			move.direction = -Find(); 
			move.enabled = true;
			// Disabling this script stops the release from repeating.
			enabled = false;
		}
	}

	Vector2 Find (){
		GameObject player = GameObject.Find ("Player");
		direction = -(player.transform.position - transform.position).normalized;	
		return direction;
	}

	public void makeVisable(){
		sprite = GetComponent<SpriteRenderer> ();
		sprite.enabled = true;
	}
}
