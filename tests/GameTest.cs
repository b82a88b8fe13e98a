// The harness of every test: a fresh engine and its own PlayerPrefs folder, the start's Player for the player's
// actions, and what the screen showed; the saved rider; RampTest: the ways onto a ramp and the run's moves.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Each test gets a folder of its own: xUnit makes a new instance for every test, so each gets
	/// a new Guid, and Dispose deletes the folder.
	/// </summary>
	readonly string _prefs = Path.Combine(Path.GetTempPath(), "megaramp-tests-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter _screen = new StringWriter();
	protected bool _verbose;

	protected GameTest()
	{
		Engine.PrefsFolder = _prefs;
		Engine.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Engine.SetScreen(800, 480);
		Engine.Reset();
		// The game's statics outlive a test. With tests run one at a time, clearing them here
		// keeps an earlier run out of this one.
		RampScene.Controls = null;
		Global.playerPrefsRevamp = null;
		Global.CHALLENGE_IDX = 0;
		Global.GAME_DIFFICULTY = Global.E_GAME_DIFFICULTY.NORMAL;
		Global.SHOULD_PLAY_CINEMATIC = false;
		GameprayData.RAMP_NAME = string.Empty;
		// what a run abandoned by an earlier test counted
		GameprayData.NUMBER_TAKEOFFS = GameprayData.NUMBER_GRABS = GameprayData.NUMBER_TWEAKS = 0;
		GameprayData.TOTAL_ROTATION = GameprayData.LOST_BAIL_SCORE = GameprayData.BEST_COMBO = GameprayData.ACHIEVED_HEIGHT = 0;
		GameprayData.MAXIMUM_ACHIEVED_HEIGHT = 0f;
	}

	public void Dispose()
	{
		Engine.Reset();
		// Directory.Delete throws on a missing folder, and this folder may never have been made.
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
		AssertShownAfter(0, lines);
	}

	// these lines were shown, in this order, after what was shown before the mark ("...*": a line that begins so)
	protected void AssertShownAfter(int mark, params string[] lines)
	{
		// mark is an earlier length of Shown, which only grows, so the cut is valid and only what
		// came after it is searched.
		string[] shown = Shown.Substring(mark).Split('\n');
		int at = 0;
		foreach (string line in lines)
		{
			// && binds tighter than ||, so this matches an exact line or a starred prefix. Not
			// found gives -1, so at becomes 0 and fails. Otherwise the next search starts past the
			// match, so each expected line uses up one shown line.
			at = Array.FindIndex(shown, at, l => l == line || line.EndsWith("*") && l.StartsWith(line.TrimEnd('*'))) + 1;
			Assert.True(at > 0, "not shown in order: " + line + "\n" + Shown.Substring(mark));
		}
	}

	// the phone starts the game: the installer, then the loading screen (with a saved rider: the room)
	protected void Boot(params string[] actions)
	{
		Start("megaramp_installer", "wait 1", "wait 3");
		Do(actions);
	}

	// a rider as the rider creation leaves it (the first male rider in his first clothes), saved, with what the test
	// changes: that challenge unlocked, these megas in both sports, the BMX, these credits, a female rider
	protected static PlayerPreferencesRevamp SaveRider(int challenge = 1, int megas = 0, bool bmx = false, int credits = 0, bool male = true)
	{
		PlayerPreferencesRevamp rider = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();
		rider.id = "Rider";
		rider.isMale = male;
		rider.startResourceManager();
		rider.charType = "caucasian";
		rider.face = "face01";
		rider.eyes = "eyes01";
		rider.hair = "hair01";
		rider.hairHelmet = "Hair01Helmet01";
		rider.helmet = "helmet_01";
		rider.helmetId = "helmet_01D";
		rider.torso = "torso01";
		rider.torsoId = "Shirt_01D";
		rider.pants = "legs_01";
		rider.pantsId = "pants_01D";
		rider.shoes = "shoes_01";
		rider.shoesId = "shoes_01D";
		rider.megasSkate = rider.megasBMX = megas;
		rider.type = bmx ? PlayerPreferencesRevamp.EType.BMX : PlayerPreferencesRevamp.EType.Skate;
		rider.rm.challenges[challenge].unlocked = true;
		rider.credits = credits;
		rider.Save();
		return rider;
	}

	// the saved profile as the game reads it back
	protected static PlayerPreferencesRevamp Saved()
	{
		PlayerPreferencesRevamp profile = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();
		// The result of Load is ignored: with nothing saved, the profile stays as CreateInstance
		// made it.
		profile.Load();
		return profile;
	}

	// the saved profile as the next start reads it back
	protected static PlayerPreferencesRevamp Reloaded()
	{
		// Reset first, so the profile is read as a fresh start finds it.
		Engine.Reset();
		return Saved();
	}
}

