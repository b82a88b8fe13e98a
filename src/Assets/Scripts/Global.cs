// E_GAME_DIFFICULTY is also named bare (TrickChallenge.cs, PlayerActions.cs): the same type.
global using E_GAME_DIFFICULTY = Global.E_GAME_DIFFICULTY;

using System.Collections.Generic;

// The game's shared state: the profile in use, the settings, the run in progress and the sizes of the catalogue.
public static class Global
{
	/// <summary>
	/// EASY is 0, so an unset difficulty reads as EASY. GAME_DIFFICULTY below starts at NORMAL
	/// explicitly.
	/// </summary>
	public enum E_GAME_DIFFICULTY
	{
		EASY,
		NORMAL,
		HARDCORE
	}

	public const int TARGET_FRAME_RATE = 60;	// as CharacterChooserManager sets it
	public const int NUMRAMP = 10;	// ResourceManager.levels
	/// <summary>
	/// Ten ramps with ten challenges each gives 100 challenges per sport.
	/// </summary>
	public const int NUMCHALLRAMP = 10;	// challenges _00.._09 of a ramp, per sport
	public const int NUMCHALLTOUNLOCKRAMP = 6;	// medals that unlock 07-09 and the next ramp (checkNewLevel)
	public const int CHALL_PRICE = 1;	// credits to skip a challenge (MenuManager.UnlockSkip)

	// set by ResourceManager as it fills its lists
	public static int NUMGEN;
	/// <summary>
	/// These counts are zero until ResourceManager fills its lists, so reading them earlier gives
	/// empty ranges.
	/// </summary>
	public static int NUMSPEC;
	public static int NUMADDSPEC1;
	public static int NUMPARTS;
	public static int NUMACHIEV;

	public static PlayerPreferencesRevamp playerPrefsRevamp;
	public static E_GAME_DIFFICULTY GAME_DIFFICULTY = E_GAME_DIFFICULTY.NORMAL;
	public static bool ALLOW_FB;
	public static bool ALLOW_TWT;
	public static bool MUTE;
	public static bool RESET;
	public static bool SKIP_DL;
	public static bool DEBUG_START_WITH_BIKE;
	/// <summary>
	/// The only debug switch that starts true. The others start false.
	/// </summary>
	public static bool DEBUG_START_WITH_MALE = true;

	/// <summary>
	/// Static fields outlive scene loads, so run values stay from one run to the next until they
	/// are overwritten.
	/// </summary>
	public static int CURRENT_LEVEL;
	public static int CHALLENGE_IDX;
	public static int CURRENT_NUMBER_OF_RUNS;
	public static int CURRENT_SCORE;
	public static bool GAME_IS_PAUSED;
	public static bool SHOULD_PLAY_CINEMATIC;
	public static bool TUTORIAL_MODE;
	/// <summary>
	/// One list shared by the whole game. Entries added in one challenge remain until something
	/// clears them.
	/// </summary>
	public static LinkedList<int> completedChallengeSteps = new LinkedList<int>();
}
