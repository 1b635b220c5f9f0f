// Stand-in for the Unity engine: the UI text label and font (UnityEngine.UI), and the event
// system's handler types (UnityEngine.EventSystems).
namespace UnityEngine
{
	public class Font : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Font font;
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public interface IEventSystemHandler
	{
	}
}
