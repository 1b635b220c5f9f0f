/*
 * Checks the combat scripts through the host: a weapon's aim, fire rate and shot lifetime, which
 * side shots hurt and what the player's counters record, kill rewards, enemies that wake in view,
 * hold or open fire by their ray and fall when killed, hazards, damage passed up from parts,
 * diving, speed by health band, and regeneration. Each test builds its scene with the Scene
 * helpers, steps time with Host.Frame or Host.Run and asserts numbers traced below; an enemy's 50
 * hp and the player's 20 recur throughout.
 */
using UnityEngine;
using Xunit;

public class CombatTests
{
	[Fact]
	public void AttackSendsAShotAlongTheWeaponsRightOncePerRateAndDestroysItAfterDeadTime()
	{
		Scene.New();
		Scene.Player(7, 0);
		WeaponScript weapon = Scene.Weapon(new GameObject("holder"));
		weapon.transform.position = new Vector3(2, 3, 0);
		// A 180° turn about z points the weapon's right along -x, so the shot is expected to fly
		// with direction.x -1.
		weapon.transform.Rotate(new Vector3(0, 0, 180));
		Host.Frame();
		// Attack(true) is expected to fire an enemy shot from the weapon's position at once.
		weapon.Attack(true);
		GameObject shot = GameObject.Find("shot(Clone)");
		// Renaming the first shot lets each later Find for shot(Clone) see only new shots, while
		// the variable keeps this one.
		shot.name = "first";
		Assert.Equal(new Vector3(2, 3, 0), shot.transform.position);
		Assert.True(shot.GetComponent<ShotScript>().isEnemyShot);
		Assert.Equal(-1, shot.GetComponent<MoveScript>().direction.x, 3);
		// 0.2 seconds later the rate still blocks a second shot; 0.1 seconds after that one is
		// allowed again.
		Host.Run(0.2f);
		weapon.Attack(true);
		Assert.Null(GameObject.Find("shot(Clone)"));
		Host.Run(0.1f);
		// With frogs set, the shot is expected at (7, 3): the player's x with the weapon's y.
		weapon.frogs = true;
		weapon.Attack(false);
		Assert.Equal(new Vector3(7, 3, 0), GameObject.Find("shot(Clone)").transform.position);
		// After this run the first shot is 19.9 seconds old and still alive, and by 20.1 it is
		// gone, so its lifetime ends in between.
		Host.Run(19.6f);
		Assert.True(shot);
		Host.Run(0.2f);
		Assert.False(shot);
	}

	[Fact]
	public void ShotsHurtTheOtherSideOnlyAndThePlayersShotsAndHitsAreCounted()
	{
		Scene.New();
		GameObject player = Scene.Player(-5, 0);
		Scene.Weapon(player);
		GameObject enemy = Scene.Enemy(0);
		WeaponScript gun = Scene.Weapon(enemy);
		// The enemy's gun is turned toward the player on its left and set to one shot per second,
		// so within 0.8 seconds each side is expected to fire once.
		gun.transform.Rotate(new Vector3(0, 0, 180));
		gun.shootingRate = 1;
		Host.Frame();
		// With attack set to 3, the enemy is expected to drop from 50 to 43 and the player from 20
		// to 14, every shot gone by then and none hurting its own side.
		PlayerControl.pControl.attack = 3;
		Host.Button("Fire1", true);
		Host.Run(0.8f);
		Assert.Equal(43, enemy.GetComponent<HealthScript>().hp);
		Assert.Equal(14, player.GetComponent<HealthScript>().hp);
		Assert.Null(GameObject.Find("shot(Clone)"));
		// The player's counters record its one shot fired and its one hit.
		Assert.Equal(new[] { 1f, 1f }, new[] { PlayerControl.pControl.shotNumber, PlayerControl.pControl.hitNumber });
	}

