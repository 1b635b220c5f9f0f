/*
 * Each frame, finds the object named Player and stores both positions. It computes the signed
 * angle from the negative x axis to the player about the z axis. It sets the player's z to 0 and
 * turns this object's right axis gradually toward the direction pointing away from the player.
 */
using UnityEngine;

//Monobehaviour is the base class from which every Unity script derives.
public class ArmatScript : MonoBehaviour
{
	public float speed = 1f;
	public Vector3 direction = new Vector3 (-1, 1, 0);
	public Vector3 oz = new Vector3(0, 0, 1);
	public Vector3 movement = new Vector3 (-1, 0, 0);
	public Vector3 playerWorldVec = new Vector3 (0, 0, 0);
	public Vector3 armatWorldVec = new Vector3 (0, 0, 0);
	public float angle;
	public float range_low = 30f;
	public float range_high = 330f;
	public float div;
	
	public float RotationSpeed = 1f;	 
	public Transform Target;
 
	private Quaternion _lookRotation;
	private Vector3 _direction;

	//Update is called once per frame
	void Update () 
	{
		GameObject player = GameObject.Find ("Player");
		playerWorldVec = player.transform.position;
		armatWorldVec = this.transform.position;
		
		direction = player.transform.position - this.transform.position;
		// For a player straight above, a is (0,1,0) and b is (-1,0,0). Their cross product is
		// (0,0,1), so the result is +90.
		angle = SignedAngleBetween (direction, -Vector3.right, oz);
		
		_direction = (player.transform.position - this.transform.position).normalized;
		player.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y, 0); 
		// Each frame the Lerp closes a speed*deltaTime fraction of the gap. At speed 1 and 60 fps,
		// that is about a sixtieth.
		this.transform.right = Vector3.Lerp(transform.right, -_direction, Time.deltaTime*speed);  
	}
	
	float SignedAngleBetween (Vector3 a, Vector3 b, Vector3 n)
	{
		// angle in [0,180]
		float angle = Vector3.Angle(a,b);
		// Mathf.Sign returns 1 for 0, so parallel or opposite vectors come out positive.
		float sign = Mathf.Sign(Vector3.Dot (n,Vector3.Cross(a,b)));
	 
		// angle in [-179,180]
		float signed_angle = angle * sign;
	 
		return signed_angle;
	}
}
