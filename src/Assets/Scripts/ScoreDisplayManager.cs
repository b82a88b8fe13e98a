/*
 * Shows the player's running score and the high score of the current challenge, seeded in Awake
 * from Global values. AddToExistingScore and RemoveLastEarnedScore both move a target score and
 * hand it to StepScoreTo, which writes it straight to the text. Points added since the last
 * ClearScoreBuffer are tallied so that a bail can take them back. Separately, the class drives two
 * multiplier sprites whose animation index follows the current multiplier.
 */
using UnityEngine;
using System.Collections;
using ExtensionMethods;

public class ScoreDisplayManager : MonoBehaviour {


	public Vector2 scoreDisplayPosition;
	public float updateScoreCycle;
	public int scoreStep;
	
	public TextMesh scoreText, highScorePoints;
	public Color scoreColor;
	public GameObject back;
	public GameObject scoreArea;
	public PackedSprite multiplier;
	public PackedSprite multiplierText;
	
	private string _scoreToDisplay;
	private int _currentScore;
	private int _scoreBuffer;
	private int _targetScore;
	private int _scoreStep;
	private int _currentMultiplier;
	private static ScoreDisplayManager _instance = null;
	private bool _currentlyUpdatingScore;
	private bool _shaking;
	
	public int TargetScore
	{
		get { return _targetScore; }
	}
	
	public int CurrentScore
	{
		get { return _currentScore; }
	}
	
	public bool UpdatingScore
	{
		get { return _currentlyUpdatingScore; }
	}
	
	public int CurrentMultiplier
	{
		get { return _currentMultiplier;}
	}
	
	/// <summary>
	/// Returns whichever component was constructed last, since the constructor records itself here.
	/// </summary>
	public static ScoreDisplayManager instance {
		get {
			if(_instance == null) {
				_instance = new ScoreDisplayManager();
			}
			return _instance;
		}
	}
	
	public ScoreDisplayManager() {
		_instance = this;
	}
	
	void Awake () {
		
		_currentScore = Global.CURRENT_SCORE;
		_targetScore = _currentScore;
		
		_scoreToDisplay = _currentScore + string.Empty;
		scoreText.text = _scoreToDisplay;
		scoreText.renderer.material.color = scoreColor;
		
		// Shows 0 when no saved preferences are loaded.
		highScorePoints.text = Global.playerPrefsRevamp != null ? Global.playerPrefsRevamp.rm.challenges[Global.CHALLENGE_IDX].highScore + string.Empty : 0 + string.Empty;
		highScorePoints.renderer.material.color = scoreColor;
		
		_currentMultiplier = 1;
	}
	
	void Update () {

    }
	
	void OnGUI() {
	}
	
	public void AddToExistingScore(int scoreToAdd) {
		// Builds on the target rather than the displayed score, so adds stack: from a target of
		// 100, adding 50 twice gives targets of 150 then 200 and a buffer of 100.
		var targetScore = _targetScore + scoreToAdd;
		_scoreBuffer += scoreToAdd;
		StartCoroutine(StepScoreTo(targetScore));
	}

	private IEnumerator StepScoreTo(int targetScore) {

		Debug.Log(targetScore + " "+ _currentScore);
		// Sign of the step: +scoreStep when rising, -scoreStep when falling, 0 when equal.
		_scoreStep = (targetScore > _currentScore) ? scoreStep : ((targetScore < _currentScore) ? (-scoreStep) : 0);
		if(!_currentlyUpdatingScore) {
			_currentlyUpdatingScore = true;
			_targetScore = targetScore;

			_currentScore = _targetScore;
			_scoreToDisplay = _targetScore + string.Empty;
			scoreText.text = _scoreToDisplay;
			_currentScore = _targetScore;
			
			_currentlyUpdatingScore = false;
		}
		else {
			_targetScore = targetScore;
		}
		yield return 1;
	}
	
	public void Show(bool show) {
		scoreArea.SetActiveRecursively(show);
	}
	
	public void ClearScoreBuffer() {
		_scoreBuffer = 0;
	}
	
	public int ScoreBuffer
	{
		get { return _scoreBuffer; }
	}
	
	/// <summary>
	/// Subtracts the whole buffer and records it as lost. The buffer is not cleared here, so
	/// ClearScoreBuffer must follow, or a second call would take the same points again.
	/// </summary>
	public void RemoveLastEarnedScore() {
		GameprayData.LOST_BAIL_SCORE += _scoreBuffer;
		StartCoroutine(StepScoreTo(_targetScore - _scoreBuffer));
	}
	
	public void IncreaseMultiplier(int amount)
	{
		_currentMultiplier += amount;
		// Clamped to 2–10, so the first raise from the starting value of 1 yields 2 and animation
		// index 0; a multiplier of 10 maps to index 8.
		_currentMultiplier = Mathf.Clamp(_currentMultiplier,2, 10);
		multiplier.gameObject.active = true;
		multiplier.PlayAnim(_currentMultiplier - 2);
		PhysicsManager.instance.BounceScale(multiplier.transform.gameObject, 7,2);
	}
	
	public void ShowMultiplierTextFeedback()
	{
		multiplierText.gameObject.active = true;
		multiplierText.PlayAnim(_currentMultiplier - 2);
		PhysicsManager.instance.BounceScale(multiplierText.transform.gameObject, 8,3);
		// The hide is scheduled only when none is pending, so repeated calls within 1.5 s do not
		// extend the display.
		if(!_shaking)
		{
			Invoke("HideMultiplierTextFeedback",1.5f);
		}
		_shaking = true;
	}
	
	private void HideMultiplierTextFeedback()
	{
		multiplierText.gameObject.active = false;
		_shaking = false;
	}

}
