/*
 * Maps joystick input sequences to trick names for the current game phase, and supplies rotation
 * caps, tweak variants, the tweak buttons to enable for a grab, and base scores. LoadTricks
 * replaces the shared _tricks table for a phase, and GetTrick then resolves sequences against that
 * table, so LoadTricks must run for the phase before any lookups. The cap, tweak and score lookups
 * are separate from _tricks and read fixed tables. Every lookup returns 0 or an empty string or
 * array for unknown input rather than throwing.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrickManager
{
    /// <summary>
    /// Set only when GetTrick finds the sequence in the current table; a failed lookup leaves the
    /// previous value in place.
    /// </summary>
    public string lastTrickSequence;
    private Dictionary<string, string> _tricks;
    private Dictionary<string, string> _airTricks;

    /// <summary>
    /// Keyed by take-off trick name, switch flag and rotation sign, for example "Ollie_edited False
    /// +". The value is the cap GetTrickCapRotation returns for the TAKE_OFF phase;
    /// _quarterRotations holds the PRE_QUARTER caps under the same key format.
    /// </summary>
    private Dictionary<string, int> _gapRotations;
    private Dictionary<string, int> _quarterRotations;

    public TrickManager()
    {
        _tricks = new Dictionary<string, string>();
        _gapRotations = new Dictionary<string, int>
        {
            {"Ollie_edited False +", 900},
            {"Nollie_edited False +", 360},
            {"Kickflip_edited False +", 360},
            {"Heelflip_edited False +", 360},
            {"Nollie_FS_Shuveit_edited False +", 360},
            {"Shuveit_edited False +", 360},
            {"Nollie_Kickflip_edited False +", 360},
            {"Nollie_Heelflip_edited False +", 360},
            {"Ollie_edited False -", 900},
            {"Nollie_edited False -", 360},
            {"Kickflip_edited False -", 360},
            {"Heelflip_edited False -", 360},
            {"Nollie_Kickflip_edited False -", 360},
            {"Nollie_Heelflip_edited False -", 360},
            {"Ollie_edited True +", 900},
            {"Nollie_edited True +", 540},
            {"Kickflip_edited True +", 360},
            {"Heelflip_edited True +", 360},
            {"Nollie_FS_Shuveit_edited True +", 360},
            {"Shuveit_edited True +", 360},
            {"Nollie_Kickflip_edited True +", 360},
            {"Nollie_Heelflip_edited True +", 360},
            {"Ollie_edited True -", 720},
            {"Nollie_edited True -", 540},
            {"Kickflip_edited True -", 360},
            {"Heelflip_edited True -", 360},
            {"Nollie_Kickflip_edited True -", 540},
            {"Nollie_Heelflip_edited True -", 540},
            {"Nollie_FS_Shuveit_edited True -", 360}
        };
        _quarterRotations = new Dictionary<string, int>
        {
            {"Ollie_edited False +", 540},
            {"Nollie_edited False +", 540},
            {"Kickflip_edited False +", 540},
            {"Heelflip_edited False +", 540},
            {"Nollie_FS_Shuveit_edited False +", 360},
            {"Shuveit_edited False +", 360},
            {"Nollie_Kickflip_edited False +", 360},
            {"Nollie_Heelflip_edited False +", 360},
            {"Ollie_edited False -", 900},
            {"Nollie_edited False -", 540},
            {"Kickflip_edited False -", 540},
            {"Heelflip_edited False -", 540},
            {"Nollie_Kickflip_edited False -", 540},
            {"Nollie_Heelflip_edited False -", 540},
            {"Shuveit_edited False -", 360},
            {"Ollie_edited True +", 900},
            {"Nollie_edited True +", 540},
            {"Kickflip_edited True +", 360},
            {"Heelflip_edited True +", 360},
            {"Nollie_FS_Shuveit_edited True +", 360},
            {"Shuveit_edited True +", 360},
            {"Nollie_Kickflip_edited True +", 360},
            {"Nollie_Heelflip_edited True +", 360},
            {"Ollie_edited True -", 720},
            {"Nollie_edited True -", 1080},
            {"Kickflip_edited True -", 540},
            {"Heelflip_edited True -", 540},
            {"Nollie_Kickflip_edited True -", 540},
            {"Nollie_Heelflip_edited True -", 540},
            {"Nollie_FS_Shuveit_edited True -", 360},
            {"Shuveit_edited True -", 360}
        };
    }

    public int GetTrickCapRotation(E_GAME_PHASE phase, string trickName, bool isSwitch, float rotation)
    {
        // Removing "_Qtr" lets quarter variants share keys with their take-off names:
        // "Ollie_Qtr_edited" with switch false and rotation 180 becomes key "Ollie_edited False
        // +".
        trickName = trickName.Replace("_Qtr", string.Empty);
        string key = trickName + " " + (isSwitch ? "True" : "False") + " " + (rotation > 0 ? "+" : "-");
        // The key must be present in both tables, even though only one is read. For example,
        // "Shuveit_edited False -" exists only in the quarter table, so it yields 0 in every
        // phase.
        if (rotation == 0 || !_gapRotations.ContainsKey(key) || !_quarterRotations.ContainsKey(key))
        {
            MyDebug.LogError("Trick not found or rotation is 0! Returning 0 cap rotation!");
            return 0;
        }
        int capped = 1080;
        // Only TAKE_OFF and PRE_QUARTER have caps. With key "Ollie_edited False +", TAKE_OFF gives
        // 900 and PRE_QUARTER gives 540; GAP, QUARTER and any other phase return 0.
        if (phase == E_GAME_PHASE.TAKE_OFF)
        {
            capped = _gapRotations[key];
        }
        else if (phase == E_GAME_PHASE.PRE_QUARTER)
        {
            capped = _quarterRotations[key];
        }
        else
        {
            MyDebug.LogError("Game phase not valid! Returning 0 cap rotation!");
            return 0;
        }
        MyDebug.Log("Rotation cap for " + trickName + " is " + capped);
        return capped;
    }

    public void LoadTricks(E_GAME_PHASE phase)
    {
        switch (phase)
        {
            case E_GAME_PHASE.TAKE_OFF:
                LoadTakeoffTricks();
                break;
            case E_GAME_PHASE.GAP:
                LoadGapTricks();
                break;
            case E_GAME_PHASE.PRE_QUARTER:
                LoadPreQuarterTricks();
                break;
            case E_GAME_PHASE.QUARTER:
                LoadQuarterTricks();
                break;
            default:
                // Any other phase installs an empty table, so GetTrick returns an empty string for
                // every sequence until a valid phase is loaded.
                _tricks = new Dictionary<string, string>();
                break;
        }
    }

    public string GetTrick(string trickSequence) { return GetTrickForSequence(trickSequence); }

    private string GetTrickForSequence(string sequence)
    {
        // Keys must match exactly, including the trailing space after each direction, as in "Right
        // Joystick SW E ". Some known sequences map to an empty string; they still update
        // lastTrickSequence but return the same empty result as an unknown sequence.
        if (_tricks != null && _tricks.ContainsKey(sequence))
        {
            lastTrickSequence = sequence;
            return _tricks[sequence];
        }
        MyDebug.LogError("Sequence " + sequence + " has no trick associated!");
        return string.Empty;
    }

    //Do not change! Because of logic is done depending on button pressed before a trick!
    private void LoadTakeoffTricks()
    {
        // A sequence is the joystick name followed by the directions in input order. Both orders
        // of the two-stick inputs are listed, so "Left Joystick N Right Joystick N " and "Right
        // Joystick N Left Joystick N " both give Frontflip_edited.
        _tricks = new Dictionary<string, string>
        {
            {"Right Joystick S ", "Ollie_edited"},
            {"Right Joystick SW ", "Kickflip_edited"},
            {"Right Joystick SW E ", "Treflip_edited"},
            {"Right Joystick SW NE ", "KickflipVarial_edited"},
            {"Right Joystick W ", "FS_PopShuvIt_edited"},
            {"Right Joystick E ", "PopShuveIt_edited"},
            {"Right Joystick SE ", "Heelflip_edited"},
            {"Right Joystick SE NW ", "Heelflip_Varial_edited"},
            {"Left Joystick N ", "Nollie_edited"},
            {"Left Joystick NE ", "Nollie_Kickflip_edited"},
            {"Left Joystick NE SW ", string.Empty},
            {"Left Joystick E ", string.Empty},
            {"Left Joystick NW ", "Nollie_Heelflip_edited"},
            {"Left Joystick NW SE ", string.Empty},
            {"Left Joystick W ", string.Empty},
            {"Left Joystick N Right Joystick N ", "Frontflip_edited"},
            {"Right Joystick N Left Joystick N ", "Frontflip_edited"},
            {"Left Joystick S Right Joystick S ", "Backflip_edited"},
            {"Right Joystick S Left Joystick S ", "Backflip_edited"}
        };
    }

    private void LoadPreQuarterTricks()
    {
        // Same sequences as the take-off table, but each resolves to a "_Qtr" name. Here all four
        // left-joystick direction entries that are empty at take-off map to real tricks.
        _tricks = new Dictionary<string, string>
        {
            {"Right Joystick S ", "Ollie_Qtr_edited"},
            {"Right Joystick SW ", "Kickflip_Qtr_edited"},
            {"Right Joystick SW E ", "Treflip_Qtr_edited"},
            {"Right Joystick SW NE ", "KickflipVarial_Qtr_edited"},
            {"Right Joystick W ", "FS_PopShuvIt_Qtr_edited"},
            {"Right Joystick E ", "PopShuvIt_Qtr_edited"},
            {"Right Joystick SE ", "Heelflip_Qtr_edited"},
            {"Right Joystick SE NW ", "HeelflipVarial_Qtr_edited"},
            {"Left Joystick N ", "Nollie_Qtr_edited"},
            {"Left Joystick NE ", "Nollie_Kickflip_Qtr_edited"},
            {"Left Joystick NE SW ", "Nollie_Kickflip_Varial_Qtr_edited"},
            {"Left Joystick E ", "Nollie_Heelflip_Qtr_edited"},
            {"Left Joystick NW ", "Nollie_PopShuvIt_Qtr_edited"},
            {"Left Joystick NW SE ", "Nollie_Heelflip_Varial_Qtr_edited"},
            {"Left Joystick W ", "Nollie_FS_PopShuvIt_Qtr_edited"}
        };
    }

    private void LoadQuarterTricks()
    {
        // The quarter and gap grab tables hold identical entries, so a grab input resolves to the
        // same name in both phases.
        _tricks = new Dictionary<string, string>
        {
            {"Left Joystick NE ", "Backside"},
            {"Left Joystick SW ", "Stalefish"},
            {"Right Joystick N ", "Nosegrab"},
            {"Right Joystick NE ", "Mute"},
            {"Right Joystick E ", "Indy"},
            {"Right Joystick S ", "Tailgrab"}
        };
    }

    private void LoadGapTricks()
    {
        _tricks = new Dictionary<string, string>
        {
            {"Left Joystick NE ", "Backside"},
            {"Left Joystick SW ", "Stalefish"},
            {"Right Joystick N ", "Nosegrab"},
            {"Right Joystick NE ", "Mute"},
            {"Right Joystick E ", "Indy"},
            {"Right Joystick S ", "Tailgrab"}
        };
    }

    //Do not change! Just add
    public string GetTweakTrick(string currentGrab, string tweakButtonName)
    {
        // The key is the current grab name, a space, then the tweak button name, for example "Mute
        // Tweak Up" to "Mute_Japan". Several buttons can map to the same variant, and a grab
        // missing from this table returns an empty string.
        Dictionary<string, string> tweakTricksDictionary = new Dictionary<string, string>
        {
            {"Backside Tweak Left", "BS_Grab_Melon"},
            {"Backside Tweak Up", "BS_Grab_Method"},
            {"Backside Tweak Right", "BS_Grab_Melon"},
            {"Backside Tweak Down", "Lien_crossbone"},

            {"Indy Tweak Left", "Indy_Tuck_Knee"},
            {"Indy Tweak Up", "Indy_Nosebone"},
            {"Indy Tweak Right", "Indy_Tuck_Knee"},
            {"Indy Tweak Down", "Indy_Nosebone"},

            {"Mute Tweak Left", "Mute_Body_Varial"},
            {"Mute Tweak Up", "Mute_Japan"},
            {"Mute Tweak Right", "Mute_Stiffy"},
            {"Mute Tweak Down", "Mute_Nosebone"},

            {"Stalefish Tweak Left", "TuckKnee"},
            {"Stalefish Tweak Up", "TuckKnee"},
            {"Stalefish Tweak Right", "TuckKnee"},
            {"Stalefish Tweak Down", "Nosebone"},

            {"Tailgrab Tweak Left", "Tailgrab_Nosebone"},
            {"Tailgrab Tweak Up", "Tailgrab_Nosebone"},
            {"Tailgrab Tweak Right", "Tailgrab_Nosebone"},
            {"Tailgrab Tweak Down", "Tailgrab_Nosebone"}
        };

        if (tweakTricksDictionary.ContainsKey(currentGrab + " " + tweakButtonName))
        {
            return tweakTricksDictionary[currentGrab + " " + tweakButtonName];
        }
        return string.Empty;
    }

    //Do not change! Just add
    public static string[] GetTweakButtonsToActivate(string grabName)
    {
        // Null or empty input returns an empty array before the table is built.
        if (grabName == null || grabName.Length == 0)
        {
            return new string[0];
        }
        Debug.Log("LOOK HERE " + grabName);
        // Only Mute enables "Tweak Left"; the other grabs enable Up, Right and Down. Nosegrab has
        // no entry, so it gets an empty array.
        Dictionary<string, string[]> tweakButtonsToActivate = new Dictionary<string, string[]>
        {
            {"Backside", new[] {"Tweak Up", "Tweak Right", "Tweak Down"}},
            {"Indy", new[] {"Tweak Up", "Tweak Right", "Tweak Down"}},
            {"Mute", new[] {"Tweak Left", "Tweak Up", "Tweak Right", "Tweak Down"}},
            {"Stalefish", new[] {"Tweak Up", "Tweak Right", "Tweak Down"}},
            {"Tailgrab", new[] {"Tweak Up", "Tweak Right", "Tweak Down"}}
        };

        return tweakButtonsToActivate.ContainsKey(grabName) ? tweakButtonsToActivate[grabName] : new string[0];
    }

    public static int GetScoreForTakeoffTrickWithRotation(string takeoffTrickName, float rotation)
    {
        rotation = Mathf.Abs(rotation);
        // Whole multiples of 180 set the multiplier, and anything below 180 counts as 1. For
        // example, -540 becomes 540 and gives 3, so a 1000-point trick scores 3000; 359 gives 1,
        // and 90 also gives 1.
        float rotationMultiplier = rotation >= 180 ? (int) (rotation / 180) : 1;
        return (int)(GetScoreForTakeoffTrick(takeoffTrickName) * rotationMultiplier);
    }

    public static int GetScoreForTakeoffTrick(string takeoffTrickName)
    {
        Dictionary<string, int> trickScoreDictionary = new Dictionary<string, int>
        {
            {"Ollie_edited", 1000},
            {"Kickflip_edited", 1000},
            {"Treflip_edited", 1000},
            {"KickflipVarial_edited", 1000},
            {"PopShuveIt_edited", 1000},
            {"Heelflip_edited", 1000},
            {"Heelflip_Varial_edited", 1000},
            {"FS_PopShuvIt_edited", 1000},
            {"Nollie_edited", 1000},
            {"Nollie_Kickflip_edited", 1000},
            {"Nollie_Heelflip_edited", 1000},
            {"Frontflip_edited", 1000},
            {"Backflip_edited", 1000},
            {"Ollie_Qtr_edited", 1000},
            {"Kickflip_Qtr_edited", 1000},
            {"Treflip_Qtr_edited", 1000},
            {"KickflipVarial_Qtr_edited", 1000},
            {"FS_PopShuvIt_Qtr_edited", 1000},
            {"PopShuvIt_Qtr_edited", 1000},
            {"Heelflip_Qtr_edited", 1000},
            {"HeelflipVarial_Qtr_edited", 1000},
            {"Nollie_Qtr_edited", 1000},
            {"Nollie_Kickflip_Qtr_edited", 1000},
            {"Nollie_Kickflip_Varial_Qtr_edited", 1000},
            {"Nollie_Heelflip_Qtr_edited", 1000},
            {"Nollie_PopShuvIt_Qtr_edited", 1000},
            {"Nollie_Heelflip_Varial_Qtr_edited", 1000},
            {"Nollie_FS_PopShuvIt_Qtr_edited", 1000}
        };

        // Unknown names score 0, which makes the rotation-based score 0 as well regardless of
        // rotation.
        return trickScoreDictionary.ContainsKey(takeoffTrickName) ? trickScoreDictionary[takeoffTrickName] : 0;
    }

    public static int GetScoreForGrabTrick(string grabtrickName)
    {
        Dictionary<string, int> trickScoreDictionary = new Dictionary<string, int>
        {
            {"Backside", 500},
            {"Stalefish", 500},
            {"Nosegrab", 500},
            {"Mute", 500},
            {"Indy", 500},
            {"Tailgrab", 500},
            {"BS_Grab_Method", 250},
            {"BS_Grab_Melon", 250},
            {"Lien_crossbone", 250},
            {"Indy_Tuck_Knee", 250},
            {"Indy_Nosebone", 250},
            {"Mute_Body_Varial", 250},
            {"Mute_Japan", 250},
            {"Mute_Stiffy", 250},
            {"Mute_Nosebone", 250},
            {"TuckKnee", 250},
            {"Nosebone", 250},
            {"Tailgrab_Nosebone", 250}
        };

        // Base grabs score 500 and tweak variants 250; a name missing from the table scores 0.
        return trickScoreDictionary.ContainsKey(grabtrickName) ? trickScoreDictionary[grabtrickName] : 0;
    }
}
