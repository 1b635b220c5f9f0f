/*
 * Runs a boss timer only while this renderer is visible to the main camera. Eight seconds before
 * turnTime it spawns a health bar. At turnTime it stops the named scrolling layers by zeroing
 * their ScrollingScript x speed, and when STOP is set it sets GameControl's stop to 0. After that,
 * the bar's width follows the boss's health every frame.
 */
using UnityEngine;

public class Boss : MonoBehaviour
{
	public float turnTime = 14;
	public bool flag = true;
	public bool flag2 = true;
	public GameObject healthBar;
	public GameObject BossHealthBar;

	public bool STOP;
	public string str7;
	public  string str1 = "1 - Backgrounds Elements";
	public  string str2 = "0 - DesertTop";
	public  string str3 = "0b - BackgroundFar";
	public  string str4 = "0 - DesertMiddle";
	public  string str5 = "0 - DesertDown";
	public  string str6 = "2 - Middleground";

	
	private float xHealth = -5;
	private float yHealth = -8;
	private float scaleX = 4;
	private float scaleY = 2;
	public float time;

	void Update () 
	{
		if(GetComponent<Renderer>() != null && GetComponent<Renderer>().IsVisibleFrom(Camera.main))
		{
			
			// With turnTime 14, the bar appears once time passes 6. flag2 limits this to one
			// spawn.
			if(time > turnTime - 8 && flag2){
			flag2 = false;
			// The bar goes to a fixed world point at z -190. It is not attached to the boss.
			Vector3 temp = new Vector3(xHealth, yHealth, -190);
			BossHealthBar = Instantiate(healthBar, temp, Quaternion.identity) as GameObject;
			BossHealthBar.transform.localScale = new Vector3(scaleX, scaleY, 1);
			}

			
			if(time < turnTime){
				time += Time.deltaTime;
				
			}else if(flag)				
			{
				if(this.STOP)
				GameControl.gControl.stop = 0;
				
				// Each layer is looked up by name, and missing ones are skipped. flag makes this
				// stop step run only once.
				GameObject temp1 = GameObject.Find(str1);
				if(temp1 != null)
				temp1.GetComponent<ScrollingScript>().speed.x = 0;
				
				GameObject temp2 = GameObject.Find(str2);
				if(temp2 != null)
				temp2.GetComponent<ScrollingScript>().speed.x = 0;
				
				GameObject temp3 = GameObject.Find(str3);
				if(temp3 != null)
				temp3.GetComponent<ScrollingScript>().speed.x = 0;
				
				GameObject temp4 = GameObject.Find(str4);
				if(temp4 != null)
				temp4.GetComponent<ScrollingScript>().speed.x = 0;
				
				GameObject temp5 = GameObject.Find(str5);
				if(temp5 != null)
				temp5.GetComponent<ScrollingScript>().speed.x = 0;
				
				GameObject temp6 = GameObject.Find(str6);
				if(temp6 != null)
				temp6.GetComponent<ScrollingScript>().speed.x = 0;
				
				// str7 has no default, so the seventh layer is optional.
				if(str7 != null){
				GameObject temp7 = GameObject.Find(str7);
				if(temp7 != null)
				temp7.GetComponent<ScrollingScript>().speed.x = 0;
				}
				
				flag = false;
			}			
		}
		
		// Once the bar is up, its x scale follows this boss's hp, down to 0 at 0 hp or below.
		if(BossHealthBar != null)
		{
			HealthScript health = GetComponentInParent<HealthScript>();
			// With hp 50 of hp_max 100, the width is 4 * 0.5 = 2.
			BossHealthBar.transform.localScale = new Vector3(scaleX * Mathf.Max(health.hp, 0) / health.hp_max, scaleY, 1);
		}
	}
}
