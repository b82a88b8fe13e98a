// The start: plays Unity's part for MegaRamp as the phone would. Each scene and prefab is built by the example's
// builders, the boot scene "megaramp_installer" is loaded, and frames run only as the player's actions on standard
// input say (one action a line, see README); what the screen would show is printed. The settings come from the
// environment through UnityEngine.Engine: MEGARAMP_PREFS (the PlayerPrefs folder, default ./profile),
// MEGARAMP_CONTENT (what WWW serves, default the copied example/content), MEGARAMP_OFFLINE=1 (no network); the start
// reads MEGARAMP_SCREEN=WIDTHxHEIGHT (the phone's screen, default 800x480). --verbose also prints the Debug log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string[] screen = (Environment.GetEnvironmentVariable("MEGARAMP_SCREEN") ?? "800x480").Split('x');
		Engine.SetScreen(int.Parse(screen[0]), int.Parse(screen[1]));
		Player.Start(Console.Out, Array.IndexOf(args, "--verbose") >= 0, "megaramp_installer");
		string line;
		while ((line = Console.ReadLine()) != null)
			Player.Do(line);
		return 0;
	}
}

// The player's actions, the frames they run and what the screen shows after each frame:
// "level <name>", "text <object>: <text>" as an active TextMesh shows a new text, "sound <clip>" as a source that is
// not muted starts it, "url <url>", "exception <what> (<where>)", with --verbose "log|warning|error <message>";
// "> " echoes an action, "? " refuses one.
public static class Player
{
	static readonly Dictionary<string, Vector2> Directions = new Dictionary<string, Vector2>
	{
		{ "left", new Vector2(-1f, 0f) }, { "right", new Vector2(1f, 0f) }, { "up", new Vector2(0f, 1f) }, { "down", new Vector2(0f, -1f) }
	};

	static TextWriter _screen = TextWriter.Null;
	static bool _verbose;
	static bool _hooked;
	static bool _holding;
	static readonly Dictionary<TextMesh, string> _texts = new Dictionary<TextMesh, string>();

	// the phone starts the game: the first scene and its first frame
	public static void Start(TextWriter screen, bool verbose, string level)
	{
		_screen = screen;
		_verbose = verbose;
		_texts.Clear();
		_holding = false;
		if (!_hooked)
		{
			_hooked = true;
			Engine.SceneBuilder = Scenes.Build;
			Engine.PrefabBuilder = Prefabs.Build;
			Engine.LevelLoaded += name => Show("level " + name);
			Engine.SoundStarted += (source, clip) => { if (!source.mute) Show("sound " + clip.name); };
			Engine.Logged += Logged;
		}
		Engine.LoadLevel(level);
		Frames(1);
	}

