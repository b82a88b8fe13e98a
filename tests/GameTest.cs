// The harness of every test: a fresh engine and its own PlayerPrefs folder, the start's Player for the player's
// actions, and what the screen showed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public abstract class GameTest : IDisposable
{
	readonly string _prefs = Path.Combine(Path.GetTempPath(), "megaramp-tests-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter _screen = new StringWriter();
	protected bool _verbose;

	protected GameTest()
	{
		Engine.PrefsFolder = _prefs;
		Engine.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Engine.Reset();
		Global.playerPrefsRevamp = null;
		Global.CHALLENGE_IDX = 0;
		GameprayData.RAMP_NAME = string.Empty;
	}

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(_prefs))
			Directory.Delete(_prefs, true);
	}

	// the phone starts in that level, then the player's actions
	protected void Start(string level, params string[] actions)
	{
		Player.Start(_screen, _verbose, level);
		Do(actions);
	}

	protected void Do(params string[] actions)
	{
		foreach (string action in actions)
			Player.Do(action);
	}

	protected string Shown { get { return _screen.ToString(); } }

	// these lines were shown, in this order
	protected void AssertShown(params string[] lines)
	{
		string[] shown = Shown.Split('\n');
		int at = 0;
		foreach (string line in lines)
		{
			at = Array.IndexOf(shown, line, at) + 1;
			Assert.True(at > 0, "not shown in order: " + line + "\n" + Shown);
		}
	}

	// a saved profile, as the rider creation leaves it
	protected static PlayerPreferencesRevamp SaveProfile(string name, bool male)
	{
		PlayerPreferencesRevamp profile = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();
		profile.id = name;
		profile.isMale = male;
		profile.startResourceManager();
		profile.Save();
		return profile;
	}
}
