using UnityEngine;
using UnityEngine.UI;

public class ExpBarScript : MonoBehaviour
{
	/// <summary>
	/// Bar width is scaled so a full level fills 148 units.
	/// </summary>
	public RectTransform barLeft;
	public Text lT;
	public Text pT;

	private int baseSpeed = 30;
	public float An;
	public float Anext;
	public float sum;
	private float speed = 1;

	/// <summary>
	/// Rebuilds the bar for the level shown last time. The series sum divides by 1 - geometric, so
	/// geometric must differ from 1. Example: basic 100, geometric 2, startLevel 1 gives Anext 200
	/// and sum 100. A startExp of 150 leaves An 50, so the width is 50 / 200 * 148 = 37.
	/// </summary>
	void Start()
	{
		//An = basic * geo ^ (stepeni - 1)
		//stepen = startLevel
		//Anext = An * geo
		//sum = basic * (1 - geo^stepeni) / (1 - geo) 
		An = PlayerControl.pControl.basic * Mathf.Pow (PlayerControl.pControl.geometric, PlayerControl.pControl.startLevel - 1);
		Anext = An * PlayerControl.pControl.geometric;
		sum = PlayerControl.pControl.basic * (1 - Mathf.Pow (PlayerControl.pControl.geometric, PlayerControl.pControl.startLevel)) / (1 - PlayerControl.pControl.geometric);
		// An now holds progress into the current level, not the level's size. It is below 0 where
		// startExp is below sum; the width is clamped so that it is never negative.
		An = PlayerControl.pControl.startExp - sum;
		lT.text =  PlayerControl.pControl.startLevel.ToString();
		pT.text = PlayerControl.pControl.startPoints.ToString ();
		barLeft.sizeDelta = new Vector2 (Mathf.Max (An, 0) / Anext * 148, barLeft.rect.height);
		// Fill speed grows with the level size, so higher levels take about as long to fill.
		speed = baseSpeed * Mathf.Pow (PlayerControl.pControl.geometric, PlayerControl.pControl.startLevel);
	}

	/// <summary>
	/// Animates the shown experience up to the real value, one level at a time.
	/// </summary>
	void Update()
	{
		//Ako nivoto na tekovniot igrac e pomalo od dostignuvanje na nivoto za var6enata liniska pozicija,
		//togaash stoi se dodeka ne se dostigni 6enata vrednost
		if (PlayerControl.pControl.startExp < PlayerControl.pControl.experience) {
			// The width is set before this frame's step, so the bar trails one frame behind.
			barLeft.sizeDelta = new Vector2 (Mathf.Max (An, 0) / Anext * 148, barLeft.rect.height);
			PlayerControl.pControl.startExp += speed * Time.deltaTime;
			An += speed * Time.deltaTime;	
			if (An >= Anext ) {
				if ( PlayerControl.pControl.startLevel < PlayerControl.pControl.level ) {
					PlayerControl.pControl.startLevel ++;
					speed = baseSpeed * Mathf.Pow (PlayerControl.pControl.geometric, PlayerControl.pControl.startLevel);
					PlayerControl.pControl.startPoints+=2;
					//se azuriraat promenlivite
					lT.text =  PlayerControl.pControl.startLevel.ToString();
					pT.text = PlayerControl.pControl.startPoints.ToString ();
					An = PlayerControl.pControl.basic * Mathf.Pow (PlayerControl.pControl.geometric, PlayerControl.pControl.startLevel - 1);
					Anext = An * PlayerControl.pControl.geometric;
					An = 0;
				}
				else
					An = Anext;
			}
		}
	}
}
