/*
 * Instance points at the last copy awoken, logging an error if one was there; WaterSplash spawns
 * the effect, destroyed after startLifetime seconds.
 */
using UnityEngine;

public class SpecialEffectsHelper : MonoBehaviour {

	public static SpecialEffectsHelper Instance;
	public ParticleSystem waterSplashEffect;

	void Awake () {
		if (Instance != null)
			Debug.LogError ("Multiple instances of SpecialEffectsHelper!");
		Instance = this;
	}

	public void WaterSplash (Vector3 position) {
		ParticleSystem splash = Instantiate(waterSplashEffect, position, Quaternion.identity) as ParticleSystem;
		Destroy(splash.gameObject, splash.startLifetime);
	}
}
