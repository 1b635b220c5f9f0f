/*
 * Fires projectiles at a fixed rate. Update counts a cooldown down each frame, and Attack works
 * only once it reaches zero. Each shot is spawned, scheduled for removal after deadTime and given
 * its side and direction.
 */
using UnityEngine;

public class WeaponScript : MonoBehaviour {
	public Transform shotPrefab;
	public float shootingRate = 0.25f;
	public bool frogs;
	public float deadTime = 20;
	private HealthScript health;
	private EnemyScript enemySc;
	private ShotScript shot;
	private GameObject player;
	private float shootCooldown;

	void Start () {
		shootCooldown = 0;
	}

	void Update () {
		if (shootCooldown > 0){
			shootCooldown -= Time.deltaTime;
		}
	}

	public void Attack(bool isEnemy){
		if (CanAttack){
			shootCooldown = shootingRate;

			float pos = 0;
			// With frogs set, the shot spawns at the player's x instead of this weapon's, keeping
			// this weapon's height.
			if(frogs){
				player = GameObject.Find("Player");
				pos = player.transform.position.x;
			}else{
				pos = transform.position.x;
			}

			var shotTransform = Instantiate(shotPrefab, new Vector3(pos, transform.position.y, shotPrefab.position.z), shotPrefab.rotation) as Transform;
			Destroy(shotTransform.gameObject, deadTime);
			shotTransform.localScale = new Vector3(shotTransform.localScale.x, shotTransform.localScale.y, shotTransform.localScale.z);

			shot = shotTransform.gameObject.GetComponent<ShotScript>();
			if (shot != null){
				shot.isEnemyShot = isEnemy;
			}
			
			MoveScript move = shotTransform.gameObject.GetComponent<MoveScript>();
			if (move != null){
				// Shots travel along this object's right vector, so a flipped shooter fires the
				// other way.
				move.direction = this.transform.right;
			}
		}
	}

	public bool CanAttack{
		get{
			return shootCooldown <= 0f;
		}
	}
}