	[Fact]
	public void AKillPaysExperienceAndAStarOnceAndThePlayersDeathDestroysIt()
	{
		Scene.New();
		GameObject player = Scene.Player();
		HealthScript enemy = Scene.Enemy(5).GetComponent<HealthScript>();
		enemy.hp_max = 1500;
		enemy.hasStar = true;
		Host.Frame();
		// 1499 of 1500 leaves 1; the first 10 kills, and the second must not pay again, so
		// experience 360, one kill and one star are each paid once.
		enemy.ApplyDamage(1499);
		enemy.ApplyDamage(10);
		enemy.ApplyDamage(10);
		Assert.Equal(360, PlayerControl.pControl.experience, 2);
		Assert.Equal(1, PlayerControl.pControl.enemyKilled);
		Assert.Equal(1, GameControl.gControl.currentStars);
		// The player's 20 hp go in one hit, and the object is expected destroyed by the end of the
		// next frame.
		player.GetComponent<HealthScript>().ApplyDamage(20);
		Host.Frame();
		Assert.False(player);
	}

	// An enemy at (x, 0) moving right at 5 per second, that fires while its ray meets layer 8.
	static GameObject Walker(float x)
	{
		GameObject enemy = Scene.Enemy(x);
		enemy.GetComponent<EnemyScript>().alwaysActive = false;
		enemy.GetComponent<EnemyScript>().layer = 1 << 8;
		enemy.AddComponent<MoveScript>().speed = new Vector2(5, 0);
		enemy.GetComponent<MoveScript>().direction = new Vector2(1, 0);
		enemy.AddComponent<Rigidbody2D>().isKinematic = true;
		Scene.Weapon(enemy);
		return enemy;
	}

	[Fact]
	public void AnEnemyWakesInViewFiresAtThePlayerAndFallsWhenKilled()
	{
		Scene.New();
		// Difficulty 2 is set before the walker is built; the assert on its shot prefab expects
		// damage 7 at this level.
		GameControl.gControl.currentDifficult = 2;
		Scene.Player().layer = 8;
		GameObject enemy = Walker(-12);
		WeaponScript weapon = enemy.GetComponentInChildren<WeaponScript>();
		// At 0.5 seconds the walker, moving from -12 at 5 per second, is at -9.5 and still asleep;
		// by 0.6, at -9, it is awake.
		Host.Run(0.5f);
		// This false over an or holds only when collider and weapon are both disabled and
		// CanAttack is still true.
		Assert.False(enemy.GetComponent<Collider2D>().enabled || weapon.enabled || weapon.CanAttack == false);
		Host.Run(0.1f);
		Assert.True(enemy.GetComponent<Collider2D>().enabled && weapon.enabled);
		// Once awake, the walker's weapon is expected to have fired already, so CanAttack reads
		// false.
		Assert.False(weapon.CanAttack);
		Assert.Equal(7, weapon.shotPrefab.GetComponent<ShotScript>().damage);
		// A kill is expected to freeze the walker's x, drop it under gravity to between -3.7 and
		// -3.3 within a second, though the test made its body kinematic, and disable its collider
		// and weapon.
		enemy.GetComponent<HealthScript>().ApplyDamage(50);
		Host.Frame();
		float x = enemy.transform.position.x;
		Host.Run(1);
		Assert.Equal(x, enemy.transform.position.x);
		Assert.InRange(enemy.transform.position.y, -3.7f, -3.3f);
		Assert.False(enemy.GetComponent<Collider2D>().enabled || weapon.enabled);
		// The dead walker is expected to remain about 7 seconds after the kill and be gone half a
		// second later.
		Host.Run(6);
		Assert.True(enemy);
		Host.Run(0.5f);
		Assert.False(enemy);
	}

