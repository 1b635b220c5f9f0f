// Stand-in for the Unity engine: Animator parameters and Animation clips. Nothing moves; the
// state that the scripts set can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { parameters[name] = value; }

		// A trigger reads back as a bool; no state machine consumes it here.
		public void SetTrigger(string name) { parameters[name] = true; }

		public bool GetBool(string name)
		{
			bool value;
			return parameters.TryGetValue(name, out value) && value;
		}

		// The same number for the same string in every run (FNV-1a).
		public static int StringToHash(string name)
		{
			uint hash = 2166136261;
			foreach (char c in name) hash = (hash ^ c) * 16777619;
			return (int)hash;
		}
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void Stop() { playing = null; }

		public bool isPlaying { get { return playing != null; } }

		public bool IsPlaying(string name) { return playing == name; }
	}
}
