/*
 * Darkens the sprite's RGB linearly, keeping alpha, until elapsed time reaches end times time.
 */
using UnityEngine;

public class NightScript : MonoBehaviour
{
	private float _time = 0.0f;
	public float time = 10.0f;
	public float end = 0.4f;
	SpriteRenderer obj;
	float r;
	float g;
	float b;
	// Use this for initialization
	void Start ()
	{
		obj = GetComponent<SpriteRenderer>();
		r = obj.color.r;
		g = obj.color.g;
		b = obj.color.b;
	}
	// Update is called once per frame
	void Update ()
	{
		if (_time < end * time)
		{
			_time += Time.deltaTime;
			// With time 10 and end 0.4, the fade stops near 4 seconds with the colour at about
			// 60%.
			obj.color = new Vector4 (r * (time - _time)/time,g * (time - _time)/time,b * (time - _time)/time, obj.color.a);
		}
	}
}
