using UnityEngine;

public class werewolfAttackShotted : MonoBehaviour {

    private MoveScript move;
    private WerewolfStone wSt;
    private Animator anim;
    private GameObject newParent;
    private GameObject pine;
    private Vector2 direction;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
	}

    //sets x and y speeds
    void Attack() {
        // Looked up on every call, so it uses whichever MoveScript child exists when the event
        // fires.
        move = GetComponentInChildren<MoveScript>();
        move.speed = new Vector2(15, 15);
    }

    //turns off the crouch bool
    void Disable() {
        // "crouch" must match the Animator parameter name exactly.
        anim.SetBool("crouch", false);
    }


    //makes stone visable
    void MakeVisable() {
        wSt = GetComponentInChildren<WerewolfStone>();
        wSt.makeVisable();
    }

}
