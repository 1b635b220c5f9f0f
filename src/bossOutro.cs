/*
 * Plays the ending. Start spawns a heart effect at a fixed point. Update shows the text three
 * seconds in, then loads the Menu scene at eleven seconds.
 */
using UnityEngine;

public class bossOutro : MonoBehaviour {

	public GameObject Dracolina;
	public GameObject Draco;
	public ParticleSystem heartEffect;
	public GameObject text;
	private float _time;
	private float time = 3f;
	private bool flag = true;

	// Use this for initialization
	void Start () {
		Vector3 pos = new Vector3(9f,13f,-1f);
		var heart = Instantiate(heartEffect,pos,Quaternion.identity) as ParticleSystem;
		// The heart lives for its start lifetime plus 60 seconds.
		Destroy (heart.gameObject, heart.startLifetime+60f);
	}
	
	// Update is called once per frame
	void Update () {
		_time += Time.deltaTime;
		if (flag && _time >= time) {
			flag = false;
			text.SetActive(true);
		}
		if (_time >= time+8f) {
			// Once past 11 seconds, LoadLevel is called every frame until the scene changes.
			Application.LoadLevel("Menu");
		}
	}
}
