/*
 * Counts calls to repeatAnim. With repeatNumber 6, calls one to six raise _rNum to 6, and the
 * seventh disables the Animator and the Renderer.
 */
using UnityEngine;

public class AnimationRepeatScript : MonoBehaviour {
	
	private int _rNum;
	public int repeatNumber = 6;
	
	void stopAnim(){
		Animator anim = GetComponent<Animator>();
		anim.enabled = false;
		GetComponent<Renderer>().enabled = false;
	}
	
	void repeatAnim(){
		if(_rNum < repeatNumber){
			_rNum++;
		}else{
			stopAnim();
		}
	}
}
