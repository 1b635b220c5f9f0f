/*
 * Keeps one scene-surviving instance that converts experience into levels whose sizes grow
 * geometrically; Start loads player data and caches thresholds that UpdateExp advances.
 */
using UnityEngine;

public class Experience : MonoBehaviour 
{
	public static Experience eControl;
	private float An;
	private float Anext;
	private float sum;

	//Funkcija za azuriranje na objektot i povikuvanje na soodvetnite promenlivi
	void Awake()
	{
		if(eControl == null)
		{
			DontDestroyOnLoad(gameObject);
			eControl = this;
		}	
		else if(eControl != this)
		{
			Destroy (gameObject);
		}
	}

	void Start()
	{
		PlayerControl.pControl.Load ();
		An = PlayerControl.pControl.basic * Mathf.Pow (PlayerControl.pControl.geometric, PlayerControl.pControl.level - 1);
		Anext = An * PlayerControl.pControl.geometric;
		sum = PlayerControl.pControl.basic * (1 - Mathf.Pow (PlayerControl.pControl.geometric, PlayerControl.pControl.level)) / (1 - PlayerControl.pControl.geometric);
	}

	public void UpdateExp()
	{
		// Example: basic 100, geometric 2, level 1 gives sum 100, Anext 200; experience 350 leaves
		// 250, so level becomes 2, Anext 400, sum 300, and the remaining 50 stops the loop.
		while ( PlayerControl.pControl.experience - sum >= Anext) {
			PlayerControl.pControl.level ++;
			An = Anext;
			Anext = Anext * PlayerControl.pControl.geometric;
			sum = PlayerControl.pControl.basic * (1 - Mathf.Pow (PlayerControl.pControl.geometric, PlayerControl.pControl.level)) / (1 - PlayerControl.pControl.geometric);
			PlayerControl.pControl.availablePoints += 2;
		}
	}
		

}
