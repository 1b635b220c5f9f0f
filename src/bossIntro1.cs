/*
 * Hides Dracolina, leaves a smoke burst at its spot that is removed after its start lifetime plus
 * 2 seconds, and shows chat2.
 */
using UnityEngine;

public class bossIntro1 : MonoBehaviour {
	public GameObject Dracolina;
	public ParticleSystem smokeEffect;
	public GameObject chat2;

	// Use this for initialization
	void Start () {
		Dracolina.SetActive (false);

		Vector3 posSplash = new Vector3(Dracolina.transform.position.x,Dracolina.transform.position.y,-1);
		ParticleSystem explosion = Instantiate(smokeEffect, posSplash, Quaternion.identity) as ParticleSystem;
		Destroy(explosion.gameObject, explosion.startLifetime + 2);

		chat2.SetActive (true);
	}
}