	[Fact]
	public void AnEnemyHoldsFireWithoutAPlayerOnItsRayAndTakesInNewWeapons()
	{
		Scene.New();
		GameObject player = Scene.Player(-5, 0);
		player.layer = 8;
		GameObject enemy = Walker(-3);
		// With movement off and the player at -5, behind a walker heading right from -3, no player
		// meets its ray, so CanAttack stays true.
		enemy.GetComponent<MoveScript>().enabled = false;
		Host.Run(0.5f);
		Assert.True(enemy.GetComponentInChildren<WeaponScript>().CanAttack);
		// Even with alwaysActive set, a player without the Player tag must not draw fire.
		enemy.GetComponent<EnemyScript>().alwaysActive = true;
		player.tag = "Untagged";
		Host.Run(0.5f);
		Assert.True(enemy.GetComponentInChildren<WeaponScript>().CanAttack);
		player.tag = "Player";
		// A weapon added after the enemy started is expected to stay unused until updateWeapons is
		// called; the old weapon is disabled so that only the new one can fire.
		enemy.GetComponentInChildren<WeaponScript>().enabled = false;
		WeaponScript added = Scene.Weapon(enemy);
		Host.Frame();
		Assert.True(added.CanAttack);
		enemy.GetComponent<EnemyScript>().updateWeapons();
		Host.Frame();
		Assert.False(added.CanAttack);
	}

	[Fact]
	public void HazardsHurtOnlyThePlayerPerSecondAndUpdateItsBar()
	{
		// Runs the same checks once with a cactus and once with a blood saw, each a trigger box
		// with damage 10.
		foreach (bool saw in new[] { false, true })
		{
			Scene.New();
			HealthScript player = Scene.Player().GetComponent<HealthScript>();
			player.healthBar = new GameObject("bar").AddComponent<RectTransform>();
			HealthScript enemy = Scene.Enemy(0).GetComponent<HealthScript>();
			GameObject hazard = new GameObject("hazard");
			hazard.AddComponent<BoxCollider2D>().isTrigger = true;
			BloodSaw bloodSaw = saw ? hazard.AddComponent<BloodSaw>() : null;
			if (saw) { bloodSaw.saw = hazard.AddComponent<SpriteRenderer>(); bloodSaw.bloodSaw = new Sprite(); bloodSaw.damage = 10; }
			else hazard.AddComponent<CactusScript>().damage = 10;
			Host.Run(1);
			// The expected hp, 20 − 1/60 − 59 × 10/60, comes to about 10.15, and the bar's x
			// follows it as hp / 20, about 0.51.
			Assert.Equal(20 - 1 / 60f - 59 * 10 / 60f, player.hp, 3);
			Assert.Equal(player.hp / 20, player.healthBar.localScale.x, 3);
			// The enemy keeps its 50 hp, since hazards hurt only the player.
			Assert.Equal(50, enemy.hp);
			// The saw is also expected to swap its own sprite to bloodSaw.
			if (saw) Assert.Same(bloodSaw.bloodSaw, bloodSaw.saw.sprite);
		}
	}

	[Fact]
	public void ApplyDamagesPassesDamageToTheHealthAbove()
	{
		Scene.New();
		GameObject enemy = Scene.Enemy(0);
		GameObject part = Scene.Child(enemy, "wing");
		part.AddComponent<ApplyDamages>();
		Host.Frame();
		// SendMessage on the child reaches ApplyDamages, and the parent's HealthScript takes the
		// 5, going from 50 to 45.
		part.SendMessage("ApplyDamage", 5f);
		Assert.Equal(45, enemy.GetComponent<HealthScript>().hp);
	}

