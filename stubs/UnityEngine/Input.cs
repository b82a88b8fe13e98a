// Part of the plain UnityEngine stand-in: stands in for Time, Input (touches, mouse, keys, acceleration), Screen,
// TouchScreenKeyboard, Debug and Gizmos; the host feeds them through Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	// the loop's own clock, not the wall clock
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; internal set; }
		internal static int frameCount;

		internal static void Reset()
		{
			time = deltaTime = fixedTime = realtimeSinceStartup = 0f;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		F7 = 288
	}

	public static class Input
	{
		// per finger, the host's touch events not yet shown; one is shown per frame
		static readonly Dictionary<int, Queue<KeyValuePair<TouchPhase, Vector2>>> _queued = new Dictionary<int, Queue<KeyValuePair<TouchPhase, Vector2>>>();
		static readonly List<Touch> _touches = new List<Touch>();
		static readonly HashSet<KeyCode> _pressed = new HashSet<KeyCode>();
		static HashSet<KeyCode> _down = new HashSet<KeyCode>();
		static HashSet<KeyCode> _up = new HashSet<KeyCode>();
		static Vector3 _mousePosition;

		internal static void Queue(int finger, TouchPhase phase, Vector2 position)
		{
			if (!_queued.TryGetValue(finger, out var queue))
				_queued[finger] = queue = new Queue<KeyValuePair<TouchPhase, Vector2>>();
			queue.Enqueue(new KeyValuePair<TouchPhase, Vector2>(phase, position));
		}

		internal static void PressKey(KeyCode key) { _pressed.Add(key); }

		// the phases of this frame, as Unity makes them
		internal static void NextFrame()
		{
			_touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			var fingers = new HashSet<int>();
			for (int i = 0; i < _touches.Count; i++)
			{
				Touch t = _touches[i];
				fingers.Add(t.fingerId);
				t.phase = TouchPhase.Stationary;
				if (_queued.TryGetValue(t.fingerId, out var queue) && queue.Count > 0)
				{
					var e = queue.Dequeue();
					if (e.Key == TouchPhase.Ended)
						t.phase = TouchPhase.Ended;
					else if (e.Value != t.position)
					{
						t.phase = TouchPhase.Moved;
						t.position = e.Value;
					}
				}
				_touches[i] = t;
			}
			foreach (var pair in _queued)
			{
				if (fingers.Contains(pair.Key) || pair.Value.Count == 0)
					continue;
				var e = pair.Value.Dequeue();
				if (e.Key != TouchPhase.Ended)
					_touches.Add(new Touch { fingerId = pair.Key, position = e.Value, phase = TouchPhase.Began });
			}
			if (Finger0 is Touch finger)
				_mousePosition = finger.position;

			_up = _down;
			_down = new HashSet<KeyCode>(_pressed);
			_pressed.Clear();
		}

		internal static void Reset()
		{
			_queued.Clear();
			_touches.Clear();
			_pressed.Clear();
			_down.Clear();
			_up.Clear();
			_mousePosition = Vector3.zero;
			Engine.Acceleration = Vector3.zero;
		}

		public static Touch[] touches { get { return _touches.ToArray(); } }
		public static int touchCount { get { return _touches.Count; } }
		public static Vector3 acceleration { get { return Engine.Acceleration; } }

		// finger 0 drives the mouse
		static Touch? Finger0
		{
			get
			{
				foreach (Touch t in _touches)
					if (t.fingerId == 0)
						return t;
				return null;
			}
		}

		/// <summary>
		/// Only button 0 ever answers, and only from the touch with fingerId 0. Any other button
		/// number gives false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Finger0?.phase == TouchPhase.Began; }
		public static bool GetMouseButton(int button) { return button == 0 && Finger0 is Touch t && t.phase != TouchPhase.Ended; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Finger0?.phase == TouchPhase.Ended; }
		public static Vector3 mousePosition { get { return _mousePosition; } }

		/// <summary>
		/// A key pressed through the host is down for exactly one frame and up the next, so a press
		/// always lasts one frame here, however long it was held.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return _up.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size stays 800 by 480 unless the host sets it. Unity reports the real display.
		/// </summary>
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	public enum TouchScreenKeyboardType
	{
		Default = 0
	}

	// the host reads Engine.Keyboard and sets text and done
	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard Current;

		public string text { get; set; }
		public bool done { get; set; }

		/// <summary>
		/// keyboardType and autocorrection are ignored and no keyboard is shown.
		/// </summary>
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection)
		{
			Current = new TouchScreenKeyboard { text = text ?? "" };
			return Current;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(LogType.Log, message?.ToString() ?? "Null"); }
		public static void LogError(object message) { Engine.Log(LogType.Error, message?.ToString() ?? "Null"); }
	}

	// nothing is drawn
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