// a saved rider on a ramp that RampScene builds, entered as the room's PlayInChall enters it or through the room's own
// taps, and the run's moves
public abstract class RampTest : GameTest
{
	// a tap skips the cinematic, two fingers drop in, letting go 3.4 s later is PERFECT
	protected static readonly string[] DropIn = { "wait 1", "tap 400 240", "down 200 240", "hold 600 240", "wait 3.4", "up", "release" };
	// a half circle: a frontside 180
	protected static readonly string[] HalfTurn = { "down 400 100", "move 600 240", "move 350 380", "up" };
	// a swipe up picks the Ollie, a half circle adds a frontside 180
	protected static readonly string[] Ollie180 = { "swipe up", HalfTurn[0], HalfTurn[1], HalfTurn[2], HalfTurn[3] };
	// two fingers held until the rider is down on the landing; letting go picks the quarter's takeoff
	protected static readonly string[] LandGap = { "wait 4", "down 200 240", "hold 600 240", "wait 3.2", "up", "release" };
	protected static readonly string[] LandQuarter = { "wait 4", "down 200 240", "hold 600 240", "wait 4", "up", "release", "wait 3" };
	// from the room to the ramp of the sport's first challenge
	protected static readonly string[] ToTheRamp = { "tap play", "wait 2", "tap ColliderForDrag", "wait 1", "tap chall_01", "wait 1",
		"tap PlayInChall", "wait 1", "tap Next", "tap Play", "wait 1" };

	protected static GamePlayManager Game { get { return GamePlayManager.instance; } }
	protected static Transform Rider { get { return PhysicsManager.instance.characterPhysics.transform; } }
	protected static Transform Named(string name) { return GameObject.Find(name).transform; }

	// what MenuManager.PlayInChall hands on for that challenge
	protected static void HandOver(string challenge, int index)
	{
		Global.CURRENT_NUMBER_OF_RUNS = 0;
		Global.CURRENT_SCORE = 0;
		Global.completedChallengeSteps.Clear();
		Global.CHALLENGE_IDX = index;
		GameprayData.CHALLENGE = challenge;
		// The name is cut at the last "_bmx_" or "_skate_": "woodward_west_skate_01" cuts at index
		// 13 and gives "megaramp_woodward_west". A name with neither gives -1, and Substring
		// throws.
		GameprayData.RAMP_NAME = "megaramp_" + challenge.Substring(0, challenge.LastIndexOf(challenge.Contains("_bmx_") ? "_bmx_" : "_skate_"));
	}

	// the profile saved and loaded as the game's, what PlayInChall hands on, then the loading screen until the ramp is loaded
	protected void Play(PlayerPreferencesRevamp profile, string challenge, int index, params string[][] actions)
	{
		profile.Save();
		// The game gets the profile as read back, not the object the test changed, so only what
		// was saved reaches the run.
		Global.playerPrefsRevamp = Saved();
		Play(challenge, index, actions);
	}

	protected void Play(string challenge, int index, params string[][] actions)
	{
		HandOver(challenge, index);
		// The cinematic is switched on here; the first tap of DropIn skips it.
		Global.SHOULD_PLAY_CINEMATIC = true;
		Start("level_preload");
		// Marked after Start, so only lines after the loading screen count. The loop takes at most
		// 40 actions and taps Play before Next; then the moves run whether or not the ramp loaded.
		int mark = Shown.Length;
		for (int i = 0; i < 40 && !Shown.Substring(mark).Contains("level " + GameprayData.RAMP_NAME); i++)
			Do(GameObject.Find("Play") != null ? "tap Play" : GameObject.Find("Next") != null ? "tap Next" : "wait 0.5");
		Moves(actions);
	}

	protected void Moves(params string[][] actions)
	{
		foreach (string[] part in actions)
			Do(part);
	}

	// a saved rider boots into the room and taps its way to the ramp of the sport's first challenge
	protected void Ride(int challenge, int megas, bool bmx, params string[] moves)
	{
		SaveRider(challenge, megas, bmx);
		Boot(ToTheRamp);
		Do(moves);
	}
}
