// Part of the plain UnityEngine stand-in: stands in for UnityEngine.GameObject (Unity 3 active flags, components,
// SendMessage, Find).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> ComponentList = new List<Component>();
		[NonSerialized] internal bool _active = true;
		[NonSerialized] internal bool _isAsset;
		[NonSerialized] internal bool _keepOnLoad;
		Transform _transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			base.name = name;
			_transform = (Transform)Attach(typeof(Transform));
			Engine.Register(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any integer is stored as the layer here, while Unity accepts only layers 0 to 31 and
		/// logs an error for any other value.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
		/// defined in its tag manager.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		// Unity 3: each object's own flag; children keep theirs
		public bool active
		{
			get { return _active; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (_active == value)
				return;
			_active = value;
			if (value)
				Engine.Activated(this);
			else
				Engine.Deactivated(this);
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach (Transform child in _transform.Children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}

		// in the scene, active and not destroyed
		internal bool Live { get { return _active && !_destroyed && !_isAsset; } }

		internal Component Attach(Type type)
		{
			Component c = Component.Create(type, this);
			ComponentList.Add(c);
			Engine.Added(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)Attach(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type type = FindType(className);
			if (type == null)
				throw new ArgumentException("AddComponent: no class named " + className);
			return Attach(type);
		}

		static Type FindType(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className) ?? assembly.GetType("UnityEngine." + className);
				if (type != null && typeof(Component).IsAssignableFrom(type))
					return type;
			}
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in ComponentList)
				if (type.IsInstanceOfType(c) && c.IsAlive)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in ComponentList)
				if (c is T t && c.IsAlive)
					found.Add(t);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			foreach (T t in GetComponentsInChildren<T>(false))
				return t;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (includeInactive || go._active)
				found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go._transform.Children)
				Collect(child.gameObject, includeInactive, found);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string methodName) { Deliver(methodName, false, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Deliver(methodName, true, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Deliver(methodName, false, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Deliver(methodName, true, value, options); }

		// calls the method of that name on every MonoBehaviour of the object (private too); an IEnumerator is started
		// as a coroutine; inactive objects receive nothing
		internal void Deliver(string methodName, bool hasValue, object value, SendMessageOptions options)
		{
			Deliver(methodName, options, p => hasValue ? value : (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null), hasValue ? 1 : 0);
		}

		internal void Deliver(string methodName, SendMessageOptions options, Func<ParameterInfo, object> argument, int preferredCount)
		{
			if (!Live)
				return;
			int received = 0;
			foreach (Component c in ComponentList.ToArray())
			{
				var behaviour = c as MonoBehaviour;
				if (behaviour == null || !behaviour.IsAlive)
					continue;
				MethodInfo method = Methods.Find(c.GetType(), methodName, preferredCount);
				if (method == null)
					continue;
				received++;
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = parameters.Length == 1 ? new[] { argument(parameters[0]) } : null;
				object result = Engine.Call(behaviour, method, args);
				if (result is System.Collections.IEnumerator routine)
					behaviour.StartCoroutine(routine, methodName);
			}
			if (received == 0 && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// "name" or "/root/child/grandchild", active objects only
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.Live || go.name != parts[parts.Length - 1])
					continue;
				Transform t = go.transform;
				bool matches = true;
				for (int i = parts.Length - 2; i >= 0 && matches; i--)
				{
					t = t.parent;
					matches = t != null && t.gameObject.Live && t.name == parts[i];
				}
				if (matches && (!name.StartsWith("/") || t.parent == null))
					return go;
			}
			return null;
		}
	}

	// methods found by name on a script class and its bases, any visibility
	static class Methods
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> _cache = new Dictionary<(Type, string, int), MethodInfo>();

		// preferredCount: a method with that many parameters wins over one with the other count (0 or 1)
		internal static MethodInfo Find(Type type, string name, int preferredCount)
		{
			var key = (type, name, preferredCount);
			if (_cache.TryGetValue(key, out MethodInfo found))
				return found;
			MethodInfo fallback = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					int count = m.GetParameters().Length;
					if (count == preferredCount)
					{
						found = m;
						break;
					}
					if (count <= 1 && fallback == null)
						fallback = m;
				}
			}
			found = found ?? fallback;
			_cache[key] = found;
			return found;
		}
	}
}
