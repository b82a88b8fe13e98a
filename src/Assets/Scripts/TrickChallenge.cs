/*
 * Tracks one challenge made of three lists of required tricks: take-off, gap and quarter. During a
 * run, the game calls the On* handlers with each trick it detects. Each handler scans the matching
 * list, filters by name, rotation, phase and sometimes stance, and passes every hit to
 * CompleteTrick. CompleteTrick counts repetitions, marks the trick completed once its target count
 * is reached and returns that trick's ids. ChallengeCompleted then reads the completed flags,
 * together with the run limit, to decide the result.
 */
using System.Collections.Generic;

public class TrickChallenge : IMegarampChallenge
{
    private string _challengeNameToDisplay;
    /// <summary>
    /// The take-off list is scanned by both OnTakeoff and OnPreQuarterTakeoff, which tell entries
    /// apart only by gamePhase. The gap list is shared by OnGrabOnGap and OnTweakOnGap, and the
    /// quarter list by OnGrabOnQuarter and OnTweakOnQuarter.
    /// </summary>
    private LinkedList<MegarampTrick> _takeOffTricks;
    private LinkedList<MegarampTrick> _gapTricks;
    private LinkedList<MegarampTrick> _quarterTricks;
    /// <summary>
    /// When true, ChallengeCompleted passes as soon as any one non-empty list is fully done; when
    /// false, all three lists must be done.
    /// </summary>
    private bool _mustCompleteAtLeastOne;
    private int _maxNumberOfRuns;
    private int _megasEarned;

    /// <summary>
    /// This constructor leaves all three lists null, so the matching methods and ChallengeCompleted
    /// would throw a NullReferenceException until the lists are set.
    /// </summary>
    public TrickChallenge()
    {
    }

    public TrickChallenge(string name, LinkedList<MegarampTrick> takeoffTricks, LinkedList<MegarampTrick> gapTricks, LinkedList<MegarampTrick> quarterTricks, bool mustCompleteAtLeastOne, int maxNumberOfRuns, int megas)
    {
        _challengeNameToDisplay = name;
        _takeOffTricks = takeoffTricks;
        _gapTricks = gapTricks;
        _quarterTricks = quarterTricks;
        _mustCompleteAtLeastOne = mustCompleteAtLeastOne;
        _maxNumberOfRuns = maxNumberOfRuns;
        _megasEarned = megas;
    }

    public int GetNumberOfMegas()
    {
        return _megasEarned;
    }

    /// <summary>
    /// Reads the global run counter rather than a count kept here. For example, max 3 with 1 run
    /// done gives 2; the result can go negative once the counter passes the maximum.
    /// </summary>
    public int RemainingNumberOfRuns()
    {
        return _maxNumberOfRuns - Global.CURRENT_NUMBER_OF_RUNS;
    }

    public void OnDrop()
    {
    }

    public LinkedList<int> OnTakeoff(string takeOffTrickName, float rotation, E_TRICK_SWITCH isSwitch)
    {
        // Strips the quarter suffix so a quarter variant such as "Ollie_Qtr_edited" matches a list
        // entry for "Ollie_edited"; the entry names are stripped the same way below.
        takeOffTrickName = takeOffTrickName.Replace("_Qtr", string.Empty);
        MyDebug.Log("Checking OnTakeoff: " + takeOffTrickName + " " + rotation + " " + isSwitch);
        LinkedList<int> result = new LinkedList<int>();
        foreach (MegarampTrick trick in this._takeOffTricks)
        {
            bool checkRotation = trick.rotation == rotation;
            // On EASY only the magnitude has to match, so a detected -360 satisfies an entry of
            // 360.
            if (Global.GAME_DIFFICULTY == E_GAME_DIFFICULTY.EASY)
            {
                checkRotation = UnityEngine.Mathf.Abs(trick.rotation) == UnityEngine.Mathf.Abs(rotation);
            }
            // An empty trick name matches any trick, and an entry rotation of -1 matches any
            // rotation. Both wildcards can be combined in one entry.
            if ((trick.trickName.Length <= 0 || trick.trickName.Replace("_Qtr", string.Empty).Equals(takeOffTrickName)) && (checkRotation || trick.rotation == -1))
            {
                if (trick.gamePhase == E_TRICK_PHASE.TAKE_OFF || trick.gamePhase == E_TRICK_PHASE.ANY)
                {
                    // E_TRICK_SWITCH.ANY accepts both stances; otherwise the detected stance must
                    // equal the entry's.
                    if (trick.trickSwitch == isSwitch || trick.trickSwitch == E_TRICK_SWITCH.ANY)
                    {
                        CompleteTrick(trick, ref result);
                    }
                }
            }
            MyDebug.LogError(trick.trickName + " " + trick.completed);
        }
        return result;
    }

