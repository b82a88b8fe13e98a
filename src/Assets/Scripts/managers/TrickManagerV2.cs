/*
 * Turns swipe-gesture sequences into trick names for BMX and skate runs, limits how far a trick
 * may rotate, and scores takeoff and air tricks. Each selector builds a lookup table on every call
 * and maps the incoming sequence string to a trick name. A private megas check then asks whether
 * the player's stored megas cover that trick's price in the trick lists held by
 * Global.playerPrefsRevamp; an unknown or unaffordable trick yields a fixed fallback name or an
 * empty string. The rotation cap reads the two tables filled by the constructor, picks one by game
 * phase and clamps the value by a megas tier. Scoring combines a base score table with rotation
 * and the ScoreDisplayManager multiplier, and GamePlayManager decides whether the bike or the
 * skateboard rules apply.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Its only state is the two rotation-cap tables filled once in the constructor; every other lookup
/// table is rebuilt on each call.
/// </summary>
public class TrickManagerV2
{
    #region private fields

    /// <summary>
    /// Degree caps read during the takeoff phases, keyed as "&lt;trick name&gt; &lt;True|False&gt;
    /// &lt;+|-&gt;", where the middle part is the switch flag and the sign is the rotation
    /// direction; for example "Ollie_edited False +" maps to 900.
    /// </summary>
    private Dictionary<string, int> _gapSkateRotations;
    /// <summary>
    /// Uses the same key format and is read during PRE_QUARTER; GetTrickCapRotation requires a key
    /// to exist here and in the gap table, so an entry added to only one table yields a cap of 0.
    /// </summary>
    private Dictionary<string, int> _quarterSkateRotations;

    #endregion

    #region class constructor

    public TrickManagerV2()
    {
        // Collection initializers call Add, so a repeated key throws when the constructor runs.
        // Every value is positive, so the negative bound of the later clamp never takes effect for
        // these entries.
        _gapSkateRotations = new Dictionary<string, int>
        {
            {"Ollie_edited False +", 900},
            {"Nollie_edited False +", 360},
            {"Kickflip_edited False +", 360},
            {"Heelflip_edited False +", 360},
            {"Nollie_FS_ShuveIt_edited False +", 360},
            {"PopShuveIt_edited False +", 360},
            {"Nollie_Kickflip_edited False +", 360},
            {"Nollie_Heelflip_edited False +", 360},

            {"Ollie_edited False -", 900},
            {"Nollie_edited False -", 360},
            {"Kickflip_edited False -", 360},
            {"Heelflip_edited False -", 360},
            {"Nollie_Kickflip_edited False -", 360},
            {"Nollie_Heelflip_edited False -", 360},
            {"PopShuveIt_edited False -", 360},

            {"Ollie_edited True +", 900},
            {"Nollie_edited True +", 540},
            {"Kickflip_edited True +", 360},
            {"Heelflip_edited True +", 360},
            {"Nollie_FS_ShuveIt_edited True +", 360},
            {"PopShuveIt_edited True +", 360},
            {"Nollie_Kickflip_edited True +", 360},
            {"Nollie_Heelflip_edited True +", 360},

            {"Ollie_edited True -", 720},
            {"Nollie_edited True -", 540},
            {"Kickflip_edited True -", 360},
            {"Heelflip_edited True -", 360},
            {"Nollie_Kickflip_edited True -", 540},
            {"Nollie_Heelflip_edited True -", 540},
            {"Nollie_FS_ShuveIt_edited True -", 360},

            {"Takeoff_Bike_edited True +", 900},
            {"Takeoff_Bike_edited True -", 900},
            {"Takeoff_Bike_edited False +", 900},
            {"Takeoff_Bike_edited False -", 900},
        };

        // Some entries differ from the gap table; for example "Nollie_edited True -" is 540 there
        // but 1080 here, so that trick gets a higher quarter cap before the megas clamp.
        _quarterSkateRotations = new Dictionary<string, int>
        {
            {"Ollie_edited False +", 540},
            {"Nollie_edited False +", 540},
            {"Kickflip_edited False +", 540},
            {"Heelflip_edited False +", 540},
            {"Nollie_FS_ShuveIt_edited False +", 360},
            {"PopShuveIt_edited False +", 360},
            {"Nollie_Kickflip_edited False +", 360},
            {"Nollie_Heelflip_edited False +", 360},

            {"Ollie_edited False -", 900},
            {"Nollie_edited False -", 540},
            {"Kickflip_edited False -", 540},
            {"Heelflip_edited False -", 540},
            {"Nollie_Kickflip_edited False -", 540},
            {"Nollie_Heelflip_edited False -", 540},
            {"PopShuveIt_edited False -", 360},

            {"Ollie_edited True +", 900},
            {"Nollie_edited True +", 540},
            {"Kickflip_edited True +", 360},
            {"Heelflip_edited True +", 360},
            {"Nollie_FS_ShuveIt_edited True +", 360},
            {"PopShuveIt_edited True +", 360},
            {"Nollie_Kickflip_edited True +", 360},
            {"Nollie_Heelflip_edited True +", 360},

            {"Ollie_edited True -", 720},
            {"Nollie_edited True -", 1080},
            {"Kickflip_edited True -", 540},
            {"Heelflip_edited True -", 540},
            {"Nollie_Kickflip_edited True -", 540},
            {"Nollie_Heelflip_edited True -", 540},
            {"Nollie_FS_ShuveIt_edited True -", 360},
            {"PopShuveIt_edited True -", 360},

            {"Takeoff_Bike_edited True +", 900},
            {"Takeoff_Bike_edited True -", 900},
            {"Takeoff_Bike_edited False +", 900},
            {"Takeoff_Bike_edited False -", 900},
        };
    }

    #endregion

    #region public methods

    #region takeoff midair/land tricks for gaps

    /// <summary>
    /// Keys are the two swipe directions joined by a space using the enum member names, so N then
    /// NONE gives "N NONE". A sequence with no entry, or one whose trick the player cannot afford,
    /// falls back to "Takeoff_Bike_edited".
    /// </summary>
    public string GetGapBmxTakeOffTrickName(string trickSequence)
    {
        // N N yields the double frontflip only if its real name is in the BMX trick list with a
        // price no higher than megasBMX; otherwise it falls back to the plain takeoff.
        var trickList = new Dictionary<string, string>
        {
            {E_SWIPE_DIRECTION.N + " " + E_SWIPE_DIRECTION.NONE, "Frontflip_Bike_edited"},

            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.E + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.S + " " + E_SWIPE_DIRECTION.NONE, "Backflip_Bike_edited"},
            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.W + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.NW + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},

            {E_SWIPE_DIRECTION.E + " " + E_SWIPE_DIRECTION.E, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.SW, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.SE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.NW + " " + E_SWIPE_DIRECTION.NW, "Takeoff_Bike_edited"},

            {E_SWIPE_DIRECTION.N + " " + E_SWIPE_DIRECTION.N, "Double_Frontflip_Bike_edited"},
            {E_SWIPE_DIRECTION.S + " " + E_SWIPE_DIRECTION.S, "Double_Backflip_Bike_edited"},
        };

        // The && short-circuits, so the megas check runs only for a known key; the fallback name
        // itself is returned without any megas check.
        return trickList.ContainsKey(trickSequence) && HasEnoughMegasToPerformBmxTrick(trickList[trickSequence])
            ? trickList[trickSequence]
            : "Takeoff_Bike_edited";
    }

    /// <summary>
    /// In the quarter table only S NONE selects a distinct trick ("Flair_edited"), and every other
    /// listed sequence, including N NONE, maps to the plain takeoff. N N and S S have no entries
    /// here, so they also fall back.
    /// </summary>
    public string GetQuarterBmxTakeOffTrickName(string trickSequence)
    {
        var trickList = new Dictionary<string, string>
        {
            {E_SWIPE_DIRECTION.N + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},

            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.E + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.S + " " + E_SWIPE_DIRECTION.NONE, "Flair_edited"},
            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.W + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.NW + " " + E_SWIPE_DIRECTION.NONE, "Takeoff_Bike_edited"},

            {E_SWIPE_DIRECTION.E + " " + E_SWIPE_DIRECTION.E, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.SW, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.SE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NE, "Takeoff_Bike_edited"},
            {E_SWIPE_DIRECTION.NW + " " + E_SWIPE_DIRECTION.NW, "Takeoff_Bike_edited"},
        };

        return trickList.ContainsKey(trickSequence) && HasEnoughMegasToPerformBmxTrick(trickList[trickSequence])
            ? trickList[trickSequence]
            : "Takeoff_Bike_edited";
    }

    #endregion

    #region grabs for gap/quarter

    /// <summary>
    /// Returns an empty string rather than a fallback name, so callers must treat empty as no grab.
    /// Opposite pairs such as N then S or E then W are separate keys, and each order is listed
    /// explicitly.
    /// </summary>
    public string GetBmxGrabTrickName(string trickSequence)
    {
        var trickList = new Dictionary<string, string>
        {
            {E_SWIPE_DIRECTION.N + " " + E_SWIPE_DIRECTION.NONE, "Xup"},
            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NONE, "Tobbogan"},
            {E_SWIPE_DIRECTION.E + " " + E_SWIPE_DIRECTION.NONE, "Invert"},

            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.NONE, "LookBack"},
            {E_SWIPE_DIRECTION.S + " " + E_SWIPE_DIRECTION.NONE, "No_Footer"},
            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.NONE, "TurnDown"},
            {E_SWIPE_DIRECTION.W + " " + E_SWIPE_DIRECTION.NONE, "CanCan"},
            {E_SWIPE_DIRECTION.NW + " " + E_SWIPE_DIRECTION.NONE, "Suicide_OneHand"},

            {E_SWIPE_DIRECTION.N + " " + E_SWIPE_DIRECTION.N, "TuckNoHander"},
            {E_SWIPE_DIRECTION.S + " " + E_SWIPE_DIRECTION.N, "Nothing"},
            {E_SWIPE_DIRECTION.N + " " + E_SWIPE_DIRECTION.S, "Nothing"},

            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NE, "SupermanSitgrab"},
            {E_SWIPE_DIRECTION.E + " " + E_SWIPE_DIRECTION.E, "Tailwhip"},
            {E_SWIPE_DIRECTION.E + " " + E_SWIPE_DIRECTION.W, "Cannonball"},
            {E_SWIPE_DIRECTION.W + " " + E_SWIPE_DIRECTION.E, "Cannonball"},

            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.SE, "NacNacSeatGrab"},
            {E_SWIPE_DIRECTION.S + " " + E_SWIPE_DIRECTION.S, "FrontPegGrab"},
        };

        return trickList.ContainsKey(trickSequence) && HasEnoughMegasToPerformBmxTrick(trickList[trickSequence])
            ? trickList[trickSequence]
            : string.Empty;
    }

    #endregion

    #region tweaks for gap/quarter

    /// <summary>
    /// Keys here have no space: the current grab name is followed directly by the direction name,
    /// so "Invert" plus S gives "InvertS", which maps to "Invert_OneFoot".
    /// </summary>
    public string GetBmxTweakTrickName(string trickSequence)
    {
        var trickList = new Dictionary<string, string>
        {
            {"Tailwhip" + E_SWIPE_DIRECTION.N, "Tailwhip_OneHand"},
            {"CanCan" + E_SWIPE_DIRECTION.N, "CanCan_OneHand"},
            {"FrontPegGrab" + E_SWIPE_DIRECTION.N, "FrontPegGrab_OneHand"},
            {"FrontPegGrab" + E_SWIPE_DIRECTION.S, "FrontPegGrab_OneFoot"},
            {"Invert" + E_SWIPE_DIRECTION.N, "Invert_OneHand"},
            {"Invert" + E_SWIPE_DIRECTION.S, "Invert_OneFoot"},
            {"LookBack" + E_SWIPE_DIRECTION.N, "LookBack_OneHand"},
            {"LookBack" + E_SWIPE_DIRECTION.S, "LookBack_OneFoot"},
            {"NacNacSeatGrab" + E_SWIPE_DIRECTION.N, "NacNacSeatGrab_OneHand"},
            {"No_Footer" + E_SWIPE_DIRECTION.N, "No_Footer_OneHand"},
            {"SupermanSitgrab" + E_SWIPE_DIRECTION.N, "SupermanSitgrab_OneHand"},
            {"TurnDown" + E_SWIPE_DIRECTION.N, "TurnDown_OneHand"},
            {"TuckNoHander" + E_SWIPE_DIRECTION.S, "TuckNoHander_OneFoot"},
            {"Xup" + E_SWIPE_DIRECTION.N, "Xup_OneHand"},
            {"Xup" + E_SWIPE_DIRECTION.S, "Xup_OneFoot"},
        };

        // Affordability is checked against a shared category entry, not against the tweak itself.
        // Names ending in "OneHand" are priced as "One Hander Tweak" and all others as "One Footer
        // Tweak", so "Xup_OneFoot" passes only if the one-footer category is affordable.
        return trickList.ContainsKey(trickSequence) && HasEnoughMegasToPerformBmxTrick(trickList[trickSequence].EndsWith("OneHand") ? "One Hander Tweak" : "One Footer Tweak")
            ? trickList[trickSequence]
            : string.Empty;
    }

    #endregion

    #region takeoff midair/land tricks for gap/quarter

    /// <summary>
    /// For skate gap takeoffs, a missing or unaffordable sequence falls back to "Ollie_edited",
    /// which is returned without a megas check. Opposite diagonals, such as SE then NW, select the
    /// shuvit variants.
    /// </summary>
    public string GetGapSkateTakeOffTrickName(string trickSequence)
    {
        var trickList = new Dictionary<string, string>
        {
            {E_SWIPE_DIRECTION.S + " " + E_SWIPE_DIRECTION.NONE, "Nollie_edited"},
            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.NONE, "Nollie_Kickflip_edited"},
            {E_SWIPE_DIRECTION.W + " " + E_SWIPE_DIRECTION.NONE, "PopShuveIt_edited"},
            {E_SWIPE_DIRECTION.NW + " " + E_SWIPE_DIRECTION.NONE, "Heelflip_edited"},
            {E_SWIPE_DIRECTION.N + " " + E_SWIPE_DIRECTION.NONE, "Ollie_edited"},
            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NONE, "Kickflip_edited"},
            {E_SWIPE_DIRECTION.E + " " + E_SWIPE_DIRECTION.NONE, "FS_PopShuveIt_edited"},
            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.NONE, "Nollie_Heelflip_edited"},

            {E_SWIPE_DIRECTION.W + " " + E_SWIPE_DIRECTION.W, "Treflip_edited"},
            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NE, "Kickflip_Varial_edited"},
            {E_SWIPE_DIRECTION.NW + " " + E_SWIPE_DIRECTION.NW, "Heelflip_Varial_edited"},

            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.SW, "Nollie_Kickflip_Varial_edited"},
            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.SE, "Nollie_Heelflip_Varial_edited"},

            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.NW, "Nollie_FS_ShuveIt_edited"},
            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.NE, "Nollie_PopShuveIt_edited"},

            {E_SWIPE_DIRECTION.N + " " + E_SWIPE_DIRECTION.N, "Frontflip_edited"},
            {E_SWIPE_DIRECTION.S + " " + E_SWIPE_DIRECTION.S, "Backflip_edited"},
        };

        return trickList.ContainsKey(trickSequence) && HasEnoughMegasToPerformSkateTrick(trickList[trickSequence])
            ? trickList[trickSequence]
            : "Ollie_edited";
    }

    /// <summary>
    /// Mirrors the gap table with "_Qtr" names and the fallback "Ollie_Qtr_edited"; it has no N N
    /// or S S flip entries, so those sequences fall back.
    /// </summary>
    public string GetQuarterSkateTakeOffTrickName(string trickSequence)
    {
        var trickList = new Dictionary<string, string>
        {
            {E_SWIPE_DIRECTION.S + " " + E_SWIPE_DIRECTION.NONE, "Nollie_Qtr_edited"},
            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.NONE, "Nollie_Kickflip_Qtr_edited"},
            {E_SWIPE_DIRECTION.W + " " + E_SWIPE_DIRECTION.NONE, "PopShuveIt_Qtr_edited"},
            {E_SWIPE_DIRECTION.NW + " " + E_SWIPE_DIRECTION.NONE, "Heelflip_Qtr_edited"},
            {E_SWIPE_DIRECTION.N + " " + E_SWIPE_DIRECTION.NONE, "Ollie_Qtr_edited"},
            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NONE, "Kickflip_Qtr_edited"},
            {E_SWIPE_DIRECTION.E + " " + E_SWIPE_DIRECTION.NONE, "FS_PopShuveIt_Qtr_edited"},
            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.NONE, "Nollie_Heelflip_Qtr_edited"},

            {E_SWIPE_DIRECTION.W + " " + E_SWIPE_DIRECTION.W, "Treflip_Qtr_edited"},
            {E_SWIPE_DIRECTION.NE + " " + E_SWIPE_DIRECTION.NE, "Kickflip_Varial_Qtr_edited"},
            {E_SWIPE_DIRECTION.NW + " " + E_SWIPE_DIRECTION.NW, "Heelflip_Varial_Qtr_edited"},

            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.SW, "Nollie_Kickflip_Varial_Qtr_edited"},
            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.SE, "Nollie_Heelflip_Varial_Qtr_edited"},

            {E_SWIPE_DIRECTION.SE + " " + E_SWIPE_DIRECTION.NW, "Nollie_FS_ShuveIt_Qtr_edited"},
            {E_SWIPE_DIRECTION.SW + " " + E_SWIPE_DIRECTION.NE, "Nollie_PopShuveIt_Qtr_edited"},
        };

        return trickList.ContainsKey(trickSequence) && HasEnoughMegasToPerformSkateTrick(trickList[trickSequence])
            ? trickList[trickSequence]
            : "Ollie_Qtr_edited";
    }

    #endregion

    #region grabs for gap/quarter

    /// <summary>
    /// Keys are single direction names with no second swipe, so "N" selects "Nosegrab"; SE and NW
    /// have no entry and yield an empty string.
    /// </summary>
    public string GetSkateGrabTrickName(string trickSequence)
    {
        var trickList = new Dictionary<string, string>
        {
            {E_SWIPE_DIRECTION.N + string.Empty, "Nosegrab"},
            {E_SWIPE_DIRECTION.NE + string.Empty, "Backside_Grab"},
            {E_SWIPE_DIRECTION.E + string.Empty, "Indy"},
            {E_SWIPE_DIRECTION.S + string.Empty, "Tailgrab"},
            {E_SWIPE_DIRECTION.SW + string.Empty, "Stalefish"},
            {E_SWIPE_DIRECTION.W + string.Empty, "Mute"},
        };

        return trickList.ContainsKey(trickSequence) && HasEnoughMegasToPerformSkateTrick(trickList[trickSequence])
            ? trickList[trickSequence]
            : string.Empty;
    }

    #endregion

    #region tweaks for gap/quarter

    /// <summary>
    /// The key is the grab name followed by a direction with no separator, so "Mute" plus E gives
    /// "MuteE". Several keys share a result: Indy with S or W both give "Indy_Tuck_Knee". Unlike
    /// the BMX tweaks, the megas check uses the tweak name itself.
    /// </summary>
    public string GetSkateTweakTrickName(string trickSequence)
    {
        var trickList = new Dictionary<string, string>
        {
            {"Backside_Grab" + E_SWIPE_DIRECTION.SW, "BS_Grab_Method"},
            {"Backside_Grab" + E_SWIPE_DIRECTION.S, "BS_Grab_Melon"},
            {"Backside_Grab" + E_SWIPE_DIRECTION.W, "Lien_crossbone"},

            {"Indy" + E_SWIPE_DIRECTION.S, "Indy_Tuck_Knee"},
            {"Indy" + E_SWIPE_DIRECTION.N, "Indy_Nosebone"},
            {"Indy" + E_SWIPE_DIRECTION.W, "Indy_Tuck_Knee"},

            {"Mute" + E_SWIPE_DIRECTION.N, "Mute_Body_Varial_edited"},
            {"Mute" + E_SWIPE_DIRECTION.S, "Mute_Japan"},
            {"Mute" + E_SWIPE_DIRECTION.E, "Mute_Stiffy"},
            {"Mute" + E_SWIPE_DIRECTION.W, "Mute_Nosebone"},

            {"Tailgrab" + E_SWIPE_DIRECTION.N, "Tailgrab_Nosebone"},
            {"Tailgrab" + E_SWIPE_DIRECTION.E, "Tailgrab_Nosebone"},
            {"Tailgrab" + E_SWIPE_DIRECTION.W, "Tailgrab_Nosebone"},

            {"Stalefish" + E_SWIPE_DIRECTION.N, "Stalefish_Tuck_Knee"},
            {"Stalefish" + E_SWIPE_DIRECTION.E, "Stalefish_nosebone"},
            {"Stalefish" + E_SWIPE_DIRECTION.SE, "Stalefish_Tuck_Knee"},
        };

        return trickList.ContainsKey(trickSequence) && HasEnoughMegasToPerformSkateTrick(trickList[trickSequence])
            ? trickList[trickSequence]
            : string.Empty;
    }

    #endregion

    /// <summary>
    /// Returns the cap in degrees for the given trick, stance and direction, limited by the
    /// player's megas for the current vehicle. It logs an error and returns 0 when the key is
    /// missing or the phase is neither a takeoff phase nor PRE_QUARTER.
    /// </summary>
    public int GetTrickCapRotation(E_GAME_PHASE phase, string trickName, bool isSwitch, E_ROTATION_DIRECTION rotationDirection)
    {
        // Stripping "_Qtr" lets quarter takeoff names share keys with gap names, so
        // "Kickflip_Qtr_edited" becomes "Kickflip_edited".
        trickName = trickName.Replace("_Qtr", string.Empty);
        // Any direction other than CW, including NONE, maps to "-"; for example Ollie_edited,
        // switch, CCW gives "Ollie_edited True -".
        var key = trickName + " " + (isSwitch ? "True" : "False") + " " + (rotationDirection == E_ROTATION_DIRECTION.CW ? "+" : "-");

        // Both tables must hold the key whatever the phase. "PopShuveIt_edited True -" is only in
        // the quarter table, so it yields 0 even in PRE_QUARTER, and names absent from both, such
        // as Treflip or the varial tricks, also yield 0.
        if (!_gapSkateRotations.ContainsKey(key) || !_quarterSkateRotations.ContainsKey(key))
        {
            MyDebug.LogError("Key \"" + key + "\" not found! Returning 0 cap rotation!");
            return 0;
        }

        // This starting value is overwritten on every path that reaches the clamp.
        int returnValue = 1080;

        // SECOND_TAKEOFF reuses the gap caps.
        if (phase == E_GAME_PHASE.TAKE_OFF || phase == E_GAME_PHASE.SECOND_TAKEOFF)
        {
            returnValue = _gapSkateRotations[key];
        }
        else if (phase == E_GAME_PHASE.PRE_QUARTER)
        {
            returnValue = _quarterSkateRotations[key];
        }
        else
        {
            MyDebug.LogError("Game phase not valid! Returning 0 cap rotation!");
            return 0;
        }

        // The vehicle comes from GamePlayManager at call time, not from the trick name, so a bike
        // trick name passed while skating is clamped by skate megas.
        if (GamePlayManager.instance.PlayingWithBike)
        {
            var megas = Global.playerPrefsRevamp.megasBMX;

            // The BMX tiers work like this: megasBMX 600 fails the 350 and 550 tests and meets the
            // 825 test, so the limit is 540, and a table value of 900 is clamped to 540.
            var maxTrickRotation = megas < 350 ? 180 : megas < 550 ? 360 : megas < 825 ? 540 : megas < 1650 ? 720 : megas < 1950 ? 900 : 1080;

            returnValue = Mathf.Clamp(returnValue, -maxTrickRotation, maxTrickRotation);
        }
        else
        {
            var megas = Global.playerPrefsRevamp.megasSkate;

            // The skate tiers differ: megasSkate 500 is under 675, so the limit is 360 and
            // "Ollie_edited False +" (900 in the gap table) returns 360. At 1950 megas or more,
            // either vehicle allows 1080.
            var maxTrickRotation = megas < 300 ? 180 : megas < 675 ? 360 : megas < 1450 ? 540 : megas < 1700 ? 720 : megas < 1950 ? 900 : 1080;

            returnValue = Mathf.Clamp(returnValue, -maxTrickRotation, maxTrickRotation);
        }

        MyDebug.Log("Rotation cap for " + trickName + " is " + returnValue);

        return returnValue;
    }

    // calcula a pontuacao que o trick levantamento deve ter
    public int GetScoreForTakeoffTrickWithRotation(string takeoffTrickName, float rotation)
    {
        // The sign is dropped so that CW and CCW rotations score alike.
        rotation = Mathf.Abs(rotation);

        var rotationMultiplier = 0f;
        int trickScoreWithRotationMultiplier = 0;

        // This is read up front, but the bike TAKE_OFF branch does not apply it.
        var currentMultiplier = ScoreDisplayManager.instance.CurrentMultiplier;

        if (GamePlayManager.instance.PlayingWithBike)
        {
            // Only TAKE_OFF uses the per-360 formula; every other phase, including SECOND_TAKEOFF,
            // uses the exact-value table below.
            if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF)
            {
                // Counts full 360-degree turns by truncation. For example, 750 degrees gives 2 and
                // adds 4000, so "Takeoff_Bike_edited" (4000) scores 8000 with no multiplier.
                rotationMultiplier = rotation > 0 ? (int)(rotation / 360) : 0;
                var trickScoreRotation = (int)(rotationMultiplier * 2000);

                trickScoreWithRotationMultiplier = GetScoreForTakeoffTrick(takeoffTrickName) + trickScoreRotation;
            }
            else
            {
                // The float keys must match exactly, so only rotations of precisely 0, 180, 540 or
                // 900 earn a bonus; 360 or 539.9 add nothing.
                var rotationScoreValue = new Dictionary<float, int>
                {
                    {0, 0},
                    {180, 2000},
                    {540, 4000},
                    {900, 6000},
                };

                // For example, "Backflip_Bike_edited" at 540 gives (4000 + 4000) times the current
                // multiplier, which is 16000 at multiplier 2.
                trickScoreWithRotationMultiplier = (GetScoreForTakeoffTrick(takeoffTrickName) + (rotationScoreValue.ContainsKey(rotation) ? rotationScoreValue[rotation] : 0)) * currentMultiplier;
            }
        }
        else
        {
            // Counts half turns by truncation with a floor of 1, so any rotation under 180 scores
            // the base once. For example, "Kickflip_edited" (2000) at 370 degrees gives 2, for
            // 2000 × 2 × multiplier.
            rotationMultiplier = rotation >= 180 ? (int)(rotation / 180) : 1;

            trickScoreWithRotationMultiplier = (int)(GetScoreForTakeoffTrick(takeoffTrickName) * rotationMultiplier * currentMultiplier);
        }

        return trickScoreWithRotationMultiplier;
    }

    /// <summary>
    /// Base score by exact takeoff name. Gap names and "_Qtr" names share values, and any name not
    /// listed, including the double-flip bike names returned above, scores 0.
    /// </summary>
    public int GetScoreForTakeoffTrick(string takeoffTrickName)
    {
        var scoreDictionary = new Dictionary<string, int>
        {
            {"Ollie_edited", 1000},
            {"Kickflip_edited", 2000},
            {"Heelflip_edited", 2000},
            {"PopShuveIt_edited", 1500},
            {"FS_PopShuveIt_edited", 1500},
            {"Treflip_edited", 5000},
            {"Kickflip_Varial_edited", 4000},
            {"Heelflip_Varial_edited", 4000},
            {"Nollie_edited", 1500},
            {"Nollie_Kickflip_edited", 2000},
            {"Nollie_Heelflip_edited", 2000},
            {"Nollie_PopShuveIt_edited", 1500},
            {"Nollie_FS_ShuveIt_edited", 1500},
            {"Nollie_Kickflip_Varial_edited", 4000},
            {"Nollie_Heelflip_Varial_edited", 4000},
            {"Backflip_edited", 4000},
            {"Frontflip_edited", 6000},
            
            // Skate takeoffs
            {"Ollie_Qtr_edited", 1000},
            {"Kickflip_Qtr_edited", 2000},
            {"Heelflip_Qtr_edited", 2000},
            {"PopShuveIt_Qtr_edited", 1500},
            {"FS_PopShuveIt_Qtr_edited", 1500},
            {"Treflip_Qtr_edited", 5000},
            {"Kickflip_Varial_Qtr_edited", 4000},
            {"Heelflip_Varial_Qtr_edited", 4000},
            {"Nollie_Qtr_edited", 1500},
            {"Nollie_Kickflip_Qtr_edited", 2000},
            {"Nollie_Heelflip_Qtr_edited", 2000},
            {"Nollie_PopShuveIt_Qtr_edited", 1500},
            {"Nollie_FS_ShuveIt_Qtr_edited", 1500},
            {"Nollie_Kickflip_Varial_Qtr_edited", 4000},
            {"Nollie_Heelflip_Varial_Qtr_edited", 4000},

            {"Takeoff_Bike_edited", 4000},
            {"Backflip_Bike_edited", 4000},
            {"Frontflip_Bike_edited", 4000},
            {"Flair_edited", 4000},
            {"Frontflip_Flair", 4000},
            {"Double_Flair", 7000},
            
            {"Switch_Hander", 1500},
            {"Cannonball", 3000},
            {"Heelclicker", 3000},
        };

        return scoreDictionary.ContainsKey(takeoffTrickName) ? scoreDictionary[takeoffTrickName] : 0;
    }

    /// <summary>
    /// Base score for grabs by exact name; tweak names such as "Invert_OneHand" are not keys here
    /// and score 0 if passed as they are.
    /// </summary>
    public int GetScoreForAirTrick(string grabtrickName)
    {
        var scoreDictionary = new Dictionary<string, int>
        {
            {"Backside_Grab", 2000},
            {"Indy", 1000},
            {"Mute", 1500},
            {"Stalefish", 2000},
            {"Nosegrab", 1500},
            {"Tailgrab", 1500},
            {"Christ_Air", 3000},
            {"Frigid", 3000},
            {"Rocket_Air", 3000},
            {"Judo", 3000},
            {"Superman", 3000},
            {"SupermanSitgrab", 3500},
            {"No_Footer", 1000},
            {"TurnDown", 1500},
            {"LookBack", 1500},
            {"Tobbogan", 1500},
            {"FrontPegGrab", 2000},
            {"Invert", 1500},
            {"NacNacSeatGrab", 3500},
            {"Xup", 1000},
            {"Suicide_OneHand", 1500},
            {"CanCan", 1500},
            {"Barspin", 3000},
            {"Tailwhip", 3000},
            {"Nothing", 3000},
        };

        return scoreDictionary.ContainsKey(grabtrickName) ? scoreDictionary[grabtrickName] : 0;
    }

    /// <summary>
    /// A case-sensitive substring test, so any name containing "Varial", such as
    /// "Mute_Body_Varial_edited" or "Nollie_Kickflip_Varial_Qtr_edited", counts.
    /// </summary>
    public static bool IsVarial(string trickName)
    {
        return trickName.Contains("Varial");
    }

    /// <summary>
    /// Matches "Shuve" anywhere, covering both the "PopShuveIt" and the "FS_ShuveIt" names.
    /// </summary>
    public static bool IsShuveIt(string trickName)
    {
        return trickName.Contains("Shuve");
    }

    #endregion

    #region private utility methods

    /// <summary>
    /// Gets the real name from DisplayTricksManager and falls back to the name passed in when that
    /// comes back empty. It then scans the BMX trick list for the first matching id and compares
    /// that price with megasBMX; a trick absent from the list counts as unaffordable, which sends
    /// the selectors to their fallback.
    /// </summary>
    private bool HasEnoughMegasToPerformBmxTrick(string trickName)
    {
        var realTrickName = DisplayTricksManager.instance.GetTrickRealName(trickName);
        if (realTrickName.Length == 0) realTrickName = trickName;

        foreach (var t in Global.playerPrefsRevamp.rm.tricksBMX)
        {
            if (t.id.Equals(realTrickName))
            {
                // A price equal to the stored megas counts as affordable.
                return t.price <= Global.playerPrefsRevamp.megasBMX;
            }
        }

        return false;
    }

    /// <summary>
    /// Scans the skate list against megasSkate in the same way, but uses the real name as returned,
    /// with no fallback to the name passed in.
    /// </summary>
    private bool HasEnoughMegasToPerformSkateTrick(string trickName)
    {
        var realTrickName = DisplayTricksManager.instance.GetTrickRealName(trickName);

        foreach (var t in Global.playerPrefsRevamp.rm.tricksSkate)
        {
            if (t.id.Equals(realTrickName))
            {
                return t.price <= Global.playerPrefsRevamp.megasSkate;
            }
        }

        return false;
    }

    #endregion

    #region enums

    /// <summary>
    /// GetTrickCapRotation distinguishes only CW; CCW and NONE build the same "-" key.
    /// </summary>
    public enum E_ROTATION_DIRECTION : byte
    {
        CW,
        CCW,
        NONE,
    }

    /// <summary>
    /// Member names appear in every sequence key through enum-to-string concatenation, so renaming
    /// a member changes the strings that callers must send. HOLD appears in no table here, so
    /// sequences that use it fall back.
    /// </summary>
    public enum E_SWIPE_DIRECTION : byte
    {
        N,
        NE,
        E,
        SE,
        S,
        SW,
        W,
        NW,
        NONE,
        HOLD,
    }

    #endregion
}