	[Fact]
	public void DivingSplashesDrainsBreathHurtsAndSurfacingGivesTheSpeedBack()
	{
		Scene.New();
		// The player starts at y 4 above the ocean level of 2, so the first frame passes above
		// water before the move to y 0 dives it.
		GameObject player = Scene.Player(0, 4);
		player.AddComponent<DragonScript>();
		WeaponScript weapon = Scene.Weapon(player);
		GameObject splash = Scene.Prefab<ParticleSystem>("splash");
		splash.GetComponent<ParticleSystem>().startLifetime = 1;
		Scene.Add<SpecialEffectsHelper>("effects", e => e.waterSplashEffect = splash.GetComponent<ParticleSystem>());
		RectTransform bar = new GameObject("breath").AddComponent<RectTransform>();
		Scene.Add<WaterSlowScript>("water", w => { w.oceanLevel = 2; w.underWaterWidth = bar; });
		Host.Frame();
		player.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		// The dive is expected to put a splash at (0, 4.6, 0), cut speed x from 20 to 12 and set
		// the weapon's deadTime to 10.
		Assert.Equal(new Vector3(0, 4.6f, 0), GameObject.Find("splash(Clone)").transform.position);
		Assert.Equal(12, player.GetComponent<PlayerScript>().speed.x);
		Assert.Equal(10, weapon.deadTime);
		// After 10 seconds down the breath bar reads 3/7 and the splash, whose startLifetime is 1,
		// is gone; 10 seconds more cost 1.5 × 2.5 = 3.75 hp, leaving 16.25.
		Host.Run(10);
		Assert.Equal(3 / 7f, bar.localScale.x, 2);
		Assert.Null(GameObject.Find("splash(Clone)"));
		Host.Run(10);
		Assert.Equal(20 - 1.5f * 2.5f, player.GetComponent<HealthScript>().hp, 1);
		// Back at y 4, one second raises the bar to 4/7 and gives the speed of 20 back.
		player.transform.position = new Vector3(0, 4, 0);
		Host.Run(1);
		Assert.Equal(4 / 7f, bar.localScale.x, 2);
		Assert.Equal(20, player.GetComponent<PlayerScript>().speed.x);
	}

	[Fact]
	public void ThePlayersSpeedFollowsItsHealthBandOncePerBand()
	{
		Scene.New();
		GameObject player = Scene.Player();
		DragonScript dragon = player.AddComponent<DragonScript>();
		PlayerScript flight = player.GetComponent<PlayerScript>();
		// Full health gives speed x 20; 9 damage puts the dragon in state shotted with 16, and 6
		// more in killed with 12.
		Host.Frame();
		Assert.Equal(20, flight.speed.x);
		player.GetComponent<HealthScript>().ApplyDamage(9);
		Host.Frame();
		Assert.Equal(DragonScript.State.shotted, dragon.state);
		Assert.Equal(16, flight.speed.x);
		// A speed set by hand must survive the next frame, showing that a band's speed is applied
		// once on entering it, not every frame.
		flight.speed = new Vector2(1, 1);
		Host.Frame();
		Assert.Equal(1, flight.speed.x);
		player.GetComponent<HealthScript>().ApplyDamage(6);
		Host.Frame();
		Assert.Equal(DragonScript.State.killed, dragon.state);
		Assert.Equal(12, flight.speed.x);
	}

	[Fact]
	public void DefenceRaisesTheMaxHpRegenerationRefillsItAndTheBarFollows()
	{
		Scene.New();
		Host.Frame();
		// health 5 and regeneration 2 are set before the player exists; the asserts imply a max hp
		// of 25 and 2 hp back each second.
		PlayerControl.pControl.health = 5;
		PlayerControl.pControl.regeneration = 2;
		HealthScript player = Scene.Player().GetComponent<HealthScript>();
		player.healthBar = new GameObject("bar").AddComponent<RectTransform>();
		Host.Frame();
		// 25 − 15 = 10, and one second of regeneration gives 12, with the bar at 12/25 = 0.48.
		player.ApplyDamage(15);
		Host.Run(1);
		Assert.Equal(12, player.hp, 2);
		Assert.Equal(12 / 25f, player.healthBar.localScale.x, 3);
		// Seven more seconds would give 12 + 14 = 26, so the expected 25 shows the refill stops at
		// the max.
		Host.Run(7);
		Assert.Equal(25, player.hp);
		// 30 damage overshoots the 25 hp, and the bar must read 0, not a negative scale.
		player.ApplyDamage(30);
		Host.Frame();
		Assert.Equal(0, player.healthBar.localScale.x);
	}

	[Fact]
	public void MoveSawMovesBySpeedTimesDirection()
	{
		Scene.New();
		MoveSaw saw = new GameObject("saw").AddComponent<MoveSaw>();
		saw.direction = new Vector2(0.5f, 1);
		// After one second the saw is expected at (5, 10): the direction (0.5, 1) times 10 per
		// second on each axis.
		Host.Run(1);
		Assert.Equal(5, saw.transform.position.x, 3);
		Assert.Equal(10, saw.transform.position.y, 3);
	}
}
