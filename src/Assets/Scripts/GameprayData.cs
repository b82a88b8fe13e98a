using System.Collections.Generic;

// What the menu, the loading screen and the run hand on to each other: the scene to load next,
// the challenge, and the figures of the last run.
public static class GameprayData
{
	/// <summary>
	/// LOCKED is 0, so an unset medal value reads as LOCKED, not NONE.
	/// </summary>
	public enum E_MEDAR_TYPE
	{
		LOCKED = 0,
		NONE,
		BRONZE,
		SILVER,
		GOLD
	}

	/// <summary>
	/// Strings start empty rather than null.
	/// </summary>
	public static string RAMP_NAME = string.Empty;
	public static string LOADING_TO_DISPLAY = string.Empty;
	public static string CHALLENGE = string.Empty;
	public static bool LOAD_CHALLENGE_DONT_LOAD_PREFAB;
	/// <summary>
	/// Null until assigned.
	/// </summary>
	public static HashSet<string> UNLOCKED_TRICKS;
	public static int POSSIBLE_ROTATION;

	/// <summary>
	/// Set to NONE explicitly, because the default value would be LOCKED.
	/// </summary>
	public static E_MEDAR_TYPE MEDAL_WON = E_MEDAR_TYPE.NONE;
	public static bool WON_BRONZE_MEDAL;
	public static bool WON_SILVER_MEDAL;
	public static bool WON_GOLD_MEDAL;
	public static bool SUCCESSFUL;
	public static bool COMPLETED_CHALLENGE;
	public static bool CHANGED;
	public static int GAME_SCORE;
	public static int BEST_COMBO;
	public static string BEST_COMBO_NAME = string.Empty;
	public static int NUMBER_TAKEOFFS;
	public static int NUMBER_GRABS;
	public static int NUMBER_TWEAKS;
	public static int TOTAL_ROTATION;
	public static int LOST_BAIL_SCORE;
	public static float MAXIMUM_ACHIEVED_HEIGHT;
	public static int ACHIEVED_HEIGHT;
}
