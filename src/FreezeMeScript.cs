/*
 * Temporarily freezes the GameObject it is added to and its children. Start stores each
 * SpriteRenderer color and tints it bluish, disables every Animator, Animation and WeaponScript
 * plus any Hana, and stores then zeroes the speeds of MoveScript, MoveSaw and Warrior. Update
 * counts time and, once Duration has passed, restores each stored value, re-enables what Start
 * disabled, and removes this component. The arrays and saved speeds are the state handed from
 * Start to Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class FreezeMeScript : MonoBehaviour 
{
	SpriteRenderer[] renderers; // SpriteRenderer components on this GameObject and its child GameObjects
	Animator[] anims;
	Animation[] animations;
	float _time;
	float Duration;
	Dictionary<SpriteRenderer, Vector4> colorBack = new Dictionary<SpriteRenderer, Vector4>();
	WeaponScript[] weapons;
	MoveScript moveSc;
	Vector2 moveScSpeed;
	MoveSaw moveSawSc;
	Vector2 moveSawScSpeed;
	Warrior warriorSc;
	Vector2 warriorSpeed;

	void Start () 
	{
		// With specialIce equal to 2 the freeze lasts 3.5 + 0.6 × 3.5 = 5.6 seconds, otherwise 3.5
		// seconds.
		if(PlayerControl.pControl.specialIce == 2)
		{
			Duration = 3.5f;
			Duration = Duration + 0.6f*Duration;
		}
		else
		{
			Duration = 3.5f;
		}

		renderers = GetComponentsInChildren<SpriteRenderer>();
		foreach(SpriteRenderer rend in renderers)
		{
			if(rend != null) 
			{
				// Each renderer's own color is kept and given back when the freeze ends.
				colorBack[rend] = rend.color;
				// The Vector4 converts to a Color: red and green are halved while blue and alpha
				// stay at full, which gives the frozen tint.
				rend.color = new Vector4(0.5f, 0.5f, 1, 1);
			}
		}
		anims = GetComponentsInChildren<Animator>();
		foreach(Animator anim in anims)
		{
			if(anim != null) 
			{ 
				anim.enabled = false;
			}
		}
		animations = GetComponentsInChildren<Animation>();
		foreach(Animation anima in animations)
		{
			if(anima != null) 
			{
				anima.enabled = false;
			}
		}
		if(GetComponent<Hana>() != null)
		{
			GetComponent<Hana>().enabled = false;
		}
		weapons = GetComponentsInChildren<WeaponScript>();
		foreach(WeaponScript weap in weapons)
		{
			if(weap != null) 
			{
				weap.enabled = false;
			}
		}

		moveSc = GetComponent<MoveScript>();
		if(moveSc != null)
		{
			moveScSpeed = moveSc.speed;
			moveSc.speed = new Vector2 (0, 0);
		}

		moveSawSc = GetComponent<MoveSaw>();
		if(moveSawSc != null)
		{
			moveSawScSpeed = moveSawSc.speed;
			moveSawSc.speed = new Vector2 (0, 0);
		}

		// GetComponentInParent checks this object first and then its ancestors, so a Warrior on a
		// parent is also stopped.
		warriorSc = GetComponentInParent <Warrior>();
		if(warriorSc != null)
		{
			warriorSpeed = warriorSc.speed;
			warriorSc.speed = new Vector2 (0, 0);
		}
	}

	void Update()
	{
		// Speeds saved in Start are restored only after Duration; each object gets one freeze at a
		// time.
		if (_time < Duration)
		{
			_time += Time.deltaTime;
		}
		else
		{
			foreach(SpriteRenderer rend in renderers)
			{
				if(rend != null) 
				{
					rend.color = colorBack[rend];
				}
			}
			foreach(Animator anim in anims)
			{
				if(anim != null) 
				{ 
					anim.enabled = true;
				}
			}
			foreach(Animation anima in animations)
			{
				if(anima != null) 
				{
					anima.enabled = true;
				}
			}
			foreach(WeaponScript weap in weapons)
			{
				if(weap != null) 
				{
					weap.enabled = true;
				}
			}

			if(moveSc != null)
			{
				moveSc.speed = moveScSpeed;
			}

			if(moveSawSc != null)
			{
				moveSawSc.speed = moveSawScSpeed;
			}

			if(warriorSc != null)
			{
				warriorSc.speed = warriorSpeed;
			}

			if(GetComponent<Hana>() != null)
			{
				GetComponent<Hana>().enabled = true;
			}

			// Only this component is destroyed, so the object keeps running with its restored
			// values.
			Destroy(GetComponent<FreezeMeScript>());
		}
	}
}
