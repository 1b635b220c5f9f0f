using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds in code what the tests' scenes would hold.
static class Scene
{
	public static string Folder;

	// The last scene's folder goes when the tests end.
	static Scene() { AppDomain.CurrentDomain.ProcessExit += (sender, e) => RemoveFolder(); }

	static void RemoveFolder() { if (Folder != null) Directory.Delete(Folder, true); }

	// An empty scene with its own save folder, in place of the one before (or the last one, to
	// load what it saved), the persistent GameControl, PlayerControl and Experience, and a main
	// camera at (0, 0, -10) that sees x from -8.9 to 8.9 and y from -5 to 5.
	public static void New(bool sameFolder = false)
	{
		Host.Reset();
		if (!sameFolder)
		{
			RemoveFolder();
			Folder = Path.Combine(Path.GetTempPath(), "scene-" + Guid.NewGuid().ToString("N"));
		}
		Host.SaveFolder(Folder);
		Add<GameControl>("GameControl");
		Add<PlayerControl>("PlayerControl");
		Add<Experience>("Experience");
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
	}

	// A new object with the script, whose fields are set before its Awake, as a scene sets them.
	public static T Add<T>(string name, Action<T> set = null, GameObject parent = null) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.parent = parent.transform;
		T script = go.AddComponent<T>();
		if (set != null) set(script);
		go.SetActive(true);
		return script;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0, 0, 0);
		return go;
	}

	// The player, named and tagged "Player", at (x, y): PlayerScript (or PlayerScriptFree) with
	// speed 10, HealthScript (hp 20, isEnemy false) and a collider.
	public static GameObject Player(float x = 0, float y = 0, bool free = false)
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(x, y, 0);
		if (free)
		{
			player.AddComponent<PlayerScriptFree>().speed = new Vector2(10, 10);
			player.GetComponent<PlayerScriptFree>().pauseBox = Hidden("pause");
		}
		else
		{
			player.AddComponent<PlayerScript>().speed = new Vector2(10, 10);
			player.GetComponent<PlayerScript>().pauseBox = Hidden("pause");
		}
		HealthScript health = player.AddComponent<HealthScript>();
		health.isEnemy = false;
		health.hp_max = 20;
		player.AddComponent<BoxCollider2D>();
		return player;
	}

	// An enemy at (x, y) with hp 50: EnemyScript that always fires, HealthScript, a renderer and a
	// collider.
	public static GameObject Enemy(float x, float y = 0)
	{
		GameObject enemy = new GameObject("Enemy");
		enemy.transform.position = new Vector3(x, y, 0);
		enemy.AddComponent<EnemyScript>().alwaysActive = true;
		enemy.AddComponent<HealthScript>().hp_max = 50;
		enemy.AddComponent<SpriteRenderer>();
		enemy.AddComponent<BoxCollider2D>();
		return enemy;
	}

	// A weapon under the holder whose shot prefab carries ShotScript, MoveScript and a trigger.
	public static WeaponScript Weapon(GameObject holder)
	{
		GameObject shot = Host.Prefab(new GameObject("shot"));
		shot.AddComponent<ShotScript>();
		shot.AddComponent<MoveScript>();
		shot.AddComponent<BoxCollider2D>().isTrigger = true;
		shot.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		WeaponScript weapon = Child(holder, "weapon").AddComponent<WeaponScript>();
		weapon.shotPrefab = shot.transform;
		return weapon;
	}

	public static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	public static GameObject Prefab<T>(string name) where T : Component, new()
	{
		GameObject prefab = Host.Prefab(new GameObject(name));
		prefab.AddComponent<T>();
		return prefab;
	}

	// A switched-off EndChat with a dialogue, a text and both sides, named and tagged as given.
	public static EndChat Chat(string name, string tag = "Untagged")
	{
		GameObject chat = new GameObject(name);
		chat.tag = tag;
		chat.SetActive(false);
		chat.AddComponent<diagText>();
		EndChat end = chat.AddComponent<EndChat>();
		end.enabled = false;
		end.text = new GameObject("text").AddComponent<UnityEngine.UI.Text>();
		end.dracoSide = new GameObject("draco");
		end.otherSide = new GameObject("other");
		chat.SetActive(true);
		return end;
	}

	// The switched-off Active on the object tagged "appler", that would show a hidden object.
	public static Active Appler()
	{
		Active active = Add<Active>("appler", a => a.toActive = Hidden("apple"));
		active.tag = "appler";
		active.enabled = false;
		return active;
	}

	public static HealthScript Health(GameObject go, float hp_max)
	{
		HealthScript health = go.AddComponent<HealthScript>();
		health.hp_max = hp_max;
		return health;
	}
}
