/*
 * Implements a score-target challenge where only OnEnd does work. Every trick callback returns an
 * empty list, and OnDrop and OnLanding are empty. After each run, OnEnd reads the running score
 * from ScoreDisplayManager and takes the difference from the previous total as that run's score.
 * It keeps the best such run and reports whether both the single-run and overall targets are met.
 * ChallengeCompleted repeats that test and also requires the runs used to stay within the maximum.
 */
using UnityEngine;
using System.Collections.Generic;

public class PointsChallenge : IMegarampChallenge
{
    private string _challengeNameToDisplay = null;
    private int _maxNumberOfRuns;
    private int _targetScoreOnARun;
    private int _targetOverallScore;
	private int _bestScoreOnARun = 0;
	private int _currentTotalScore = 0;
	private int _megasEarned;

    public PointsChallenge(string name, int maxNumberOfRuns, int targetScoreOnARun, int targetOverallScore, int numberOfMegasEarned)
	{
        _challengeNameToDisplay = name;
        _maxNumberOfRuns = maxNumberOfRuns;
        _targetScoreOnARun = targetScoreOnARun;
        _targetOverallScore = targetOverallScore;
        _megasEarned = numberOfMegasEarned;
	}

    public int GetNumberOfMegas()
    {
        return _megasEarned;
    }

    public int GetMaxNumberOfRuns()
    {
        return _maxNumberOfRuns;
    }

    /// <summary>
    /// Goes negative once Global.CURRENT_NUMBER_OF_RUNS exceeds the maximum.
    /// </summary>
    public int RemainingNumberOfRuns()
    {
        return _maxNumberOfRuns - Global.CURRENT_NUMBER_OF_RUNS;
    }

    public string GetChallengeName()
    {
        return _challengeNameToDisplay;
    }

    public void OnDrop()
    {
    }

    public LinkedList<int> OnTakeoff(string takeOffTrickName, float rotation, E_TRICK_SWITCH isSwitch)
    {
        return new LinkedList<int>();
    }

    public LinkedList<int> OnGrabOnGap(string grabTrickName, float rotation)
    {
        return new LinkedList<int>();
    }

    public void OnLanding()
    {
    }

    public LinkedList<int> OnPreQuarterTakeoff(string takeOffTrickName, float rotation, E_TRICK_SWITCH isSwitch)
    {
        return new LinkedList<int>();
    }

    public LinkedList<int> OnGrabOnQuarter(string grabTrickName, float rotation)
    {
        return new LinkedList<int>();
    }

	public bool OnEnd() 
	{		
		MyDebug.Log("Checking OnEnd ");
		int totalScoreOnThisRun = ScoreDisplayManager.instance.TargetScore;
		// The subtraction treats TargetScore as a running total. For example, totals of 300 after
		// run one and 750 after run two give run scores of 300 and 450, so the best becomes 450.
		if (_bestScoreOnARun < totalScoreOnThisRun - _currentTotalScore)
				_bestScoreOnARun = totalScoreOnThisRun - _currentTotalScore;
		_currentTotalScore = totalScoreOnThisRun;
        return _bestScoreOnARun >= _targetScoreOnARun && _currentTotalScore >= _targetOverallScore;
	}

    public LinkedList<int> OnGrabEnd()
    {
        return new LinkedList<int>();
    }

    public LinkedList<int> OnTweakOnGap(string grabTrickName, float rotation)
    {
        return new LinkedList<int>();
    }

    public LinkedList<int> OnTweakOnQuarter(string grabTrickName, float rotation)
    {
        return new LinkedList<int>();
    }

	public bool ChallengeCompleted(int numberOfRunsDone)
	{
		// Unlike OnEnd, this fails once numberOfRunsDone exceeds the maximum, for example 4 runs
		// done against a maximum of 3.
		return  _bestScoreOnARun >= _targetScoreOnARun && _currentTotalScore >= _targetOverallScore &&
			numberOfRunsDone <= _maxNumberOfRuns;
	}

}	// end class PointsChallenge
