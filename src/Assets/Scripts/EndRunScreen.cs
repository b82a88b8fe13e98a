using UnityEngine;
using System.Collections;

// The end of a run: hands the run's figures to the profile, and after the challenge's last run shows
// the score, the challenge's medal and the megas, then leads back to the room.
public class EndRunScreen : MonoBehaviour
{
	public Camera guiCamera;
	
	public GameObject screen;
	public TextMesh scoreText;
	public TextMesh megasText;
	public PackedSprite medal;
	public GameObject continueButton;
	
	public float achievementTime = 3.0f;
	
	void Start()
	{
		screen.SetActiveRecursively(false);
	}
	
	void Update()
	{
		// Acts only on a mouse release while the screen is shown.
		if (!screen.active || !Input.GetMouseButtonUp(0))
			return;
		
		Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		// The button is matched by name within 100 units of the GUI camera.
		if (Physics.Raycast(ray, out hit, 100.0f) && hit.transform.name.Equals(continueButton.name))
		{
			// The ramp is chosen before loading the preload scene that reads it.
			GameprayData.RAMP_NAME = "megaramp_quarto";
			Application.LoadLevel("level_preload");
		}
	}
	
	// A challenge is completed when its own rule says so after this many runs (a free run has none);
	// the fewer runs it took, the better the medal: gold on the first, silver on the second, bronze later.
	public void SaveData()
	{
		PlayerPreferencesRevamp profile = Global.playerPrefsRevamp;
		int runs = Global.CURRENT_NUMBER_OF_RUNS;
		// A free run never completes a challenge, so it never earns a medal.
		bool completed = profile.rm.challenges[Global.CHALLENGE_IDX].challType != ResourceChallenge.CType.FreeRun &&
						 GamePlayManager.instance.challengeManager.CurrentChallenge.ChallengeCompleted(runs);
		
		GameprayData.GAME_SCORE = ScoreDisplayManager.instance.TargetScore;
		Global.CURRENT_SCORE = GameprayData.GAME_SCORE;
		
		GameprayData.COMPLETED_CHALLENGE = completed;
		GameprayData.SUCCESSFUL = !GamePlayManager.instance.Bailed;
		// Zero or one run counts as gold.
		GameprayData.MEDAL_WON = !completed ? GameprayData.E_MEDAR_TYPE.NONE :
								 (runs <= 1 ? GameprayData.E_MEDAR_TYPE.GOLD :
								 (runs == 2 ? GameprayData.E_MEDAR_TYPE.SILVER : GameprayData.E_MEDAR_TYPE.BRONZE));
		
		GameprayData.WON_GOLD_MEDAL = GameprayData.MEDAL_WON == GameprayData.E_MEDAR_TYPE.GOLD;
		GameprayData.WON_SILVER_MEDAL = GameprayData.MEDAL_WON == GameprayData.E_MEDAR_TYPE.SILVER;
		GameprayData.WON_BRONZE_MEDAL = GameprayData.MEDAL_WON == GameprayData.E_MEDAR_TYPE.BRONZE;
		
		// the achievements compare the profile as it was before this run with the run's medal
		AchievementManager.instance.CheckForCompletedAchievements();
		
		profile.ManageRun(Global.CHALLENGE_IDX);
		// The run is recorded before saving, so the saved profile includes it.
		profile.Save();
		
		// The counters are cleared only after they have been stored.
		ClearRunFigures();
	}
	
	// the counters of the run are handed over, or the run is abandoned: the next run counts from zero
	public static void ClearRunFigures()
	{
		GameprayData.NUMBER_TAKEOFFS = 0;
		GameprayData.NUMBER_GRABS = 0;
		GameprayData.NUMBER_TWEAKS = 0;
		GameprayData.TOTAL_ROTATION = 0;
		GameprayData.LOST_BAIL_SCORE = 0;
		GameprayData.BEST_COMBO = 0;
		GameprayData.BEST_COMBO_NAME = string.Empty;
		GameprayData.MAXIMUM_ACHIEVED_HEIGHT = 0.0f;
		GameprayData.ACHIEVED_HEIGHT = 0;
	}
	
	public void ShowEndRunScreen(bool show, E_GAME_PHASE endPhase)
	{
		screen.SetActiveRecursively(show);
		
		if (!show)
			return;
		
		MyDebug.Log("End run screen, the run ended at " + endPhase);
		
		PlayerPreferencesRevamp profile = Global.playerPrefsRevamp;
		ResourceChallenge challenge = profile.rm.challenges[Global.CHALLENGE_IDX];
		
		GamePlayManager.instance.guiManager.ShowRetryButton(false);
		
		scoreText.text = GameprayData.GAME_SCORE + string.Empty;
		megasText.text = (profile.type == PlayerPreferencesRevamp.EType.Skate ? profile.megasSkate : profile.megasBMX) + string.Empty;
		// The medal shown is the challenge's stored medal, which can differ from this run's
		// MEDAL_WON.
		medal.PlayAnim((int)challenge.medal);
		
		StartCoroutine(PlayResult(challenge));
	}
	
	// this run's result: the objective's sound and the medal's, then the achievements of the run one after another
	private IEnumerator PlayResult(ResourceChallenge challenge)
	{
		if (challenge.challType != ResourceChallenge.CType.FreeRun)
			SoundManager.instance.PlayOneShotSound(GameprayData.COMPLETED_CHALLENGE ? SoundManager.instance.COMPLETE : SoundManager.instance.FAIL, 1.0f);
		
		// The delay lets the objective sound finish before the medal sound plays.
		yield return new WaitForSeconds(1.5f);
		
		if (GameprayData.MEDAL_WON == GameprayData.E_MEDAR_TYPE.GOLD)
			SoundManager.instance.PlayOneShotSound(SoundManager.instance.GOLD, 1.0f);
		else if (GameprayData.MEDAL_WON == GameprayData.E_MEDAR_TYPE.SILVER)
			SoundManager.instance.PlayOneShotSound(SoundManager.instance.SILVER, 1.0f);
		else if (GameprayData.MEDAL_WON == GameprayData.E_MEDAR_TYPE.BRONZE)
			SoundManager.instance.PlayOneShotSound(SoundManager.instance.BRONZE, 1.0f);
		
		// Shows the achievements one at a time, each for achievementTime seconds, until none
		// remain.
		while (AchievementManager.instance.ShowNextAchievement())
			yield return new WaitForSeconds(achievementTime);
	}
}
