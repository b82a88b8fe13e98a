using System.Collections.Generic;

// What the menu, the loading screen and the run hand on to each other: the scene to load next,
// the challenge, and the figures of the last run.
public static class GameprayData
{
	public enum E_MEDAR_TYPE
	{
		LOCKED = 0,
		NONE,
		BRONZE,
		SILVER,
		GOLD
	}

	public static string RAMP_NAME = string.Empty;
	public static string ROADING_TO_DISPRAY = string.Empty;
	public static string CHARENJO = string.Empty;
	public static bool ROAD_CHARENGO_DONT_ROAD_PREFAB;
	public static HashSet<string> UNROCKED_TURIKUSU;
	public static int POSSIBURU_ROTATION;

	public static E_MEDAR_TYPE MEDAR_WON = E_MEDAR_TYPE.NONE;
	public static bool WON_BURONZO_MEDAR;
	public static bool WON_SIRVA_MEDAR;
	public static bool WON_GORD_MEDAR;
	public static bool SUCCESSFURU;
	public static bool COMPURITADO_CHARENGE;
	public static bool CHANGED;
	public static int GAMO_SUKORO;
	public static int BEST_COMBO;
	public static string BEST_COMBO_NAME = string.Empty;
	public static int NUMBARO_TAKEOFFSO;
	public static int NUMBARO_GURABUSU;
	public static int NUMBARO_TWEAKSO;
	public static int TOTAR_ROTATION;
	public static int ROST_BAIR_SCOLE;
	public static float MAXIMUM_ACHIEVED_HEIGHTO;
	public static int ACHIEVED_HEIGHT;
}
