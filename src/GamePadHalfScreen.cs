/*
 * Moves the GameObject named "Player" while a UI control is held, treating the first touch as a
 * relative joystick. The pressed and notpressed handlers set buttonHeld, and Update steers only
 * while it is set and the player's hp is above zero. Speed is read again from PlayerScript on
 * every frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// script for 2d movement with half screen control

public class GamePadHalfScreen : MonoBehaviour, IEventSystemHandler 
{
	public string sDirect;
	
	public Vector2 _direction = new Vector2 (0,0);
	Vector3 _movement = new Vector3 (0,0,0);
	Vector2 touchPos = new Vector2 (0,0);
	Vector2 middlePoint = new Vector2 (-5,-5); 
	GameObject character; 
	private bool buttonHeld = false;
	Vector2 _speed;
	HealthScript health;
	
	public void pressed (BaseEventData eventData )
	{
		buttonHeld = true;
	}
	
	public void notpressed(BaseEventData eventData )
	{
		buttonHeld = false;
	}
	
	void Start () 
	{
		character = GameObject.Find ("Player");
		health = character.GetComponent<HealthScript> ();
	}
	
	public void Update()
	{
		if(character != null)
		{
			_speed = character.GetComponent<PlayerScript>().speed;
		}
		if(buttonHeld)
		{
			if(health.hp>0)
			{
				if(Input.touchCount > 0)
				{
					touchPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					if(touchPos.x< 7.5f)// переход на второй джойстик
					{
						// The direction runs from the previous touch point to the current one. A
						// move shorter than 1.5 units scales speed by 0.6, and one shorter than
						// 2.0 scales it by 0.8, so a 1.0-unit move gives 60% speed.
						_direction = new Vector2(touchPos.x - middlePoint.x,touchPos.y - middlePoint.y).normalized;
						if(Vector2.Distance(touchPos, middlePoint)<1.5)
						{
							_speed *= 0.6f;
						}
						else if(Vector2.Distance(touchPos, middlePoint)<2.0f)
						{
							_speed *= 0.8f;
						}
						_direction = new Vector2(touchPos.x - middlePoint.x,touchPos.y - middlePoint.y).normalized;
					}
					// This is stored even when the touch is right of 7.5, so the next frame
					// measures its direction from there.
					middlePoint = touchPos;
				}
				_movement = new Vector3(_speed.x * Time.deltaTime * _direction.x, _speed.y * Time.deltaTime * _direction.y, 0);
				
				if(character != null)
				{
					character.transform.Translate(_movement);
				}
			}
		}
	}
}
