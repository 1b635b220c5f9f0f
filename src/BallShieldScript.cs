/*
 * Registers itself as the static Instance and logs an error if a second one appears. Inst spawns a
 * shield that is solid, scaled, tinted and parented to the object named Player, then destroys it
 * after time seconds.
 */
using UnityEngine;

public class BallShieldScript : MonoBehaviour 
{
	public GameObject BallShieldPrefab;
	public static BallShieldScript Instance;
	public float time= 14;
	
	
	void Awake() {
		if (Instance != null)
			Debug.LogError ("Multiple instances of BallShieldScript!");
		Instance= this;
	}
	
	public void Inst(Vector3 position) {
		instantiate(BallShieldPrefab, position);
	}
	
	private GameObject instantiate(GameObject prefab, Vector3 position)
	{
		GameObject parent = GameObject.Find("Player");
		GameObject temp = Instantiate(prefab, position, Quaternion.identity) as GameObject;
		temp.GetComponent<CircleCollider2D>().isTrigger = false;
		temp.transform.localScale = new Vector3(3.6f,3.6f,1f);
		temp.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0.2f, 0.4f, 0.7f);
		temp.transform.parent = parent.transform;
		// Setting localPosition after parenting replaces the position passed to Inst with a fixed
		// offset from the player.
		temp.transform.localPosition = new Vector3(-1.22f, -2.6f, 0f);
		Destroy(temp.gameObject, time);
		return temp;
	}
}
