/*
 * Sets Animator bool parameters or fires triggers by name. The Animator is cached in Start, so
 * these methods work only after Start.
 */
using UnityEngine;

public class AnimControl : MonoBehaviour {
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}

	void Disable(string name){
		anim.SetBool(name, false);
	}
	
	void Active(string name){
		anim.SetBool(name, true);
	}
	void ActiveTrigger(string name){
		anim.SetTrigger(name);
	}
}
