/*
 * Runs one slow-motion segment. StartSlowMotion switches the game phase and camera animation and,
 * if enabled, lowers Time.timeScale. FixedUpdate ends the segment once slowMotionDuration has
 * passed. EndSlowMotion then switches to the end phase, restores normal speed and deactivates this
 * object.
 */
using UnityEngine;
using System.Collections;
using ExtensionMethods;

public class SlowMotionManager : MonoBehaviour {

	public bool enableSlowMotion;
	public float slowMotionDuration;
	public JumpManager jumpManager;
	public E_CAMERA_PHASE cameraAnimation;
	public E_GAME_PHASE beginGamePhase;
	public E_GAME_PHASE endGamePhase;
	public float targetSlowMotion;
	
	private bool _applyingSlowMotion;
	private bool _alreadyAppliedSlowMotion;
	private float _startTime;
	
	
	public bool SlowMotionGotExtended {
		set;
		get;
	}
	
	public bool ApplyingSlowMotion {
		get {return _applyingSlowMotion;}
	}
	
	void Start () {
		SlowMotionGotExtended = false;
	}
	
	void Update () {
		
	}
	
	void FixedUpdate()
	{
		if(_applyingSlowMotion)
		{
			var elapsedTime = Time.time - _startTime;
			// Time.time is scaled, so the duration runs in game time: with a target of 0.5 and a
			// duration of 1, about 2 real seconds pass.
			if(elapsedTime > slowMotionDuration)
			{
				EndSlowMotion();
			}
		}
	}

	public void StartSlowMotion()
	{
		if(_applyingSlowMotion)
		{
			MyDebug.Log("Tried to start slow motion of " + transform.name + " but the slow motion was already in progress!");
			return;
		}
		// The phase and camera change happen even when enableSlowMotion is false. In that case
		// nothing sets _applyingSlowMotion, so a later EndSlowMotion only logs and returns.
		GamePlayManager.instance.GoToGamePhase(beginGamePhase);
		GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(cameraAnimation);
		if(enableSlowMotion)
		{
			MyDebug.Log("Starting slow motion of " + transform.name + "!");
			StartCoroutine("StartSlowMotionAux");
		}
	}
	
	private IEnumerator StartSlowMotionAux()
	{
		// Clamped to 0–1, so this can only slow time, never speed it up.
		Time.timeScale = Mathf.Clamp(targetSlowMotion, 0, 1.0f);
		_applyingSlowMotion = true;
		_startTime = Time.time;
		MyDebug.Log("Starting slow motion of " + transform.name + " ended!");
		yield return 1;
	}
	
	public void EndSlowMotion()
	{
		if(!_applyingSlowMotion)
		{
			MyDebug.Log("Tried to end slow motion of " + transform.name + " but there was no slow motion to begin with!");
			return;
		}
		GamePlayManager.instance.GoToGamePhase(endGamePhase);
		MyDebug.Log("Ending slow motion of " + transform.name + "!");
		StartCoroutine("EndSlowMotionAux");
	}
	
	private IEnumerator EndSlowMotionAux()
	{
		var targetScale = 1.0f;
		Time.timeScale = Mathf.Clamp(targetScale, 0, 1.0f);
		_applyingSlowMotion = false;
		// Deactivating the object stops its FixedUpdate, so each instance plays once unless it is
		// reactivated.
		gameObject.active = false;
		MyDebug.Log("Ending slow motion of " + transform.name + " ended!");
		yield return new WaitForSeconds(0);
	}
}
