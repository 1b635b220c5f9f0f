using UnityEngine;

/// <summary>
/// Turns on the EndChat component once, after startTime seconds since the level loaded, then
/// switches itself off.
/// </summary>
public class OnTimeWait : MonoBehaviour {
	
	public EndChat endchat;

	public float startTime = 11f;

	// for only one instantiate
	private bool flag = true;
	
	// Update is called once per frame
	void Update () {
		if(flag == true && Time.timeSinceLevelLoad > startTime){
			flag = false;
			endchat.enabled = true;
			
			// Disabling stops Update entirely, so the flag above only guards the frame it is set
			// in.
			this.enabled = false;
		}
	}
}
