using UnityEngine;

/// <summary>
/// Once spiderCanAttack has set isActive, moves up or down its thread toward the player's height.
/// </summary>
public class Spider : MonoBehaviour {

	public bool isActive;
	public float speed = 2;

	private GameObject player;

	void Start () {
		player = GameObject.Find("Player");
	}

	void Update () {
		if (isActive && player != null) {
			Vector3 position = transform.position;
			position.y = Mathf.MoveTowards(position.y, player.transform.position.y, speed * Time.deltaTime);
			transform.position = position;
		}
	}
}
