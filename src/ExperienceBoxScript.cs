/*
 * Drives a stat-allocation panel: Start copies attack, health, regeneration and unspent points
 * from PlayerControl into private working copies, the plus and minus handlers move points between
 * them while refreshing the labels, and PlayerControl is only written when Save copies them back,
 * persists them and loads the levelName scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExperienceBoxScript : MonoBehaviour 
{
	public string levelName = "options";

	private int _attack;
	private int _availablePoints;
	private float _defense;
	private float _regeneration;
	public Text textLevel;
	public Text textAttack;
	public Text textDefense;
	public Text textRegeneration;
	public Text textAvailablePoints;

	public GameObject expBox;
	public GameObject menu;

	//Aktiviranje na kutijata za podigane na nivo na igracot i se zemaat promenlivite koi se definirani kako pograda
	void Start()
	{
		_attack = PlayerControl.pControl.attack;
		// The defense counter and label are backed by PlayerControl's health value, and Save
		// writes it back there.
		_defense = PlayerControl.pControl.health;
		_regeneration = PlayerControl.pControl.regeneration;
		_availablePoints = PlayerControl.pControl.availablePoints;

		textLevel.text = PlayerControl.pControl.level.ToString ();
		textAttack.text = _attack.ToString ();
		textDefense.text = _defense.ToString ();
		textRegeneration.text = _regeneration.ToString ();
		textAvailablePoints.text = _availablePoints.ToString ();
		
	}
	//Soodvetna funkcija za promena na soodvetnata promenliva vo zavisnost od vlezot
	public void plusAttack()
	{
		// Spending needs an unspent point, so these handlers never take the counter below zero.
		if (_availablePoints > 0) 
		{
			_availablePoints --;
			textAvailablePoints.text = _availablePoints.ToString ();
			_attack ++;
			textAttack.text = _attack.ToString ();
		}
	}

	public void minusAttack()
	{
		// Refunds only points added since the panel opened, because this class leaves
		// PlayerControl unchanged until Save, so the stat cannot drop below its starting value.
		if (_attack > PlayerControl.pControl.attack) {
			_availablePoints ++;
			textAvailablePoints.text = _availablePoints.ToString ();
			_attack --;
			textAttack.text = _attack.ToString ();
		}
	}

	public void plusDefense()
	{
		if (_availablePoints > 0) 
		{
			_availablePoints --;
			textAvailablePoints.text = _availablePoints.ToString ();
			_defense ++;
			textDefense.text = _defense.ToString ();
		}
	}

	public void minusDefense()
	{
		if (_defense > PlayerControl.pControl.health) {
			_availablePoints ++;
			textAvailablePoints.text = _availablePoints.ToString ();
			_defense --;
			textDefense.text = _defense.ToString ();
		}
	}

	public void plusRegeneration()
	{
		if (_availablePoints > 0) 
		{
			_availablePoints --;
			textAvailablePoints.text = _availablePoints.ToString ();
			_regeneration ++;
			textRegeneration.text = _regeneration.ToString ();
		}
	}

	public void minusRegeneration()
	{
		if (_regeneration > PlayerControl.pControl.regeneration) {
			_availablePoints ++;
			textAvailablePoints.text = _availablePoints.ToString ();
			_regeneration --;
			textRegeneration.text = _regeneration.ToString ();
		}
	}

	public void cancel()
	{
		// Leaves PlayerControl untouched, so unsaved allocations are dropped.
		Application.LoadLevel (levelName);
	}

	public void Save()
	{
		PlayerControl.pControl.attack = _attack;
		PlayerControl.pControl.health = _defense;
		PlayerControl.pControl.regeneration = _regeneration;
		PlayerControl.pControl.availablePoints = _availablePoints;
		// Runs after all four fields are copied, so the persisted data includes this allocation.
		PlayerControl.pControl.Save ();
		Application.LoadLevel (levelName);
	}
}
