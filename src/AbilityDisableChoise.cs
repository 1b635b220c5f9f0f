/*
 * Shows which of five special abilities are unlocked, reading the flame, ice and dragon levels
 * from the shared PlayerControl.pControl. Each ability has an active object and a disabled object,
 * and reaching the needed level shows the active one and hides the disabled one. The same checks
 * run once in Start and again every frame, so an unlock gained while this screen is open appears
 * at once.
 */
using UnityEngine;

public class AbilityDisableChoise : MonoBehaviour {
	public GameObject flame1active;	
	public GameObject flame2active;
	public GameObject ice1active;
	public GameObject ice2active;
	public GameObject dragonactive;
	
	public GameObject flame1disable;	
	public GameObject flame2disable;
	public GameObject ice1disable;
	public GameObject ice2disable;
	public GameObject dragondisable;

	// Use this for initialization
	void Start () {
		if(PlayerControl.pControl.specialFlame>=1) { flame1active.SetActive(true); flame1disable.SetActive(false); }
		// A flame level of 2 passes both this test and the one above, so both flame icons show as
		// active.
		if(PlayerControl.pControl.specialFlame>=2) { flame2active.SetActive(true); flame2disable.SetActive(false); }
		if(PlayerControl.pControl.specialIce>=1) { ice1active.SetActive(true); ice1disable.SetActive(false); }
		if(PlayerControl.pControl.specialIce>=2) { ice2active.SetActive(true); ice2disable.SetActive(false); }
		if(PlayerControl.pControl.specialDragon>=1) { dragonactive.SetActive(true); dragondisable.SetActive(false); }
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing here turns a disabled object back on, so once an icon is shown as active it
		// stays active.
		if(PlayerControl.pControl.specialFlame>=1) { flame1active.SetActive(true); flame1disable.SetActive(false); }
		if(PlayerControl.pControl.specialFlame>=2) { flame2active.SetActive(true); flame2disable.SetActive(false); }
		if(PlayerControl.pControl.specialIce>=1) { ice1active.SetActive(true); ice1disable.SetActive(false); }
		if(PlayerControl.pControl.specialIce>=2) { ice2active.SetActive(true); ice2disable.SetActive(false); }
		if(PlayerControl.pControl.specialDragon>=1) { dragonactive.SetActive(true); dragondisable.SetActive(false); }
	}
}
