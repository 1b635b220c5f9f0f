// Stand-in for the Unity engine: GameObject, with its components, activity, tags, lookups by
// name and tag, and SendMessage.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;
		internal bool isPrefab;

		/// <summary>
		/// Any string is taken as a tag here; Unity throws when a tag not defined in the project is
		/// set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool withTransform)
		{
			this.name = name;
			World.objects.Add(this);
			if (withTransform) Attach(new Transform());
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		// A prefab, and everything under it, is out of the scene: never active, never found.
		internal bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parentTransform;
				return activeSelfValue && (parent == null ? !isPrefab : parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			activeSelfValue = value;
			if (activeInHierarchy) World.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			if (component is Transform)
			{
				// A RectTransform takes the place of the plain Transform, as in Unity.
				Transform old = transform;
				Transform t = (Transform)(Component)component;
				t.gameObject = this;
				t.CopyFrom(old);
				components[0] = t;
				return component;
			}
			Attach(component);
			if (activeInHierarchy) World.Awake(component as MonoBehaviour);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		// The object itself, then its active children, depth first.
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children)
			{
				if (child.gameObject.activeSelfValue) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parentTransform)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		// Calls the method of that name, public or private, on every script of the object.
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
			{
				received |= World.Call(script, methodName, value) != World.NoMethod;
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public static GameObject Find(string name)
		{
			// Names are matched whole here, while Unity also reads a name containing '/' as a path
			// down the hierarchy.
			return World.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that no object has gives null here, while Unity throws for a tag not defined
			// in the project.
			return World.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}
}
