/*
 * Applies water effects to the player by height. Dropping below oceanLevel splashes, swaps in a
 * water speed and shortens the weapon's shot lifetime; rising back restores both. Meanwhile an air
 * meter drains underwater, damages the player once empty and refills above water, shown as the
 * bar's x scale.
 */
using UnityEngine;

public class WaterSlowScript : MonoBehaviour {
	private Vector2 speedInWater = new Vector2(12, 12);
	public float oceanLevel = 6;
	private GameObject player;
	private WeaponScript weaponS;
	private HealthScript health;
	public RectTransform underWaterWidth;
	/// <summary>
	/// True while above water; each crossing flips it, so the entry and exit steps run once per
	/// crossing.
	/// </summary>
	private bool flag = true;
	private float deadTimeBack;
	private Vector3 posSplash;
	private float uhp_max = 7;
	private float uhp = 7;

	void Start () {
		player = GameObject.Find ("Player");
		if (player != null) {
			weaponS = player.GetComponentInChildren<WeaponScript> ();
			health = player.GetComponent<HealthScript> ();
		}
	}

	void Update () {
		UpdateUnderWaterBar ();

		if (player != null) {
			if(player.transform.position.y < oceanLevel && flag == true){
				posSplash = new Vector3(player.transform.position.x, 4.6f, 0);
				SpecialEffectsHelper.Instance.WaterSplash(posSplash);
				player.GetComponent<PlayerScript>().speed = speedInWater;
				flag = false;
				// The old lifetime is saved before being overwritten so the exit branch can
				// restore it.
				deadTimeBack = weaponS.deadTime;
				weaponS.deadTime = 10;
			}


		}
		if (player != null) {
			if(player.transform.position.y >= oceanLevel && flag == false){
				flag = true;
				weaponS.deadTime = deadTimeBack;
				// Speed returns to the value for whatever DragonScript state the player is in on
				// leaving the water.
				switch(player.GetComponent<DragonScript>().state){
				case DragonScript.State.normal:
					player.GetComponent<PlayerScript>().speed = player.GetComponent<DragonScript>().speedNormal;
					break;
				case DragonScript.State.shotted:
					player.GetComponent<PlayerScript>().speed = player.GetComponent<DragonScript>().speedShotted;
					break;
				case DragonScript.State.killed:
					player.GetComponent<PlayerScript>().speed = player.GetComponent<DragonScript>().speedKilled;
					break;
				}
			}

		}
	}

	void UpdateUnderWaterBar(){
		if (player != null) {
			if (player.transform.position.y < oceanLevel) {
				// From the full 7 the meter empties in 17.5 seconds. Damage then runs at 1.5 per
				// second while it stays at 0.
				uhp -= 0.4f * Time.deltaTime;
				if(uhp < 0){
					health.ApplyDamage(1.5f*Time.deltaTime);
					uhp = 0;
				}
				underWaterWidth.localScale = new Vector3(uhp/uhp_max, 1, 1);
			}
		}
		if (player != null) {
			if (player.transform.position.y >= oceanLevel) {
				// Refilling at 4 per second takes 1.75 seconds from empty.
				uhp += 4 * Time.deltaTime;
				if(uhp > uhp_max){
					uhp = uhp_max;
				}
				underWaterWidth.localScale = new Vector3(uhp/uhp_max, 1, 1);

			}
		}
	}
}
