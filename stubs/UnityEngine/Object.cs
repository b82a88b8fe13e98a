// Part of the plain UnityEngine stand-in: stands in for UnityEngine.Object (names, instance ids, Unity's "== null" for
// destroyed objects, Instantiate, Destroy, DontDestroyOnLoad), ScriptableObject and SerializeField.
#pragma warning disable SYSLIB0050 // [NonSerialized] and [Serializable] are what Unity reads
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int _lastId;

		[NonSerialized] int _id = ++_lastId;
		[NonSerialized] internal bool _destroyed;
		string _name = "";

		public string name
		{
			get { return NameOf(); }
			set { Rename(value); }
		}

		internal virtual string NameOf() { return _name; }
		internal virtual void Rename(string value) { _name = value; }

		// a destroyed object, or a component that was never attached, compares equal to null
		internal virtual bool IsAlive { get { return !_destroyed; } }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = ReferenceEquals(x, null) || !x.IsAlive;
			bool yNull = ReferenceEquals(y, null) || !y.IsAlive;
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object o) { return !(o == null); }

		public override bool Equals(object other) { return ReferenceEquals(this, other) || other == null && !IsAlive; }
		public override int GetHashCode() { return _id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go)
				return Cloner.CloneGameObject(go);
			if (original is Component c)
			{
				GameObject copy = Cloner.CloneGameObject(c.gameObject);
				return copy.GetComponents<Component>()[Array.IndexOf(c.gameObject.GetComponents<Component>(), c)];
			}
			// Other objects, such as a ScriptableObject, are copied with MemberwiseClone, so their
			// arrays, lists and class fields stay shared with the original, whereas Unity copies
			// their serialized data into the clone.
			Object o = (Object)original.MemberwiseClone();
			o._id = ++_lastId;
			o.name = original.name + "(Clone)";
			return o;
		}

		// the object goes at the end of the frame
		public static void Destroy(Object obj) { Engine.DestroyLater(obj); }

		public static void DestroyObject(Object obj) { Engine.DestroyLater(obj); }

		// the object's root survives level loads
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject._keepOnLoad = true;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T instance = (T)Activator.CreateInstance(typeof(T), true);
			instance.name = "";
			return instance;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	// Instantiate: copies a hierarchy with its components' serialized values; references into the copied
	// hierarchy are pointed at the copies
	static class Cloner
	{
		internal static GameObject CloneGameObject(GameObject original)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = null;
			Engine.DeferAwake(() =>
			{
				copy = CopyTree(original, null, map, pairs);
				copy.name = original.name + "(Clone)";
				copy.transform.position = original.transform.position;
				copy.transform.rotation = original.transform.rotation;
				foreach (var pair in pairs)
					CopyFields(pair.Key, pair.Value, map);
			});
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var copy = new GameObject(original.name);
			map[original] = copy;
			copy._active = original._active;
			copy.layer = original.layer;
			copy.tag = original.tag;
			Transform from = original.transform, to = copy.transform;
			map[from] = to;
			if (parent != null)
				to.AttachTo(parent);
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component c in original.ComponentList)
			{
				if (c is Transform)
					continue;
				Component made = copy.Attach(c.GetType());
				map[c] = made;
				pairs.Add(new KeyValuePair<Component, Component>(c, made));
			}
			foreach (Transform child in from.Children)
				CopyTree(child.gameObject, to, map, pairs);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly)
						continue;
					if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
						continue;
					object value = f.GetValue(from);
					if (engineType || Serialized(f.FieldType))
						f.SetValue(to, CopyValue(value, map));
				}
			}
			if (to is Component c)
				c.Copied();
		}

		// what Unity serializes: values, strings, engine objects, arrays and lists of them, [Serializable] classes
		static bool Serialized(Type t)
		{
			if (t.IsArray)
				return Serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serialized(t.GetGenericArguments()[0]);
			// Any value type counts as serialized here, even a struct without [Serializable], and
			// arrays and lists nest to any depth, while Unity skips unmarked custom structs and
			// does not serialize nested arrays or lists.
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (Marked(t) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t));
		}

		static bool Marked(Type t) { return (t.Attributes & TypeAttributes.Serializable) != 0; }

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			if (Marked(value.GetType()) && value.GetType().Assembly != typeof(Object).Assembly)
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}
}