    public LinkedList<int> OnGrabOnGap(string grabTrickName, float rotation)
    {
        MyDebug.Log("Checking OnGrabOnGap " + grabTrickName + " " + rotation);
        LinkedList<int> result = new LinkedList<int>();
        foreach (MegarampTrick trick in this._gapTricks)
        {
            bool checkRotation = trick.rotation == rotation;
            if (Global.GAME_DIFFICULTY == E_GAME_DIFFICULTY.EASY)
            {
                checkRotation = UnityEngine.Mathf.Abs(trick.rotation) == UnityEngine.Mathf.Abs(rotation);
            }
            // Unlike the take-off check, grab names are compared as given, with no suffix
            // stripping, and stance is not checked.
            if ((trick.trickName.Length <= 0 || trick.trickName.Equals(grabTrickName)) && (checkRotation || trick.rotation == -1))
            {
                if (trick.gamePhase == E_TRICK_PHASE.GAP || trick.gamePhase == E_TRICK_PHASE.ANY)
                {
                    CompleteTrick(trick, ref result);
                }
            }
        }
        return result;
    }

    public void OnLanding()
    {
    }

    public LinkedList<int> OnPreQuarterTakeoff(string takeOffTrickName, float rotation, E_TRICK_SWITCH isSwitch)
    {
        takeOffTrickName = takeOffTrickName.Replace("_Qtr", string.Empty);
        MyDebug.Log("Checking OnPreQuarterTakeoff " + takeOffTrickName + " " + rotation + " " + isSwitch);
        LinkedList<int> result = new LinkedList<int>();
        // Scans the take-off list, not the quarter list, so pre-quarter requirements must be
        // stored there with phase PRE_QUARTER or ANY.
        foreach (MegarampTrick trick in this._takeOffTricks)
        {
            bool checkRotation = trick.rotation == rotation;
            if (Global.GAME_DIFFICULTY == E_GAME_DIFFICULTY.EASY)
            {
                checkRotation = UnityEngine.Mathf.Abs(trick.rotation) == UnityEngine.Mathf.Abs(rotation);
            }
            if ((trick.trickName.Length <= 0 || trick.trickName.Replace("_Qtr", string.Empty).Equals(takeOffTrickName)) && (checkRotation || trick.rotation == -1))
            {
                if (trick.gamePhase == E_TRICK_PHASE.PRE_QUARTER || trick.gamePhase == E_TRICK_PHASE.ANY)
                {
                    if (trick.trickSwitch == isSwitch || trick.trickSwitch == E_TRICK_SWITCH.ANY)
                    {
                        CompleteTrick(trick, ref result);
                    }
                }
            }
            MyDebug.LogError(trick.trickName + " " + trick.completed);
        }
        return result;
    }

