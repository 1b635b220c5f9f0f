// Stand-in for the Unity engine: the scene that the host runs: its objects, the scripts' messages,
// coroutines, one frame's order, destruction and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the scene the host steps; Frame drives one frame and sends messages to running scripts
	/// by reflection. Unlike Unity, Frame sends no FixedUpdate or LateUpdate; a coroutine resumes
	/// on the next frame after anything it yields except an unfinished WWW, where Unity honours
	/// waits such as WaitForSeconds; and a coroutine ends only when its script is destroyed, while
	/// Unity also ends it when the object is deactivated.
	/// </summary>
	internal static class World
	{
		internal static readonly object NoMethod = new object();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static string pendingLevel;
		static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		internal static void Clear()
		{
			foreach (GameObject go in objects) Mark(go);
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			pendingLevel = null;
		}

		// A message is looked up on the most derived class that declares it, private ones
		// included.
		static MethodInfo[] Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != typeof(MonoBehaviour) && found.Length == 0; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).ToArray();
			}
			methods[key] = found;
			return found;
		}

		internal static object Call(MonoBehaviour script, string name, object arg)
		{
			MethodInfo[] found = Find(script.GetType(), name);
			if (found.Length == 0) return NoMethod;
			int count = arg == null ? 0 : 1;
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == count) ?? found[0];
			try
			{
				return method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		// A coroutine's step that throws is logged, as a message is, and the coroutine ends.
		static bool Step(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
		}

		internal static void Awake(MonoBehaviour script)
		{
			if (script == null || script.awoken) return;
			script.awoken = true;
			Call(script, "Awake", null);
		}

		internal static void AwakeTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Awake(c as MonoBehaviour);
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelfValue) AwakeTree(child.gameObject);
			}
		}

		static bool Runs(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void SendToScripts(GameObject go, string name, object arg)
		{
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) Call(script, name, arg);
		}

		// Pending Starts, trigger messages, Update, coroutines, OnGUI, falling bodies, then what
		// is due to be destroyed, then a pending level load.
		internal static void Frame(float step)
		{
			Time.frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started || !Runs(script)) continue;
				script.started = true;
				IEnumerator routine = Call(script, "Start", null) as IEnumerator;
				if (routine != null && Step(routine)) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(script, routine));
			}
			Physics2D.SendTriggers();
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && Runs(script)) Call(script, "Update", null);
			}
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in coroutines.ToArray())
			{
				WWW www = c.Value.Current as WWW;
				if (www != null && !www.isDone) continue;
				if (c.Key.destroyed || !Step(c.Value)) coroutines.Remove(c);
			}
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && Runs(script)) Call(script, "OnGUI", null);
			}
			Input.click = null;
			Physics2D.Fall(Time.deltaTime);
			foreach (KeyValuePair<Object, float> due in destroyQueue.Where(d => d.Value <= Time.time + 1e-4f).ToList())
			{
				destroyQueue.Remove(due);
				DestroyNow(due.Key);
			}
			if (pendingLevel != null) LoadLevel();
		}

		static void DestroyNow(Object target)
		{
			if (target.destroyed) return;
			GameObject go = target as GameObject;
			if (go != null)
			{
				SendToTree(go, "OnDestroy");
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				MarkTree(go);
				return;
			}
			Component component = (Component)target;
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null && script.awoken) Call(script, "OnDestroy", null);
			component.destroyed = true;
			component.gameObject.components.Remove(component);
		}

		static void SendToTree(GameObject go, string name)
		{
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
			{
				if (script.awoken) Call(script, name, null);
			}
			foreach (Transform child in go.transform.children.ToArray()) SendToTree(child.gameObject, name);
		}

		static void MarkTree(GameObject go)
		{
			foreach (Transform child in go.transform.children) MarkTree(child.gameObject);
			Mark(go);
			objects.Remove(go);
		}

		static void Mark(GameObject go)
		{
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
		}

		// Every object not kept by DontDestroyOnLoad goes.
		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parentTransform == null && !go.keepOnLoad && !go.isPrefab) DestroyNow(go);
			}
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
		}
	}
}
