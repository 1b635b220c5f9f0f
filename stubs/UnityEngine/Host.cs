// Stand-in for the Unity engine: the host, the part of Unity that runs a game. It resets the
// scene, keeps prefabs out of it, runs frames, presses input and sets the save folder.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Host
	{
		public static bool QuitCalled { get { return Application.quitCalled; } }

		// An empty scene at time 0, with no input held.
		public static void Reset()
		{
			World.Clear();
			Physics2D.Clear();
			Input.Clear();
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Application.loadedLevelName = "";
			Application.quitCalled = false;
		}

		public static void SaveFolder(string path)
		{
			Directory.CreateDirectory(path);
			Application.persistentDataPath = path;
		}

		// Takes the object and its children out of the scene: its scripts never run.
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			go.transform.parent = null;
			return go;
		}

		public static void Frame(float step = 1 / 60f) { World.Frame(step); }

		// Frames of the given step until that many seconds of real time have passed.
		public static void Run(float seconds, float step = 1 / 60f)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--) World.Frame(step);
		}

		public static void Key(KeyCode key, bool held)
		{
			if (held) Input.keys.Add(key);
			else Input.keys.Remove(key);
		}

		public static void Axis(string name, float value) { Input.axes[name] = value; }

		// A button pressed now goes down on the next frame.
		public static void Button(string name, bool held)
		{
			if (!held) Input.buttons.Remove(name);
			else if (!Input.buttons.ContainsKey(name)) Input.buttons[name] = Time.frameCount + 1;
		}

		// Touches at these screen points, in pixels from the bottom left; none lifts them.
		public static void Touch(params Vector2[] points)
		{
			Input.touches.Clear();
			foreach (Vector2 p in points) Input.touches.Add(new Touch { point = p });
		}

		// A click at this GUI point, in pixels from the top left, during the next frame.
		public static void Click(float x, float y) { Input.click = new Vector2(x, y); }
	}
}
