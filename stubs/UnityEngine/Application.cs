// Stand-in for the Unity engine: Application (level loads, quitting, the save folder), Time,
// Debug and WWW.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		internal static bool quitCalled;

		public static string persistentDataPath { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate { get; set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { World.pendingLevel = name; }

		public static void Quit() { quitCalled = true; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; }
		internal static int frameCount;
	}

	public static class Debug
	{
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	// Fetches the address with HttpClient; `yield return www` waits until it is done.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;

		public WWW(string url) { request = client.GetStringAsync(url); }

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.Status == TaskStatus.RanToCompletion ? request.Result : ""; } }
		public string error { get { return request.IsFaulted ? request.Exception.GetBaseException().Message : request.IsCanceled ? "cancelled" : null; } }
	}
}
