/*
 * Computes Animator state hashes once in Awake and keeps them in public fields for other
 * components to compare against, next to two Animator layer index constants.
 */
using UnityEngine;

namespace CalnoDex
{
	public class HashIDs : MonoBehaviour {

	    /// <summary>
	    /// Layer indices for Animator calls; they must match the layer order in the controller.
	    /// </summary>
	    public const int LayerRifleWalk = 0;
	    public const int LayerTorsoAnim = 1;

		/// <summary>
		/// Each stays zero until Awake runs, so read these fields only after that.
		/// </summary>
		public int LegsCrouch;
		public int LegsCrouchIdle;
		public int LegsCrouchStand;
		public int TorsoChangeToRifle;
		public int TorsoChangeToPistol;
		public int TorsoRifleReload;
		public int TorsoPistolReload;
		public int TorsoRifleUp;
		public int TorsoPistolUp;
		public int TorsoRifleDown;
		public int TorsoPistolDown;

	    void Awake () {
	        // Each name is written as layer name, a dot, then state name, so its hash only matches
	        // that state's full path; renaming a state or layer in the controller breaks the match
	        // without any error.
	        LegsCrouch = Animator.StringToHash("Legs_Anim.crouch");
	        LegsCrouchIdle = Animator.StringToHash("Legs_Anim.crouch_idle");
	        LegsCrouchStand = Animator.StringToHash("Legs_Anim.stand");
	        TorsoChangeToRifle = Animator.StringToHash("Torso_Anim.change_to_rifle");
	        TorsoChangeToPistol = Animator.StringToHash("Torso_Anim.change_to_pistol");
	        TorsoRifleReload = Animator.StringToHash("Torso_Anim.rifle_reloaded");
	        TorsoPistolReload = Animator.StringToHash("Torso_Anim.pistol_reloaded");
	        TorsoRifleUp = Animator.StringToHash("Torso_Anim.rifle_up");
	        TorsoPistolUp = Animator.StringToHash("Torso_Anim.pistol_up");
	        TorsoRifleDown = Animator.StringToHash("Torso_Anim.rifle_down");
	        TorsoPistolDown = Animator.StringToHash("Torso_Anim.pistol_down");
	    }
	}
}
