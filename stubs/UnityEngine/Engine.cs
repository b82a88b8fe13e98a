// Part of the plain UnityEngine stand-in: stands in for Unity's player loop. UnityEngine.Engine is the host's side:
// settings, scene loading, the frame loop, input, and what the screen would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Engine
	{
		public static string PrefsFolder = Environment.GetEnvironmentVariable("MEGARAMP_PREFS") ?? Path.Combine(Directory.GetCurrentDirectory(), "profile");
		public static string ContentFolder = Environment.GetEnvironmentVariable("MEGARAMP_CONTENT") ?? Path.Combine(AppContext.BaseDirectory, "content");
		public static string ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static NetworkReachability Reachability = Environment.GetEnvironmentVariable("MEGARAMP_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		public static float FrameTime = 1f / 30f;

		public static Action<string> SceneBuilder;
		public static event Action<string> LevelLoaded;
		// a new template GameObject for a Resources path, or null; the template stays out of the scene
		public static Func<string, GameObject> PrefabBuilder;

		public static Vector3 Acceleration;
		public static event Action<AudioSource, AudioClip> SoundStarted; // the source and the clip it began
		public static event Action<LogType, string> Logged;
		static readonly List<GameObject> _scene = new List<GameObject>();
		static readonly List<Component> _components = new List<Component>();
		static readonly List<Object> _toDestroy = new List<Object>();
		static readonly List<MonoBehaviour> _toAwake = new List<MonoBehaviour>();
		static readonly List<AsyncOperation> _loadOperations = new List<AsyncOperation>();
		static int _deferring;
		static bool _inFrame;
		static bool _loading;
		static string _pendingLevel;
		static string _asyncLevel;
		static int _asyncFrame;
		internal static readonly Dictionary<string, int> LevelIndices = new Dictionary<string, int>();
		internal static string LevelName = "";
		internal static readonly CoroutineRunner Coroutines = new CoroutineRunner();
		internal static readonly List<Invoke> Invokes = new List<Invoke>();

		internal class Invoke
		{
			internal MonoBehaviour Target;
			internal string Method;
			internal float Time;
		}

		// ---- scenes

		public static void LoadLevel(string name)
		{
			_pendingLevel = name;
			if (!_inFrame && !_loading)
				LoadPending();
		}

		// an asynchronous load takes the rest of this frame and the next, as on the phone
		internal static void LoadLevelAsync(string name, AsyncOperation operation)
		{
			_loadOperations.Add(operation);
			_asyncLevel = name;
		}

		static void LoadPending()
		{
			while (_pendingLevel != null)
			{
				string name = _pendingLevel;
				_pendingLevel = null;
				_loading = true;
				try
				{
					foreach (GameObject go in _scene.ToArray())
						if (go.transform.parent == null && !go._keepOnLoad)
							DestroyNow(go);
					LevelName = name;
					if (!LevelIndices.ContainsKey(name))
						LevelIndices[name] = LevelIndices.Count;
					DeferAwake(() => SceneBuilder?.Invoke(name));
					LevelLoaded?.Invoke(name);
					foreach (AsyncOperation operation in _loadOperations)
						operation.isDone = true;
					_loadOperations.Clear();
				}
				finally
				{
					_loading = false;
				}
			}
		}

		// ---- the loop

		public static void Frame()
		{
			_inFrame = true;
			try
			{
				// Time here is simulated: realtimeSinceStartup and time both advance by FrameTime
				// each frame, never by the wall clock as in Unity, so every frame lasts exactly
				// FrameTime.
				Time.realtimeSinceStartup += FrameTime;
				Time.deltaTime = FrameTime * Time.timeScale;
				Time.time += Time.deltaTime;
				Time.frameCount++;
				Input.NextFrame();

				foreach (MonoBehaviour b in Components<MonoBehaviour>())
					if (Runs(b) && !b._started)
						StartBehaviour(b);

				float deltaTime = Time.deltaTime;
				while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1E-05f && Time.fixedDeltaTime > 0f)
				{
					Time.fixedTime += Time.fixedDeltaTime;
					Time.deltaTime = Time.fixedDeltaTime;
					Send("FixedUpdate");
					foreach (Rigidbody body in Components<Rigidbody>())
						if (body.Live)
							body.Step(Time.fixedDeltaTime);
				}
				Time.deltaTime = deltaTime;

				Send("Update");

				foreach (Invoke invoke in Invokes.ToArray())
					if (Time.time + 1E-05f >= invoke.Time)
					{
						Invokes.Remove(invoke);
						if (invoke.Target.IsAlive)
						{
							MethodInfo method = Methods.Find(invoke.Target.GetType(), invoke.Method, 0);
							if (method != null)
								Call(invoke.Target, method, null);
							else
								Debug.LogError("Trying to Invoke method: " + invoke.Target.GetType().Name + "." + invoke.Method + " couldn't be called.");
						}
					}

				Coroutines.Resume(false);

				foreach (Component c in _components.ToArray())
				{
					if (!c.Live)
						continue;
					if (c is Animation animation && animation.enabled)
						animation.Advance(Time.deltaTime);
					else if (c is AudioSource source)
						source.Advance(FrameTime);
				}

				Send("LateUpdate");

				foreach (Camera camera in Components<Camera>())
					if (camera.Live && camera.enabled)
						foreach (Component other in camera.gameObject.ComponentList.ToArray())
							if (other is MonoBehaviour b && Runs(b) && b._started)
								Call(b, "OnPostRender");

				Coroutines.Resume(true);

				foreach (Object o in _toDestroy.ToArray())
					DestroyNow(o);
				_toDestroy.Clear();
			}
			finally
			{
				_inFrame = false;
			}
			if (_asyncLevel != null && _asyncFrame++ > 0)
			{
				_pendingLevel = _asyncLevel;
				_asyncLevel = null;
				_asyncFrame = 0;
			}
			LoadPending();
		}

		public static void Reset()
		{
			foreach (GameObject go in _scene.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			_scene.Clear();
			_components.Clear();
			_toDestroy.Clear();
			_toAwake.Clear();
			_loadOperations.Clear();
			Coroutines.Clear();
			Invokes.Clear();
			_pendingLevel = null;
			_asyncLevel = null;
			_asyncFrame = 0;
			LevelName = "";
			Time.Reset();
			Input.Reset();
			Random.Reset();
			PlayerPrefs.Reload();
			Resources.Clear();
			TouchScreenKeyboard.Current = null;
		}

		// the scene's components of a kind, as they were when the walk began
		static IEnumerable<T> Components<T>() where T : Component
		{
			foreach (Component c in _components.ToArray())
				if (c is T t)
					yield return t;
		}

		static bool Runs(MonoBehaviour b) { return b.Live && b.enabled && b._awoken && !b._destroyedInAwake; }

		static void StartBehaviour(MonoBehaviour b)
		{
			b._started = true;
			Call(b, "Start");
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
			{
				if (!Runs(b))
					continue;
				if (!b._started)
					StartBehaviour(b);
				if (Runs(b))
					Call(b, message);
			}
		}

		// a script's message method by name (any visibility); an IEnumerator result runs as a coroutine
		static void Call(MonoBehaviour b, string message)
		{
			MethodInfo method = Methods.Find(b.GetType(), message, 0);
			if (method != null && method.GetParameters().Length == 0)
			{
				object result = Call(b, method, null);
				if (result is IEnumerator routine)
					b.StartCoroutine(routine, message);
			}
		}

		// script code runs as in Unity: an exception is logged and the loop goes on
		internal static object Call(object target, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
			catch (ArgumentException e)
			{
				Log(LogType.Error, "Failed to call function " + method.Name + " of class " + method.DeclaringType.Name + ": " + e.Message);
				return null;
			}
		}

		internal static void Report(Exception e) { Log(LogType.Exception, e.ToString()); }

		internal static void Log(LogType type, string message)
		{
			// With no Logged handler only errors and exceptions are written, to standard error,
			// and plain logs, warnings and asserts are dropped, whereas Unity writes every message
			// to its console and log.
			if (Logged != null)
				Logged(type, message);
			else if (type == LogType.Error || type == LogType.Exception)
				Console.Error.WriteLine(message);
		}

		// ---- objects

		internal static void Register(GameObject go) { _scene.Add(go); }

		internal static IEnumerable<GameObject> SceneObjects() { return _scene.ToArray(); }

		public static IEnumerable<GameObject> AllObjects { get { return SceneObjects(); } }

		internal static void Added(Component c)
		{
			GameObject go = c.gameObject;
			if (go._isAsset)
				return;
			_components.Add(c);
			if (c is MonoBehaviour b && go._active)
				Awake(b);
		}

		// Awake waits while a scene or a copy is being put together
		internal static void DeferAwake(Action build)
		{
			_deferring++;
			try
			{
				build();
			}
			finally
			{
				_deferring--;
			}
			if (_deferring > 0)
				return;
			while (_toAwake.Count > 0)
			{
				MonoBehaviour b = _toAwake[0];
				_toAwake.RemoveAt(0);
				if (b.Live)
					Awake(b);
			}
		}

		static void Awake(MonoBehaviour b)
		{
			if (b._awoken)
				return;
			if (_deferring > 0)
			{
				_toAwake.Add(b);
				return;
			}
			b._awoken = true;
			Call(b, "Awake");
			// as in Unity, a behaviour whose object was destroyed in its Awake gets no Start and no Update
			b._destroyedInAwake = _toDestroy.Contains(b);
			for (Transform t = b.transform; !b._destroyedInAwake && t != null; t = t.parent)
				b._destroyedInAwake = _toDestroy.Contains(t.gameObject);
		}

		/// <summary>
		/// Activation here only runs an Awake that is still due, whereas Unity also calls OnEnable
		/// on the object's scripts.
		/// </summary>
		internal static void Activated(GameObject go)
		{
			if (go._isAsset)
				return;
			foreach (Component c in go.ComponentList.ToArray())
				if (c is MonoBehaviour b && go._active)
					Awake(b);
		}

		/// <summary>
		/// Deactivation here only stops the object's coroutines, whereas Unity also calls OnDisable
		/// on its scripts.
		/// </summary>
		internal static void Deactivated(GameObject go)
		{
			foreach (Component c in go.ComponentList)
				if (c is MonoBehaviour b)
					Coroutines.Stop(b, null);
		}

		internal static void DestroyLater(Object o)
		{
			if (!ReferenceEquals(o, null) && !_toDestroy.Contains(o))
				_toDestroy.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (o._destroyed)
				return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.Children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.ComponentList.ToArray())
					DestroyNow(c);
				go.transform.AttachTo(null);
				_scene.Remove(go);
			}
			else if (o is Component c)
			{
				c.gameObject.ComponentList.Remove(c);
				_components.Remove(c);
				if (c is MonoBehaviour b)
				{
					if (b._awoken)
						Call(b, "OnDestroy");
					Coroutines.Stop(b, null);
				}
			}
			o._destroyed = true;
		}

		// a template from PrefabBuilder: taken out of the scene before the Awake held back while it was built, which an
		// asset never gets; its copies come in active
		internal static GameObject BuildPrefab(string path)
		{
			GameObject template = null;
			DeferAwake(() =>
			{
				template = PrefabBuilder?.Invoke(path);
				if (template != null)
				{
					MakeAsset(template);
					template._active = true;
				}
			});
			return template;
		}

		static void MakeAsset(GameObject go)
		{
			go._isAsset = true;
			_scene.Remove(go);
			foreach (Component c in go.ComponentList)
				_components.Remove(c);
			foreach (Transform child in go.transform.Children)
				MakeAsset(child.gameObject);
		}

		// ---- input and screen

		public static void TouchDown(int finger, Vector2 position) { Input.Queue(finger, TouchPhase.Began, position); }
		public static void TouchMove(int finger, Vector2 position) { Input.Queue(finger, TouchPhase.Moved, position); }
		public static void TouchUp(int finger) { Input.Queue(finger, TouchPhase.Ended, Vector2.zero); }
		public static void PressKey(KeyCode key) { Input.PressKey(key); }

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// the keyboard TouchScreenKeyboard.Open opened, until it is done
		public static TouchScreenKeyboard Keyboard { get { return TouchScreenKeyboard.Current != null && !TouchScreenKeyboard.Current.done ? TouchScreenKeyboard.Current : null; } }

		// where a world point is drawn: the inverse of camera.ScreenPointToRay
		public static Vector2 ScreenPoint(Camera camera, Vector3 world) { return camera.WorldToScreen(world); }

		// ---- what happened

		internal static void Started(AudioSource source, AudioClip clip) { SoundStarted?.Invoke(source, clip); }

		// a physics contact: both sides get OnTriggerEnter(Collider) if either is a trigger, else OnCollisionEnter(Collision)
		public static void Contact(Collider a, Collider b)
		{
			// Unity sends these messages only when at least one side has a Rigidbody; here any two
			// non-null colliders passed in get them.
			if (a == null || b == null)
				return;
			if (a.isTrigger || b.isTrigger)
			{
				a.gameObject.Deliver("OnTriggerEnter", true, b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.Deliver("OnTriggerEnter", true, a, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				a.gameObject.Deliver("OnCollisionEnter", true, new Collision(b), SendMessageOptions.DontRequireReceiver);
				b.gameObject.Deliver("OnCollisionEnter", true, new Collision(a), SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// the running coroutines and what each waits for
	sealed class CoroutineRunner
	{
		readonly List<Coroutine> _running = new List<Coroutine>();

		internal void Start(Coroutine coroutine)
		{
			_running.Add(coroutine);
			Step(coroutine);
		}

		void Step(Coroutine coroutine)
		{
			bool more;
			try
			{
				more = coroutine.Routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Report(e);
				more = false;
			}
			if (!more || coroutine.Finished)
			{
				End(coroutine);
				return;
			}
			coroutine.Waiting = coroutine.Routine.Current;
			coroutine.WaitingFrame = Time.frameCount;
			if (coroutine.Waiting is WaitForSeconds wait)
				coroutine.WaitingUntil = Time.time + wait.Seconds;
		}

		void End(Coroutine coroutine)
		{
			coroutine.Finished = true;
			_running.Remove(coroutine);
		}

		// after Update (endOfFrame false) and at the end of the frame (true)
		internal void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in _running.ToArray())
			{
				if (c.Finished)
					continue;
				if (!c.Owner.Live)
				{
					End(c);
					continue;
				}
				if (c.Waiting is WaitForEndOfFrame != endOfFrame)
					continue;
				if (!endOfFrame && !Ready(c))
					continue;
				Step(c);
			}
		}

		static bool Ready(Coroutine c)
		{
			if (Time.frameCount <= c.WaitingFrame)
				return false;
			switch (c.Waiting)
			{
				case WaitForSeconds _:
					return Time.time + 1E-05f >= c.WaitingUntil;
				case WWW www:
					return www.isDone;
				case AsyncOperation operation:
					return operation.isDone;
				case Coroutine other:
					return other.Finished;
				default:
					return true;
			}
		}

		// a behaviour's coroutines started by that name (null: all of them)
		internal void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in _running.ToArray())
				if (ReferenceEquals(c.Owner, owner) && (methodName == null || c.MethodName == methodName))
					End(c);
		}

		internal void Clear()
		{
			foreach (Coroutine c in _running)
				c.Finished = true;
			_running.Clear();
		}
	}
}
