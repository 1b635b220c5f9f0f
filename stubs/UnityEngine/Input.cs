// Stand-in for the Unity engine: keys, axes, buttons and touches, all as the host sets them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Joystick1Button7 = 357
	}

	public struct Touch
	{
		internal Vector2 point;

		public Vector2 position { get { return point; } }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Dictionary<string, int> buttons = new Dictionary<string, int>();
		internal static List<Touch> touches = new List<Touch>();
		internal static Vector2? click;

		internal static void Clear()
		{
			keys.Clear();
			axes.Clear();
			buttons.Clear();
			touches.Clear();
			click = null;
		}

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		public static float GetAxis(string axisName)
		{
			float value;
			// An axis never set gives 0 here, while Unity throws for an axis not defined in the
			// input settings.
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetButton(string buttonName) { return buttons.ContainsKey(buttonName); }

		// True only on the frame the button went down.
		public static bool GetButtonDown(string buttonName)
		{
			int frame;
			return buttons.TryGetValue(buttonName, out frame) && frame == Time.frameCount;
		}

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
