// Plays the engine's part: builds in code what a stage's scene would hold, runs frames with Fire1
// pressed again and again, and prints what happens until the run ends.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	// A new object with the script, whose fields are set before its Awake, as a scene sets them.
	static T Add<T>(string name, Action<T> set = null) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		// Kept inactive while the script is added, because the stub's AddComponent runs Awake only
		// on an object active in the hierarchy; set fills the fields first, and SetActive(true)
		// then awakes the object.
		go.SetActive(false);
		T script = go.AddComponent<T>();
		if (set != null) set(script);
		go.SetActive(true);
		return script;
	}

	static Transform ShotPrefab()
	{
		// Host.Prefab keeps the shot out of the scene, so its own scripts never run and
		// GameObject.Find never returns it; each call builds a separate one.
		GameObject shot = Host.Prefab(new GameObject("shot"));
		shot.AddComponent<ShotScript>();
		shot.AddComponent<MoveScript>();
		// HealthScript takes its damage in OnTriggerEnter2D, from objects that carry a ShotScript.
		shot.AddComponent<BoxCollider2D>().isTrigger = true;
		shot.transform.localScale = new Vector3(0.3f, 0.3f, 1);
		return shot.transform;
	}

	// An enemy at x with a weapon that fires to the left once a second.
	static GameObject Enemy(string name, float x, float hp)
	{
		GameObject enemy = new GameObject(name);
		enemy.transform.position = new Vector3(x, 0, 0);
		enemy.AddComponent<EnemyScript>().alwaysActive = true;
		enemy.AddComponent<HealthScript>().hp_max = hp;
		enemy.AddComponent<MoveScript>().speed = new Vector2(0.2f, 0);
		enemy.AddComponent<SpriteRenderer>();
		enemy.AddComponent<BoxCollider2D>();
		enemy.AddComponent<Rigidbody2D>().isKinematic = true;
		GameObject gun = new GameObject(name + " gun");
		gun.transform.parent = enemy.transform;
		gun.transform.localPosition = new Vector3(-0.6f, 0, 0);
		// As a child, the gun moves with the enemy; turned half round about z, its local x axis
		// points to world -x.
		gun.transform.Rotate(new Vector3(0, 0, 180));
		WeaponScript weapon = gun.AddComponent<WeaponScript>();
		weapon.shotPrefab = ShotPrefab();
		weapon.shootingRate = 1;
		return enemy;
	}

	static void Main()
	{
		// Empties the stub's scene, input and clock, and sets loadedLevelName to "", which the
		// frame loop watches.
		Host.Reset();
		Host.SaveFolder(Path.Combine(AppContext.BaseDirectory, "save"));
		// Clears saves left by earlier runs, so the file list printed at the end holds only this
		// run's.
		foreach (string file in Directory.GetFiles(Application.persistentDataPath)) File.Delete(file);

		// Comes first because ScrollingScript scales its step by GameControl.gControl.stop and
		// HealthScript pays stars through gControl.
		Add<GameControl>("GameControl");
		// Needed before the player, its shots and the enemies: HealthScript.Start adds
		// pControl.health to the player's hp_max, and ShotScript.Start reads pControl.
		Add<PlayerControl>("PlayerControl");
		// A saved player 4 points short of level 2.
		PlayerControl.pControl.experience = 341;
		PlayerControl.pControl.Save();
		// HealthScript.ApplyDamage calls Experience.eControl.UpdateExp on every kill, so this must
		// exist before an enemy can die.
		Add<Experience>("Experience");

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		Add<ScrollingScript>("1 - Backgrounds Elements");

		GameObject player = new GameObject("Player");
		// Named Player, because Spider looks it up with GameObject.Find("Player").
		player.tag = "Player";
		player.transform.position = new Vector3(-6, 0, 0);
		PlayerScript flight = player.AddComponent<PlayerScript>();
		flight.speed = new Vector2(10, 10);
		flight.pauseBox = new GameObject("pause box");
		flight.pauseBox.SetActive(false);
		HealthScript playerHealth = player.AddComponent<HealthScript>();
		playerHealth.isEnemy = false;
		// This is the base; HealthScript.Start adds pControl.health to it and sets hp to the
		// total.
		playerHealth.hp_max = 60;
		player.AddComponent<BoxCollider2D>();
		WeaponScript playerWeapon = player.AddComponent<WeaponScript>();
		playerWeapon.shotPrefab = ShotPrefab();

		HealthScript grunt = Enemy("grunt", 0, 20).GetComponent<HealthScript>();
		HealthScript brute = Enemy("brute", 5, 200).GetComponent<HealthScript>();

		Console.WriteLine("Draco at x -6 (hp 60), a grunt at x 0 (hp 20) and a brute at x 5 (hp 200)");
		// -1 differs from every starting hp, so the first frame prints each one; experience starts
		// at the current 341, so only a later change prints.
		float lastPlayerHp = -1, lastGruntHp = -1, lastBruteHp = -1, lastExperience = PlayerControl.pControl.experience;
		int shots = 0;
		// At most 3600 frames, one minute at Host.Frame's default 1/60 s step; the loop also stops
		// once a level load has taken effect.
		for (int frame = 1; frame <= 60 * 60 && Application.loadedLevelName == ""; frame++)
		{
			// Held for 10 frames and up for 10 (1 to 9 held, 10 to 19 up, 20 to 29 held);
			// Host.Button records only a new press, so each cycle gives one button-down.
			Host.Button("Fire1", frame % 20 < 10);
			// The player is destroyed at 0 hp, and a destroyed Unity object tests false, so each
			// reference is tested before use.
			bool ready = playerWeapon && playerWeapon.CanAttack;
			Host.Frame();
			string t = "t=" + Time.time.ToString("F2") + "s ";
			// Ready before the frame and not after it means the player's weapon fired during this
			// frame.
			if (ready && playerWeapon && !playerWeapon.CanAttack) shots++;
			if (playerHealth && playerHealth.hp != lastPlayerHp)
			{
				lastPlayerHp = playerHealth.hp;
				Console.WriteLine(t + "Draco's hp: " + lastPlayerHp);
			}
			if (grunt && grunt.hp != lastGruntHp)
			{
				lastGruntHp = grunt.hp;
				Console.WriteLine(t + "grunt's hp: " + lastGruntHp + " after " + shots + " shots fired");
			}
			if (brute && brute.hp != lastBruteHp)
			{
				lastBruteHp = brute.hp;
				Console.WriteLine(t + "brute's hp: " + lastBruteHp + " after " + shots + " shots fired");
			}
			// On a kill, ApplyDamage adds the enemy's exp and one to enemyKilled, so a change here
			// marks a kill.
			if (PlayerControl.pControl.experience != lastExperience)
			{
				lastExperience = PlayerControl.pControl.experience;
				Console.WriteLine(t + "a kill: experience " + lastExperience + ", level " + PlayerControl.pControl.level
					+ ", points " + PlayerControl.pControl.availablePoints + ", enemies killed " + PlayerControl.pControl.enemyKilled);
			}
		}
		Console.WriteLine("t=" + Time.time.ToString("F2") + "s the run ended; level loaded: \"" + Application.loadedLevelName
			+ "\"; deaths: " + PlayerControl.pControl.deathNumber + "; saved: " + string.Join(", ", Array.ConvertAll(
			Directory.GetFiles(Application.persistentDataPath), Path.GetFileName)));
	}
}
