/*
 * Defines a fixed set of sound entries, each pairing a resource path with a volume. They are built
 * as static instances of a class with a private constructor, so no other instances can be created.
 * Each constructor call stamps the entry with the next value of a shared counter and appends it to
 * a shared list. Both the list order and the stamped values therefore follow the declaration order
 * of the fields below. ToString yields the path, in the same relative form as the string fields in
 * SoundManager, whose play methods prepend the Audio folder.
 */
using System.Collections.Generic;

public sealed class ESOUND
{
    private readonly string path;
    private readonly int val;
	private  readonly float _volume;
	
	/// <summary>
	/// Static initializers run in textual order, so this counter and the list must stay declared
	/// above the sound fields. If they were moved below, the list would still be null when the
	/// first constructor adds to it, and the counter would be reset to 0 after the entries were
	/// numbered.
	/// </summary>
	static int counter = 0;
	public static List<ESOUND> listOfSounds = new List<ESOUND>();

    /// <summary>
    /// Reads the counter, then advances it: DROP_IN_1 gets 0, DROP_IN_2 gets 1, and SONG_2, the
    /// 52nd field, gets 51.
    /// </summary>
    private ESOUND(string path, float volume)
    {
        this.path = path;
        val = counter;
		_volume = volume;
        counter++;
		listOfSounds.Add(this);
    }
	