    public LinkedList<int> OnGrabOnQuarter(string grabTrickName, float rotation)
    {
        MyDebug.Log("Checking OnGrabOnQuarter " + grabTrickName + " " + rotation);
        LinkedList<int> result = new LinkedList<int>();
        foreach (MegarampTrick trick in this._quarterTricks)
        {
            bool checkRotation = trick.rotation == rotation;
            if (Global.GAME_DIFFICULTY == E_GAME_DIFFICULTY.EASY)
            {
                checkRotation = UnityEngine.Mathf.Abs(trick.rotation) == UnityEngine.Mathf.Abs(rotation);
            }
            if ((trick.trickName.Length <= 0 || trick.trickName.Equals(grabTrickName)) && (checkRotation || trick.rotation == -1))
            {
                if (trick.gamePhase == E_TRICK_PHASE.QUARTER || trick.gamePhase == E_TRICK_PHASE.ANY)
                {
                    CompleteTrick(trick, ref result);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Shared by every handler. Each call counts one match, and the trick's ids are added to the
    /// handler's result only from the call that reaches the required count onward.
    /// </summary>
    private void CompleteTrick(MegarampTrick trick, ref LinkedList<int> completedIndexes)
    {
        // check if the trick should be done what number of times
        trick.currentNumberOfTimesTheTrickGotDone++;
        // With numberOfTimesToDoTrick 2, the first match leaves the count at 1 and returns early.
        // The second match reaches 2, marks the trick completed and adds its ids. Any later match
        // also adds the ids again, because the count stays at or above the target.
        if (trick.currentNumberOfTimesTheTrickGotDone < trick.numberOfTimesToDoTrick) {
            return;
        }
        // otherwise mark the trick as completed
        MyDebug.Log("Completed challenge trick: " + trick.trickName);
        trick.completed = true;
        // A trick can carry several ids, so one completion may add more than one entry to the
        // result.
        foreach (int subIndex in trick.trickIds)
        {
            completedIndexes.AddLast(subIndex);
        }
    }

    public bool OnEnd()
    {
        MyDebug.Log("Checking OnEnd ");
        return true;
    }

    public LinkedList<int> OnGrabEnd()
    {
        MyDebug.Log("Checking OnGrabEnd ");
        // Callers get null here, not an empty list, and must check for it before iterating.
        return null;
    }

    public LinkedList<int> OnTweakOnGap(string grabTrickName, float rotation)
    {
        MyDebug.Log("Checking OnTweakOnGap " + grabTrickName + " " + rotation);
        LinkedList<int> result = new LinkedList<int>();
        foreach (MegarampTrick trick in this._gapTricks)
        {
            // The tweak rotation test differs from the grab one: any negative entry rotation
            // counts as a wildcard, and EASY difficulty does not relax the comparison.
            if ((trick.trickName.Length <= 0 || trick.trickName.Equals(grabTrickName)) && (trick.rotation == rotation || trick.rotation < 0))
            {
                if (trick.gamePhase == E_TRICK_PHASE.GAP || trick.gamePhase == E_TRICK_PHASE.ANY)
                {
                    CompleteTrick(trick, ref result);
                }
            }
        }
        return result;
    }

    public LinkedList<int> OnTweakOnQuarter(string grabTrickName, float rotation)
    {
        MyDebug.Log("Checking OnTweakOnQuarter " + grabTrickName + " " + rotation);
        LinkedList<int> result = new LinkedList<int>();
        foreach (MegarampTrick trick in this._quarterTricks)
        {
            if ((trick.trickName.Length <= 0 || trick.trickName.Equals(grabTrickName)) && (trick.rotation == rotation || trick.rotation < 0))
            {
                if (trick.gamePhase == E_TRICK_PHASE.QUARTER || trick.gamePhase == E_TRICK_PHASE.ANY)
                {
                    CompleteTrick(trick, ref result);
                }
            }
        }
        return result;
    }

    public bool ChallengeCompleted(int numberOfRunsDone)
    {
        // The run limit is inclusive: 3 runs done against a maximum of 3 still passes. In the
        // at-least-one mode, the Count checks keep an empty list from counting as done. In the
        // all-lists mode, an empty list passes because its helper returns true.
        return numberOfRunsDone <= _maxNumberOfRuns && (_mustCompleteAtLeastOne
            ? (_takeOffTricks.Count > 0 && CompletedTakeoffTricks() || _gapTricks.Count > 0 && CompletedGapTricks() ||
               _quarterTricks.Count > 0 && CompletedQuarterTricks())
            : (CompletedTakeoffTricks() && CompletedGapTricks() &&
               CompletedQuarterTricks()));
    }

    /// <summary>
    /// Returns true for an empty list, since the loop never runs; CompletedQuarterTricks and
    /// CompletedGapTricks behave the same way.
    /// </summary>
    private bool CompletedTakeoffTricks()
    {
        foreach (MegarampTrick trick in _takeOffTricks)
        {
            if (!trick.completed)
            {
                return false;
            }
        }
        return true;
    }

    private bool CompletedQuarterTricks()
    {
        foreach (MegarampTrick trick in _quarterTricks)
        {
            if (!trick.completed)
            {
                return false;
            }
        }
        return true;
    }

    private bool CompletedGapTricks()
    {
        foreach (MegarampTrick trick in _gapTricks)
        {
            if (!trick.completed)
            {
                return false;
            }
        }
        return true;
    }

    public string GetChallengeName()
    {
        return this._challengeNameToDisplay;
    }

    public int GetMaxNumberOfRuns()
    {
        return this._maxNumberOfRuns;
    }
}