	public static void Do(string line)
	{
		line = line.Trim();
		if (line.Length == 0)
			return;
		_screen.WriteLine("> " + line);
		if (line.StartsWith("#"))
			return;
		string[] words = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		try
		{
			switch (words[0])
			{
				case "tap":
					Engine.TouchDown(0, Where(rest));
					Frames(1);
					Engine.TouchUp(0);
					Frames(1);
					break;
				case "down":
					Engine.TouchDown(0, Where(rest));
					Frames(1);
					break;
				case "move":
					Engine.TouchMove(0, Where(rest));
					Frames(1);
					break;
				case "up":
					Engine.TouchUp(0);
					Frames(1);
					break;
				case "hold":
					// the second finger comes down, or moves while it is down
					if (_holding)
						Engine.TouchMove(1, Where(rest));
					else
						Engine.TouchDown(1, Where(rest));
					_holding = true;
					Frames(1);
					break;
				case "release":
					_holding = false;
					Engine.TouchUp(1);
					Frames(1);
					break;
				case "swipe":
					Swipe(rest);
					break;
				case "key":
					Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
					Frames(1);
					break;
				case "type":
					TouchScreenKeyboard keyboard = Engine.Keyboard;
					if (keyboard == null)
						throw new ArgumentException("no on-screen keyboard is open");
					keyboard.text = rest;
					keyboard.done = true;
					Frames(1);
					break;
				case "wait":
					Frames(Math.Max(1, (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.FrameTime)));
					break;
				case "list":
					List();
					Frames(1);
					break;
				default:
					throw new ArgumentException("no action " + words[0]);
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException)
		{
			_screen.WriteLine("? " + e.Message);
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
			ShowTexts();
		}
	}

	static void Show(string line)
	{
		_screen.WriteLine(line);
	}

	static void Logged(LogType type, string message)
	{
		if (message.StartsWith("OpenURL "))
			Show("url " + message.Substring("OpenURL ".Length));
		else if (type == LogType.Exception)
		{
			// the exception and the script method it came from
			string[] lines = message.Split('\n');
			string where = lines.Length > 1 ? lines[1].Trim() : string.Empty;
			int file = where.IndexOf(" in ");
			Show("exception " + lines[0].Trim() + " (" + (file > 0 ? where.Substring(0, file) : where) + ")");
		}
		else if (_verbose)
			Show(type.ToString().ToLower() + " " + message);
	}

	// the texts that appeared or changed since the last frame
	static void ShowTexts()
	{
		var shown = new HashSet<TextMesh>();
		foreach (GameObject go in Engine.AllObjects)
		{
			if (!go.active)
				continue;
			foreach (TextMesh text in go.GetComponents<TextMesh>())
			{
				shown.Add(text);
				if (_texts.TryGetValue(text, out string was) ? was == text.text : text.text.Length == 0)
					continue;
				_texts[text] = text.text;
				Show("text " + go.name + ": " + text.text.Replace("\n", "\\n"));
			}
		}
		foreach (TextMesh gone in new List<TextMesh>(_texts.Keys))
			if (!shown.Contains(gone))
				_texts.Remove(gone);
	}

	// "x y" on the screen, or where the active object of that name or path ("Popup/PopupYes") is drawn: the point of
	// the first camera (topmost first) whose ray there hits it, else where a camera shows it
	static Vector2 Where(string target)
	{
		string[] words = target.Split(' ');
		if (words.Length == 2 && float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
			return new Vector2(x, y);
		Vector2? seen = null;
		foreach (GameObject go in Named(target))
			foreach (Camera camera in Cameras())
			{
				Vector2 point = Engine.ScreenPoint(camera, go.transform.position);
				if (!Shows(camera, go, point))
					continue;
				if (Hits(camera, point, go))
					return point;
				seen = seen ?? point;
			}
		if (seen == null)
			throw new ArgumentException("nothing named " + target + " is on the screen");
		return seen.Value;
	}

	static IEnumerable<GameObject> Named(string path)
	{
		string[] parts = path.Trim('/').Split('/');
		foreach (GameObject go in Engine.AllObjects)
		{
			Transform t = go.transform;
			int i = parts.Length - 1;
			for (; i >= 0 && t != null && t.name == parts[i]; i--)
				t = t.parent;
			if (go.active && i < 0)
				yield return go;
		}
	}

	static List<Camera> Cameras()
	{
		var cameras = new List<Camera>(Camera.allCameras);
		cameras.Sort((a, b) => b.depth.CompareTo(a.depth));
		return cameras;
	}

	static bool Shows(Camera camera, GameObject go, Vector2 point)
	{
		Vector3 ahead = go.transform.position - camera.transform.position, forward = camera.transform.forward;
		return (camera.orthographic || ahead.x * forward.x + ahead.y * forward.y + ahead.z * forward.z > 0f)
			&& point.x >= 0f && point.x <= Screen.width && point.y >= 0f && point.y <= Screen.height;
	}

	static bool Hits(Camera camera, Vector2 point, GameObject go)
	{
		RaycastHit hit;
		if (!Physics.Raycast(camera.ScreenPointToRay(point), out hit, float.PositiveInfinity))
			return false;
		for (Transform t = hit.collider.transform; t != null; t = t.parent)
			if (t == go.transform)
				return true;
		return false;
	}

	// "swipe x1 y1 x2 y2", or "swipe left|right|up|down [from]": a quarter of the screen that way from the point or
	// object (default the screen's centre); down, two moves, up
	static void Swipe(string rest)
	{
		string[] words = rest.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		Vector2 from, to;
		if (words.Length > 0 && Directions.TryGetValue(words[0], out Vector2 way))
		{
			from = words.Length > 1 ? Where(words[1].Trim()) : new Vector2(Screen.width / 2f, Screen.height / 2f);
			to = from + new Vector2(way.x * Screen.width / 4f, way.y * Screen.height / 4f);
		}
		else
		{
			string[] numbers = rest.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (numbers.Length != 4)
				throw new ArgumentException("swipe x1 y1 x2 y2, or swipe left|right|up|down [from]");
			from = Where(numbers[0] + " " + numbers[1]);
			to = Where(numbers[2] + " " + numbers[3]);
		}
		Engine.TouchDown(0, from);
		Frames(1);
		Engine.TouchMove(0, from + (to - from) * 0.5f);
		Frames(1);
		Engine.TouchMove(0, to);
		Frames(1);
		Engine.TouchUp(0);
		Frames(1);
	}

	// per camera, topmost first: the active objects with an enabled collider that a tap on them reaches through it
	static void List()
	{
		List<Camera> cameras = Cameras();
		var names = new List<string>[cameras.Count];
		for (int i = 0; i < cameras.Count; i++)
			names[i] = new List<string>();
		foreach (GameObject go in Engine.AllObjects)
		{
			if (!go.active || !Array.Exists(go.GetComponents<Collider>(), c => c.enabled))
				continue;
			int i = cameras.FindIndex(camera =>
			{
				Vector2 point = Engine.ScreenPoint(camera, go.transform.position);
				return Shows(camera, go, point) && Hits(camera, point, go);
			});
			if (i >= 0)
				names[i].Add(go.name);
		}
		for (int i = 0; i < cameras.Count; i++)
			Show("tappable " + cameras[i].name + ": " + string.Join(", ", names[i]));
	}
}