    /// <summary>
    /// Inserting or reordering fields here shifts the value of every entry after the change.
    /// </summary>
    public static readonly ESOUND DROP_IN_1 = new ESOUND("Skate/Drop-in Skate1", 1.0f);
    public static readonly ESOUND DROP_IN_2 = new ESOUND("Skate/Drop-in Skate2", 1.0f);
	public static readonly ESOUND DROP_IN_3 = new ESOUND("Skate/Drop-in Skate4", 1.0f);
	public static readonly ESOUND LANDING_SKATE_1 = new ESOUND("Skate/Landing Skate1", 1.0f);
	public static readonly ESOUND LANDING_SKATE_2 = new ESOUND("Skate/Landing Skate2", 1.0f);
	public static readonly ESOUND AIR_SKATE_1 = new ESOUND("Skate/Skate Air1", 1.0f);
	public static readonly ESOUND LOOP_SKATE = new ESOUND("Skate/Skate long loop", 1.0f);
	public static readonly ESOUND SKATE_TAKEOFF_1 = new ESOUND("Skate/Takeoff Skate1", 1.0f);
	public static readonly ESOUND SKATE_TAKEOFF_2 = new ESOUND("Skate/Takeoff Skate2", 1.0f);
	public static readonly ESOUND SKATE_TAKEOFF_3 = new ESOUND("Skate/Takeoff Skate3", 1.0f);
	public static readonly ESOUND SKATE_BRAKE = new ESOUND("Skate/Skate brake1", 1.0f);
	public static readonly ESOUND BMX_AIR_BMX_1 = new ESOUND("BMX/BMX_Air_1", 1.0f);
	public static readonly ESOUND BMX_AIR_BMX_2 = new ESOUND("BMX/BMX_Air_2", 1.0f);
	public static readonly ESOUND BMX_AIR_BMX_3 = new ESOUND("BMX/BMX_Air_3", 1.0f);
	public static readonly ESOUND BMX_BRAKE_1 = new ESOUND("BMX/BMX_Brake drift_1", 1.0f);
	public static readonly ESOUND BMX_BRAKE_2 = new ESOUND("BMX/BMX_Brake drift_2", 1.0f);
	public static readonly ESOUND BMX_CRASH = new ESOUND("BMX/BMX_Crash", 1.0f);
	public static readonly ESOUND BMX_DROP_IN_1 = new ESOUND("BMX/BMX_Drop-in_1", 1.0f);
	public static readonly ESOUND BMX_DROP_IN_2 = new ESOUND("BMX/BMX_Drop-in_2", 1.0f);
	public static readonly ESOUND BMX_KICK_1 = new ESOUND("BMX/BMX_Kick_1", 1.0f);
	public static readonly ESOUND BMX_KICK_2 = new ESOUND("BMX/BMX_Kick_2", 1.0f);
	public static readonly ESOUND BMX_KICK_3 = new ESOUND("BMX/BMX_Kick_3", 1.0f);
	public static readonly ESOUND LANDING_BMX_1 = new ESOUND("BMX/BMX_Landing_1", 1.0f);
	public static readonly ESOUND LANDING_BMX_2 = new ESOUND("BMX/BMX_Landing_2", 1.0f);
	public static readonly ESOUND LANDING_BMX_3 = new ESOUND("BMX/BMX_Landing_4", 1.0f);
	public static readonly ESOUND BMX_RUN_QUARTER = new ESOUND("BMX/BMX_Run Quarter_2", 1.0f);
	public static readonly ESOUND BMX_RUN_1 = new ESOUND("BMX/BMX_Run_1", 1.0f);
	public static readonly ESOUND BMX_RUN_2 = new ESOUND("BMX/BMX_Run_2", 1.0f);
	public static readonly ESOUND BRONZE = new ESOUND("End Run Screen/BRONZE MEDAL", 1.0f);
	public static readonly ESOUND SILVER = new ESOUND("End Run Screen/SILVER MEDAL", 1.0f);
	public static readonly ESOUND GOLD = new ESOUND("End Run Screen/GOLD MEDAL", 1.0f);
	public static readonly ESOUND MEGAS = new ESOUND("End Run Screen/MEGAS EARNED", 1.0f);
	public static readonly ESOUND COMPLETE = new ESOUND("End Run Screen/OBJECTIVE COMPLETE", 1.0f);
	public static readonly ESOUND FAIL = new ESOUND("End Run Screen/OBJECTIVE FAILED", 1.0f);
	public static readonly ESOUND POINTS = new ESOUND("End Run Screen/POINTS", 1.0f);
	public static readonly ESOUND UNLOCK = new ESOUND("End Run Screen/UNLOCK", 1.0f);
	public static readonly ESOUND MAN_SCREAM_1 = new ESOUND("Screams/Homem_01", 1.0f);
	public static readonly ESOUND MAN_SCREAM_2 = new ESOUND("Screams/Homem_02", 1.0f);
	public static readonly ESOUND MAN_SCREAM_3 = new ESOUND("Screams/Homem_03", 1.0f);
	public static readonly ESOUND MAN_SCREAM_4 = new ESOUND("Screams/Homem_04", 1.0f);
	public static readonly ESOUND WOMAN_SCREAM_1 = new ESOUND("Screams/Mulher_05", 1.0f);
	public static readonly ESOUND WOMAN_SCREAM_2 = new ESOUND("Screams/Mulher_06", 1.0f);
	public static readonly ESOUND WOMAN_SCREAM_3 = new ESOUND("Screams/Mulher_07", 1.0f);
	public static readonly ESOUND WOMAN_SCREAM_4 = new ESOUND("Screams/Mulher_08", 1.0f);
	public static readonly ESOUND TUMBLE_1 = new ESOUND("Tumble/Body Tumble 1", 1.0f);
	public static readonly ESOUND TUMBLE_2 = new ESOUND("Tumble/Body Tumble 2", 1.0f);
	public static readonly ESOUND TUMBLE_3 = new ESOUND("Tumble/Body Tumble 3", 1.0f);
	public static readonly ESOUND BONE_CRUNCH_1 = new ESOUND("Bone Crunch/Bone Crunch 1", 1.0f);
	public static readonly ESOUND BONE_CRUNCH_2 = new ESOUND("Bone Crunch/Bone Crunch 3", 1.0f);
	public static readonly ESOUND BONE_CRUNCH_3 = new ESOUND("Bone Crunch/Bone Crunch 5", 1.0f);
	public static readonly ESOUND SONG_1 = new ESOUND("Music/Bring Back The Boom", 1.0f);
	public static readonly ESOUND SONG_2 = new ESOUND("Music/Shake The Ground", 1.0f);

    /// <summary>
    /// Returns the relative resource path, without the Audio folder prefix.
    /// </summary>
    public override string ToString()
    {
        return path;
    }

    /// <summary>
    /// Returns the declaration index stamped at construction, which also equals this entry's
    /// position in listOfSounds.
    /// </summary>
    public int GetVal()
    {
        return val;
    }
	
	/// <summary>
	/// Every entry currently declares a volume of 1.0.
	/// </summary>
	public float GetVolume()
	{
		return _volume;
	}
}
