using UnityEngine;

// The run's HUD: speed and rotation bars, the switch, pause and retry buttons and the in-run trickology list.
public class GUIManager : MonoBehaviour
{
	public Camera guiCamera;
	
	public SpeedBar speedBar;
	public GameObject rotationBar;
	public GameObject rotationBarFill;
	
	public GameObject switchButton;
	public GameObject pauseButton;
	public GameObject retryButton;
	
	public TrickologyGameplay trickology;
	
	private bool _speedbarShown = true;
	
	private static GUIManager _instance = null;
	
	public static GUIManager instance
	{
		get
		{
			if (_instance == null)
				_instance = new GUIManager();
			
			return _instance;
		}
	}
	
	public GUIManager()
	{
		_instance = this;
	}
	
	void Start()
	{
		ShowSpeedbar(false);
		ShowRotationBar(false);
		ShowSwitchButton(false);
		ShowPauseButton(false);
		ShowRetryButton(false);
	}
	
	void Update()
	{
		if (!Input.GetMouseButtonUp(0))
			return;
		
		Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if (!Physics.Raycast(ray, out hit, 100.0f))
			return;
		
		string hitName = hit.transform.name;
		
		if (switchButton.active && hitName.Equals(switchButton.name))
			SwitchStance();
		else if (pauseButton.active && hitName.Equals(pauseButton.name))
			ShowTrickology(true);
		else if (retryButton.active && hitName.Equals(retryButton.name))
			RestartLevel(true);
	}
	
	// the rider rides switch (mirrored clips) or back; the tutorials that wait for it may drop now
	private void SwitchStance()
	{
		GamePlayManager.instance.MirrorAnimations = !GamePlayManager.instance.MirrorAnimations;
		
		if (AnimationManager.instance.playerAnimation.clip != null)
			AnimationManager.instance.CrossFadeAnimation(AnimationManager.instance.playerAnimation.clip.name, GamePlayManager.instance.MirrorAnimations);
		
		GamePlayManager.instance.challengeManager.allowDrop = true;
		GamePlayManager.instance.challengeManager.switchArrow.active = false;
	}
	
	// SpeedBar.Show moves the bar in or out of the screen, so it is called on a change only
	public void ShowSpeedbar(bool show)
	{
		if (show == _speedbarShown)
			return;
		
		speedBar.Show(show);
		_speedbarShown = show;
	}
	
	public void ShowRotationBar(bool show)
	{
		rotationBar.SetActiveRecursively(show);
	}
	
	public void ShowSwitchButton(bool show)
	{
		switchButton.SetActiveRecursively(show);
	}
	
	public void ShowPauseButton(bool show)
	{
		pauseButton.SetActiveRecursively(show);
	}
	
	public void ShowRetryButton(bool show)
	{
		retryButton.SetActiveRecursively(show);
	}
	
	// the pause: the game stops behind the trickology list until its back button
	public void ShowTrickology(bool show)
	{
		trickology.ShowTrickology(show);
		
		Global.GAME_IS_PAUSED = show;
		Time.timeScale = show ? 0.0f : 1.0f;
		GameInputManager.instance.AcceptInput(!show);
	}
	
	// the next run of the challenge on this ramp, or its first run again
	public void RestartLevel(bool fromFirstRun)
	{
		if (fromFirstRun)
		{
			Global.CURRENT_NUMBER_OF_RUNS = 0;
			Global.CURRENT_SCORE = 0;
			Global.completedChallengeSteps.Clear();
			EndRunScreen.ClearRunFigures();
		}
		
		Global.SHOULD_PLAY_CINEMATIC = false;
		Time.timeScale = 1.0f;
		
		Application.LoadLevel("level_preload");
	}
}
