using UnityEngine;

/// <summary>
/// Hit points of the player or an enemy: shots of the other side hurt it, and the hit that takes
/// hp to 0 pays for a kill or ends the player's run.
/// </summary>
public class HealthScript : MonoBehaviour {

	public float hp = 10;
	public float hp_max = 10;
	public bool isEnemy = true;
	public bool isSecondForm;
	public bool hasStar;
	public RectTransform healthBar;

	void Start () {
		// The player's defense points bought in ExperienceBoxScript add to its hp.
		if (!isEnemy) {
			hp_max += PlayerControl.pControl.health;
		}
		// A second form keeps the hp that the form before it handed on.
		if (!isSecondForm) {
			hp = hp_max;
		}
	}

	void Update () {
		if (!isEnemy && hp > 0) {
			hp = Mathf.Min(hp + PlayerControl.pControl.regeneration * Time.deltaTime, hp_max);
		}
		UpdateHealthBar();
	}

	public void ApplyDamage (float damage) {
		bool alive = hp > 0;
		hp -= damage;
		if (alive && hp <= 0) {
			if (isEnemy) {
				// The enemy's own script plays its death; the kill pays here.
				EnemyScript enemy = GetComponent<EnemyScript>();
				if (enemy != null) { PlayerControl.pControl.experience += enemy.exp; }
				if (hasStar) { GameControl.gControl.currentStars++; }
				PlayerControl.pControl.enemyKilled++;
				Experience.eControl.UpdateExp();
			} else {
				// PlayerScript.OnDestroy ends the run.
				PlayerControl.pControl.deathNumber++;
				Destroy(gameObject);
			}
		}
	}

	public void ApplyEnemyDamage (float damage) {
		ApplyDamage(damage);
	}

	public void UpdateHealthBar () {
		if (healthBar != null) {
			healthBar.localScale = new Vector3(Mathf.Clamp(hp/hp_max, 0, 1), 1, 1);
		}
	}

	void OnTriggerEnter2D (Collider2D collider) {
		// A shot never hurts its own side.
		ShotScript shot = collider.gameObject.GetComponent<ShotScript>();
		if (shot != null && shot.isEnemyShot != isEnemy) {
			if (isEnemy) { PlayerControl.pControl.hitNumber++; }
			ApplyDamage(shot.damage);
			Destroy(shot.gameObject);
		}
	}
}
