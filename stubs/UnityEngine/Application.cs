// Part of the plain UnityEngine stand-in: stands in for Application (levels, URLs, reachability), Resources (files
// under Engine.ResourcesFolder, the host's prefabs, blank placeholders), PlayerPrefs (one file in Engine.PrefsFolder),
// WWW (files under Engine.ContentFolder, nothing reaches the network; the phone's cache beside PlayerPrefs), TextAsset
// and SystemInfo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum ThreadPriority
	{
		Normal = 2,
		High = 4
	}

	public static class Application
	{
		// the load happens at the end of the frame
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var operation = new AsyncOperation();
			Engine.LoadLevelAsync(name, operation);
			return operation;
		}

		// a stable index per level name, in the order the levels were first loaded
		public static int loadedLevel { get { return Engine.LevelIndices.TryGetValue(Engine.LevelName, out int index) ? index : -1; } }
		public static string loadedLevelName { get { return Engine.LevelName; } }

		public static void OpenURL(string url) { Engine.Log(LogType.Log, "OpenURL " + url); }

		public static NetworkReachability internetReachability { get { return Engine.Reachability; } }

		public static int targetFrameRate { get; set; } = -1;
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

		// a text file comes back as a TextAsset, a prefab from the host as its template, anything else as a blank
		// placeholder: a clip in the audio folders, else the material of that name the host made, else a texture
		public static Object Load(string path)
		{
			if (_loaded.TryGetValue(path, out Object found) && found != null)
				return found;
			Object loaded = LoadText(path) ?? Engine.BuildPrefab(path) ?? Material.Named(LastPart(path)) ?? Placeholder(path);
			_loaded[path] = loaded;
			return loaded;
		}

		static Object LoadText(string path)
		{
			foreach (string extension in new[] { ".txt", ".xml", ".bytes" })
			{
				string file = Path.Combine(Engine.ResourcesFolder, path + extension);
				if (File.Exists(file))
					return new TextAsset { name = LastPart(path), text = File.ReadAllText(file) };
			}
			return null;
		}

		static Object Placeholder(string path)
		{
			string name = LastPart(path);
			if (path.StartsWith("Audio/Music/"))
				return new AudioClip { name = name, length = 120f };
			if (path.StartsWith("Audio/") || path.StartsWith("Sound/"))
				return new AudioClip { name = name, length = 1f };
			return new Texture2D { name = name };
		}

		static string LastPart(string path) { return path.Substring(path.LastIndexOf('/') + 1); }

		internal static void Clear() { _loaded.Clear(); }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	// every Set writes the file
	public static class PlayerPrefs
	{
		static Dictionary<string, object> _values;

		static string File { get { return Path.Combine(Engine.PrefsFolder, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (_values == null)
					Reload();
				return _values;
			}
		}

		// one line a key: type, key, value, tab separated, escaped
		internal static void Reload()
		{
			_values = new Dictionary<string, object>();
			if (!System.IO.File.Exists(File))
				return;
			foreach (string line in System.IO.File.ReadAllLines(File))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "i")
					_values[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "f")
					_values[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else
					_values[key] = value;
			}
		}

		static void Write()
		{
			var text = new StringBuilder();
			foreach (var pair in Values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			Directory.CreateDirectory(Engine.PrefsFolder);
			System.IO.File.WriteAllText(File, text.ToString());
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			var text = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				text.Append(c);
			}
			return text.ToString();
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			Write();
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }

		public static void DeleteAll()
		{
			Values.Clear();
			Write();
		}
	}

	// serves http://<host>/<path> from <ContentFolder>/<host>/<path>, query dropped
	public class WWW
	{
		byte[] _bytes;

		public WWW(string url)
		{
			this.url = url;
			if (Engine.Reachability == NetworkReachability.NotReachable)
				error = "unreachable";
			else
			{
				string file = null;
				if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && !string.IsNullOrEmpty(uri.Host))
					file = Path.Combine(Engine.ContentFolder, uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
				if (file != null && System.IO.File.Exists(file))
					_bytes = System.IO.File.ReadAllBytes(file);
				else
					error = "not found";
			}
			isDone = true;
		}

		// the phone's cache: what was fetched once, per URL and version, is kept beside the saved profile and served from there
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string cached = Path.Combine(Engine.PrefsFolder, "Cache", Uri.EscapeDataString(url) + "." + version);
			if (System.IO.File.Exists(cached))
				return new WWW(url, System.IO.File.ReadAllBytes(cached));
			WWW download = new WWW(url);
			if (download.error == null)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(cached));
				System.IO.File.WriteAllBytes(cached, download._bytes);
			}
			return download;
		}

		WWW(string url, byte[] bytes)
		{
			this.url = url;
			_bytes = bytes;
			isDone = true;
		}

		internal string url { get; }
		public bool isDone { get; }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get; }
		public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;
		public string text { get { return _bytes == null ? "" : Encoding.UTF8.GetString(_bytes); } }
		public Texture2D texture { get { return new Texture2D { name = Path.GetFileNameWithoutExtension(url) }; } }
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceName { get { return ""; } }
		public static int systemMemorySize { get { return 1024; } }
	}
}
