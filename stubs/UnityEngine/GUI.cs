// Stand-in for the Unity engine: immediate-mode GUI buttons, true on the frame the host clicks
// inside them (GUI coordinates: from the top left, in pixels).
namespace UnityEngine
{
	public class GUIContent
	{
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return Input.click.HasValue && position.Contains(Input.click.Value);
		}
	}

	// Buttons are stacked top down from the top left corner, each 150 by 30.
	public static class GUILayout
	{
		static float top;

		public static void BeginVertical(string style) { top = 0; }

		public static bool Button(GUIContent content)
		{
			Rect position = new Rect(0, top, 150, 30);
			top += 30;
			return GUI.Button(position, content.text);
		}

		public static void EndVertical() { }
	}
}
