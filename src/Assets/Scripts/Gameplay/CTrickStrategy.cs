/*
 * Declares the callbacks a game mode or challenge receives as a run moves through drop, takeoff,
 * gap, quarter, landing and end, and the queries for its name and run counts. The enums that
 * follow name game phases, switch stance options and trick phases. Several of their members are
 * aliases that share a value.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * Interface to be implemented by each game mode or challenge.
 */
public interface IMegarampChallenge
{
	void OnDrop();
    /// <summary>
    /// The trick callbacks return lists of ints to the caller.
    /// </summary>
    LinkedList<int> OnTakeoff (string takeOffTrickName, float rotation, E_TRICK_SWITCH isSwitch);
    LinkedList<int> OnGrabOnGap(string grabTrickName, float rotation);
	void OnLanding();
    LinkedList<int> OnPreQuarterTakeoff (string takeOffTrickName, float rotation, E_TRICK_SWITCH isSwitch);
    LinkedList<int> OnGrabOnQuarter (string grabTrickName, float rotation);
	bool OnEnd();
    LinkedList<int> OnGrabEnd();
    LinkedList<int> OnTweakOnGap(string grabTrickName, float rotation);
    LinkedList<int> OnTweakOnQuarter(string grabTrickName, float rotation);
	/// <summary>
	/// Takes the number of runs already performed.
	/// </summary>
	bool ChallengeCompleted(int numOfPerformedRunsSoFar);

    string GetChallengeName();
    int GetMaxNumberOfRuns();
	int RemainingNumberOfRuns();
	int GetNumberOfMegas();
}

public enum E_GAME_PHASE :byte
{
    /// <summary>
    /// DROP, BOOST, PRE_DROP, PLAY and NONE all equal 0, so comparisons and switch cases cannot
    /// tell them apart.
    /// </summary>
    DROP = 0,
    BOOST = DROP,
    PRE_DROP = DROP,
    PLAY = DROP,
    NONE = DROP,
    PRE_TAKEOFF,
    TAKE_OFF,
    GAP,
    LANDING,
    PRE_QUARTER,
    QUARTER,
    END,
    CINEMATIC,
		SECOND_TAKEOFF
}


public enum E_TRICK_SWITCH :byte
{
    NO_SWITCH = 0,
    SWITCH,
    ANY,
    /// <summary>
    /// YES is the same value as ANY, ONLY the same as SWITCH, and NO the same as NO_SWITCH.
    /// </summary>
    YES = ANY,
    ONLY = SWITCH,
    NO = NO_SWITCH
};

public enum E_TRICK_PHASE :byte
{
    ANY = 0,
    TAKE_OFF,
    PRE_QUARTER,
    GAP,
    QUARTER,
    /// <summary>
    /// AIR is the same as ANY (0), and LANDING is the same as PRE_QUARTER (2).
    /// </summary>
    AIR = ANY,
    LANDING = PRE_QUARTER,
};
