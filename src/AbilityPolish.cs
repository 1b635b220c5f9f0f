/*
 * Runs once at start. When GameControl.gControl is not set to English, it puts the fonPL font on
 * ten ability labels and replaces their texts with Polish strings. In English the labels keep
 * their scene texts and fonts.
 */
using UnityEngine;

public class AbilityPolish : MonoBehaviour 
{
	public Font fonPL;
	public UnityEngine.UI.Text flame1;
	public UnityEngine.UI.Text flame2;
	public UnityEngine.UI.Text ice1;
	public UnityEngine.UI.Text ice2;
	public UnityEngine.UI.Text evilD;
	public UnityEngine.UI.Text req1;
	public UnityEngine.UI.Text req2;
	public UnityEngine.UI.Text req3;
	public UnityEngine.UI.Text req4;
	public UnityEngine.UI.Text req5;
	
	
	// Use this for initialization
	void Start () {
		// This is checked only in Start, so a later language change does not update these labels.
		if(!GameControl.gControl.english)
		{
			flame1.font = fonPL;
			flame2.font = fonPL;
			ice1.font = fonPL;
			ice2.font = fonPL;
			evilD.font = fonPL;
			req1.font = fonPL;
			req2.font = fonPL;
			req3.font = fonPL;
			req4.font = fonPL;
			req5.font = fonPL;
			
			flame1.text = "Potężny atak ogniem";
			flame2.text = "Potężny atak ogniem, więcej obrażeń";	
			ice1.text = "Zamroź przeciwnika";
			ice2.text = "Zamroź przeciwnika, dłuższy czas trwania";
			evilD.text = "Zamień Drako w potężniejszego  Mrocznego Drako";
			
			// All five requirement labels get the same heading.
			req1.text = "Wymagania:";
			req2.text = "Wymagania:";
			req3.text = "Wymagania:";
			req4.text = "Wymagania:";
			req5.text = "Wymagania:";		
		}
	}
	
}
