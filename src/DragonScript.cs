using UnityEngine;

/// <summary>
/// The player's state by health band: above 60% of hp_max normal, 30 to 60% shotted, below 30%
/// killed; each band sets the player's speed once until another band is entered.
/// </summary>
public class DragonScript : MonoBehaviour {

	public enum State { normal, shotted, killed }

	public State state = State.normal;
	public Vector2 speedNormal = new Vector2 (20, 20);
	public Vector2 speedShotted = new Vector2 (16, 16);
	public Vector2 speedKilled = new Vector2 (12, 12);
	public bool flag1 = true;
	public bool flag2 = true;
	public bool flag3 = true;

	private HealthScript health;
	private PlayerScript player;

	void Start () {
		health = GetComponent<HealthScript>();
		player = GetComponent<PlayerScript>();
	}

	void Update () {
		if (flag1 && health.hp > health.hp_max * 0.6f) {
			flag1 = false;
			flag2 = true;
			flag3 = true;
			state = State.normal;
			player.speed = speedNormal;
		} else if (flag2 && health.hp < health.hp_max * 0.6f && health.hp > health.hp_max * 0.3f) {
			flag1 = true;
			flag2 = false;
			flag3 = true;
			state = State.shotted;
			player.speed = speedShotted;
		} else if (flag3 && health.hp < health.hp_max * 0.3f) {
			flag1 = true;
			flag2 = true;
			flag3 = false;
			state = State.killed;
			player.speed = speedKilled;
		}
	}
}
