/*
 * Runs an enemy's life cycle. Start caches its components, scales damage, exp and bonus by the
 * current difficulty, and turns off colliders and weapons. Update spawns the enemy the first frame
 * its renderer is visible from the main camera, which turns colliders and weapons back on. After
 * spawning, weapons fire while the raycast or alwaysActive flag holds, and leaving view schedules
 * destruction. When health reaches zero, the death block runs once, guarded by isAlive. It stops
 * movement, colliders and weapons, and lets any Rigidbody2D fall. OnTriggerEnter2D repeats the
 * same check.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	public float exp = 10;
	public LayerMask layer;
	public bool alwaysActive;

	public float damage = 5;
	private bool isAlive = true;
	private float bonus = 5;
	private int level;
	
	private bool hasSpawn;
	private MoveScript moveScript;
	private WeaponScript[] weapons;
	private Collider2D[] colliders;
	private PolygonCollider2D[] pColliders;
	private HealthScript health;

	private GameObject player;
	private float impr;
	private bool isPlayerVisable;
	Vector3 fwd;
	private MoveSaw moveSaw;
	// Use this for initialization
	void Start () {
		weapons = GetComponentsInChildren<WeaponScript>();
		moveScript = GetComponent<MoveScript>();
		moveSaw = GetComponent<MoveSaw>();
		colliders = GetComponents<Collider2D>();
		pColliders = GetComponents<PolygonCollider2D>();
		health = GetComponent<HealthScript>();
		player = GameObject.Find("Player");
		level = GameControl.gControl.currentDifficult;
		// Adds a fifth of the base per difficulty level, so damage 5 at level 2 gives 5 + 10/5 =
		// 7.
		damage += damage * level / 5;
		// With a HealthScript, exp is hp_max / 5 before scaling; for example, hp_max 50 gives 10,
		// then 14 at level 2.
		if (health != null) { exp = health.hp_max/5f;}
		exp += exp * level / 5;
		hasSpawn = false;
		bonus += bonus * level / 5;
		
		// Colliders stay off until Spawn, so the enemy takes no collisions before it is first
		// seen.
		foreach(Collider2D collider in colliders) {
			if (collider != null) { collider.enabled = false; }
		}
		if (moveScript != null) {
		}
	
		foreach(WeaponScript weapon in weapons) {
			weapon.enabled = false;
			// Each weapon must have a shotPrefab carrying a ShotScript, or this line throws.
			weapon.shotPrefab.gameObject.GetComponent<ShotScript>().damage = damage;
		}
	}
	
	// Update is called once per frame
	void Update () {
		fwd = transform.TransformDirection(Vector3.right);
		// Casts 10 units along world right on the layer mask; the hit converts to true only when
		// something is struck.
		isPlayerVisable = Physics2D.Raycast(transform.position, Vector3.right, 10, layer);
		if (alwaysActive) {
			isPlayerVisable = true;
		}
		if (!hasSpawn) {
			// Spawn happens on the first frame IsVisibleFrom reports the main camera sees the
			// renderer.
			if (renderer.IsVisibleFrom(Camera.main)) {
				Spawn();
			}
		} else {
			if (!renderer.IsVisibleFrom(Camera.main)) {
				// Runs every frame while out of view, so destroy timers pile up. The first one
				// ends the object even if it comes back into view.
				Destroy(gameObject, 6f);
			}
			if (isPlayerVisable) {
				foreach(WeaponScript weapon in weapons) {
					// Fires only when the weapon is enabled, reports CanAttack, and an object
					// tagged Player exists.
					if (weapon != null && weapon.enabled && weapon.CanAttack && GameObject.FindGameObjectWithTag("Player") != null) {
						weapon.Attack(true);
					}
				}
			}

		}
		// isAlive turns false here, so the death block runs once even though hp stays at or below
		// zero.
		if (health != null && health.hp <= 0 && isAlive) {
			isAlive = false;
			if (moveScript != null) { moveScript.enabled = false;}
			if (moveSaw != null) { moveSaw.enabled = false;}

			if (gameObject.GetComponent<Rigidbody2D>() != null) {
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.7f;
				foreach(Collider2D collider in colliders) {
					if (collider != null) { collider.enabled = false; }
				}
				foreach(PolygonCollider2D collider in pColliders) {
					if (collider != null) { collider.enabled = false; }
				}
				// Turning kinematic off hands the body to physics, so the 0.7 gravity scale pulls
				// the corpse down.
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
			}
			foreach(WeaponScript weapon in weapons) {
				weapon.enabled = false;
			}
		}
	}
	
	private void Spawn() {
		hasSpawn = true;
		foreach(Collider2D collider in colliders) {
			if (collider != null) { collider.enabled = true; }
		}
		if (moveScript != null) {
		}
		
		foreach(WeaponScript weapon in weapons) {
			weapon.enabled = true;
		}
	}
	/// <summary>
	/// Re-reads the child weapons; new ones do not get the disabling or shot damage Start applied.
	/// </summary>
	public void updateWeapons() {
		weapons = GetComponentsInChildren<WeaponScript>();
	}
	/// <summary>
	/// Any trigger contact re-runs the same one-time death check as Update.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {
		if (health != null && health.hp <= 0 && isAlive) {
			isAlive = false;
			if (moveScript != null) { moveScript.enabled = false;}
			if (moveSaw != null) { moveSaw.enabled = false;}
			
			if (gameObject.GetComponent<Rigidbody2D>() != null) {
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.7f;
				foreach(Collider2D coll in colliders) {
					if (coll != null) { coll.enabled = false; }
				}
				foreach(PolygonCollider2D pColl in pColliders) {
					if (pColl != null) { pColl.enabled = false; }
				}
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
			}
			foreach(WeaponScript weapon in weapons) {
				weapon.enabled = false;
			}
		}
	}
}
