/*
 * Moves a background item at a constant velocity, picked once per axis between minDirection and
 * maxDirection, and spins it about rotationAxis at rotationSpeed degrees per second.
 */
using UnityEngine;

class ParralaxItem : MonoBehaviour {
	public Vector3 minDirection;
	public Vector3 maxDirection;
	
	public Vector3 rotationAxis;
	public float rotationSpeed;

	private Vector3 direction;
	// Use this for initialization
	void Start () {
		direction = new Vector3(Random.Range(minDirection.x, maxDirection.x),
		                      Random.Range(minDirection.y, maxDirection.y),
		                      Random.Range(minDirection.z, maxDirection.z));
	
	}
	
	// Update is called once per frame
	void Update () {
		//move
		transform.position += direction * Time.deltaTime;
		//rotate
		transform.Rotate(rotationAxis, rotationSpeed * Time.deltaTime);
	}
}
