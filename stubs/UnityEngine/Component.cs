// Part of the plain UnityEngine stand-in: stands in for Component, Behaviour and MonoBehaviour (coroutines, Invoke)
// with Coroutine and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		[ThreadStatic] static GameObject _attaching;

		[NonSerialized] GameObject _gameObject;

		// the constructor of a component made by AddComponent already knows its object
		public Component()
		{
			_gameObject = _attaching;
			_attaching = null;
		}

		internal static Component Create(Type type, GameObject go)
		{
			_attaching = go;
			try
			{
				return (Component)Activator.CreateInstance(type, true);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
			finally
			{
				_attaching = null;
			}
		}

		// a component made with new and never attached compares equal to null
		internal override bool IsAlive { get { return !_destroyed && !ReferenceEquals(_gameObject, null) && !_gameObject._destroyed; } }

		// not destroyed, on an object that is in the scene and active
		internal bool Live { get { return IsAlive && _gameObject.Live; } }

		internal override string NameOf() { return ReferenceEquals(_gameObject, null) ? base.NameOf() : _gameObject.name; }
		internal override void Rename(string value) { if (ReferenceEquals(_gameObject, null)) base.Rename(value); else _gameObject.name = value; }

		// after Instantiate copied the values
		internal virtual void Copied()
		{
		}

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject?.transform; } }

		public Renderer renderer { get { return _gameObject.renderer; } }
		public Rigidbody rigidbody { get { return _gameObject.rigidbody; } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { _gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { _gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		/// <summary>
		/// Setting enabled here only stores the flag, whereas Unity also calls OnEnable or
		/// OnDisable when it changes; this stub never calls them.
		/// </summary>
		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool _awoken;
		[NonSerialized] internal bool _started;
		[NonSerialized] internal bool _destroyedInAwake;

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null, false); }

		public Coroutine StartCoroutine(string methodName, object value) { return StartCoroutine(methodName, value, true); }

		Coroutine StartCoroutine(string methodName, object value, bool hasValue)
		{
			MethodInfo method = Methods.Find(GetType(), methodName, hasValue ? 1 : 0);
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
			return StartCoroutine(Engine.Call(this, method, args) as IEnumerator, methodName);
		}

		internal Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			var coroutine = new Coroutine(this, routine, methodName);
			// On an inactive object the coroutine is only marked finished and nothing is logged,
			// whereas Unity logs an error that the coroutine couldn't be started because the game
			// object is inactive.
			if (routine != null && gameObject != null && gameObject.Live)
				Engine.Coroutines.Start(coroutine);
			else
				coroutine.Finished = true;
			return coroutine;
		}

		// stops the coroutines started by that name
		public void StopCoroutine(string methodName) { Engine.Coroutines.Stop(this, methodName); }

		// calls the method after that many seconds of scaled time
		public void Invoke(string methodName, float time) { Engine.Invokes.Add(new Engine.Invoke { Target = this, Method = methodName, Time = Time.time + time }); }
	}

	// a running coroutine; another coroutine can yield it to wait for its end
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour Owner;
		internal readonly IEnumerator Routine;
		internal readonly string MethodName;
		internal bool Finished;
		internal object Waiting;
		internal int WaitingFrame;
		internal float WaitingUntil;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Owner = owner;
			Routine = routine;
			MethodName = methodName;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds) { Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame
	{
	}

	// Application.LoadLevelAsync, Resources.UnloadUnusedAssets
	public class AsyncOperation
	{
		/// <summary>
		/// isDone is internal here and there is no progress, whereas Unity's AsyncOperation exposes
		/// both publicly.
		/// </summary>
		internal bool isDone { get; set; }
	}
}
