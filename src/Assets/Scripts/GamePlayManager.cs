/*
 * Runs a single ramp run as a phase machine. GoToGamePhase looks a phase up in the inspector-set
 * gamePhases array, and PerformPhaseChangeActions sets up UI, input, ramp colliders, camera and
 * challenge callbacks for that phase. Awake schedules StartAux, which opens the run. PerformDrop
 * then schedules DropInBoost and GoDown, and PumpingBoostAux waits for PRE_TAKEOFF, judges the
 * speed-bar release and moves on to TAKE_OFF. Input calls PerformTrick, PerformGrab and
 * PerformTweak, which play clips, add score through ScoreDisplayManager and raise its multiplier,
 * while per-jump flags are reset on each takeoff or pre-quarter phase. Bail and EndRun switch to
 * END, Update freezes the bodies six real seconds later, and an end screen or a restart follows.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GamePlayManager : MonoBehaviour
{
	public Camera guiCamera;
	public Camera mainCamera;
		
	public float gapRotationSpeed = 2.5f;
	/// <summary>
	/// Doubled every time the PRE_QUARTER phase is entered, so repeated entries compound it.
	/// </summary>
	public float playerTurnSpeed;
	public float playLoopDelay;
	public float landingWait = 1.0f;
	
	/// <summary>
	/// Picks the mirrored ending clip for the skateboard only, separately from MirrorAnimations,
	/// which the bike ending uses.
	/// </summary>
	public bool mirrorSkateEndingAnimation;
	/// <summary>
	/// PerformDrop returns at once while this is true, and PumpingBoostAux keeps waiting while it
	/// is false.
	/// </summary>
	public bool alreadyDropped;
	/// <summary>
	/// Starts true in Awake, so PerformTrick rejects every trick until PumpingBoostAux replaces it
	/// with the speed-bar release result.
	/// </summary>
	public bool playerShouldBail;
	/// <summary>
	/// Allows one takeoff trick per TAKE_OFF or SECOND_TAKEOFF phase; cleared on entering those
	/// phases and PRE_QUARTER.
	/// </summary>
	public bool takeoffPerformed;
	/// <summary>
	/// Opened by TakeoffTrickEnded, closed after a grab, by DontAllowToGrab and on each takeoff or
	/// pre-quarter phase entry.
	/// </summary>
	public bool canPerformGrab;
	
	/// <summary>
	/// Read by the scoring code; a name containing "Back", "Front" or "Flair" gives bike air tricks
	/// the larger bonus.
	/// </summary>
	public String nameOfTakeOffTrickPerformed;
	
	public float gapXRotation;
	/// <summary>
	/// Scale of the one-off forward force that DropInBoost applies along the character's facing.
	/// </summary>
	public float dropInPushFactor;
	
	public float worstQuarterSpeedBonus;
	public float mediumQuarterSpeedBonus;
	public float bestQuarterSpeedBonus;
	
	public DisplayTricksManager displayTricksManager;
	public GUIManager guiManager;
	public ChallengeManager challengeManager;
	public EndRunScreen endRunScreen;
	public PhysicMaterial bailMaterial;
	
	/// <summary>
	/// May be left null, because Awake checks it; bmxQuarterCollisionEvent is iterated without a
	/// check.
	/// </summary>
	public CollisionEvent[] bmxTakeoffCollisionEvent;
	public CollisionEvent[] bmxQuarterCollisionEvent;
	
	public Projector blobShadowProjector;
	
	/// <summary>
	/// Force added on every physics step while _canApplyCrouchBoost is set.
	/// </summary>
	public Vector3 crouchBoost;
	
	/// <summary>
	/// Indexed by _currentJump modulo its length, so the jumps are reused cyclically.
	/// </summary>
	public JumpManager[] jumpManagers;
	/// <summary>
	/// The takeoff in the first phase uses entry 0, the second takeoff uses 1 and pre-quarter uses
	/// the last entry.
	/// </summary>
	public SlowMotionManager[] slowMotionManagers;
	
	/// <summary>
	/// Lookup table: a requested phase's integer value is clamped and used as an index here, so the
	/// entry at each position decides which phase actually becomes current.
	/// </summary>
	public E_GAME_PHASE[] gamePhases;
	
	/// <summary>
	/// Entries 0, 1 and 2 are toggled by phase changes and EndRun, so at least three are required.
	/// </summary>
	public GameObject[] rampColliders;
	/// <summary>
	/// On bail, each of these that has a Collider gets bailMaterial.
	/// </summary>
	public GameObject[] rampValidLanding;
	public E_GAME_PHASE[] phasesAfterLanding;
	
	private float _heightBoostFactor;
	
	/// <summary>
	/// Set by DropInBoost and cleared by the sweet-spot boost, the skateboard PRE_TAKEOFF setup and
	/// both bike collision phase changes.
	/// </summary>
	private bool _canApplyCrouchBoost;
	/// <summary>
	/// Set once by PumpingBoostAux; afterwards GoDown no longer queues the "Down" clip.
	/// </summary>
	private bool _alreadyAppliedSweetSpotBoost;
	private bool _alreadyGrabbed;

	/// <summary>
	/// Advanced by each takeoff through ExtendCurrentJumpTime; it selects the jump and slow-motion
	/// managers.
	/// </summary>
	private int _currentJump;
	
	public E_GAME_PHASE _currentGamePhase;
	/// <summary>
	/// Phase at the moment EndRun ran, captured before the switch to END and passed to the end
	/// screen.
	/// </summary>
	public E_GAME_PHASE _storedGamePhase;
	private int _gamePhaseIdx;
	
	/// <summary>
	/// A grab requested before grabs were allowed; TakeoffTrickEnded replays it when it is
	/// non-empty.
	/// </summary>
	private string _failedPerformedGrab;
	/// <summary>
	/// Grab name, later replaced by a tweak name; used as the prefix of clip names and score
	/// lookups, and emptied on each takeoff or pre-quarter phase.
	/// </summary>
	private string _lastPerformedAirTrick;
	/// <summary>
	/// Bike tweak kept for AirIdleSequence, which plays and scores it and then empties it.
	/// </summary>
	private string _tweakName;
	/// <summary>
	/// Drop clip name; a late speed-bar release waits for its duration before speed-up is stopped.
	/// </summary>
	private string _dropAnimation;
	
	
	/// <summary>
	/// While true, Update adds grab points every 0.1 seconds; AirIdleSequence and Bail clear it.
	/// </summary>
	public bool _performingAirTrick;
	/// <summary>
	/// Makes the air-idle transition happen once per jump; reset on takeoff and pre-quarter phases.
	/// </summary>
	private bool _alreadyWentIntoAirIdle;
	
	private bool _performingTrick;
	private bool _mirrorAnimations;
	
	public bool _bailed;
	private bool _tweakAlreadyPerformed;
	private bool _bikeFirstHalfOfAirTrickHasFinished;
	private bool _characterIsRotating;
	private bool _playingWithBike;
	
	
	private TrickManagerV2 _trickManager;
	
	private bool _playEndingAnimation;
	private bool _restartGame;
	
	/// <summary>
	/// Real-time stamp from EndRun; Update runs the ending six real seconds after it.
	/// </summary>
	private float _endingTime;
	private float _grabLength;
	
	/// <summary>
	/// Game-time stamp of the last periodic grab score, which throttles Update to one addition per
	/// 0.1 seconds.
	/// </summary>
	private float _lastTimeThatAddedGrabPoints;
	
	public static bool RELEASE_ON_JUMP = false;
	
	
	private int _loopSoundChannel;
	private int _airSkateChannel;
	
	private static GamePlayManager _instance;
	/// <summary>
	/// The constructor records the newest instance as well, and Awake assigns it again.
	/// </summary>
	public GamePlayManager () { _instance = this; }
	
	public bool PlayerLanded{get;set;}
	
	public bool Bailed{get{return _bailed;}}
	public bool AlreadyDropped{get{return alreadyDropped;}}
	public bool AlreadyGrabbed{get{return _alreadyGrabbed;}}
	
	public E_GAME_PHASE GamePhase{get{return _currentGamePhase;}}
	public bool PerformingAirTrick{get{return _performingAirTrick;}}
	
	public bool PerformingTrick{get{return _performingTrick;} set{_performingTrick = value;}}
	public bool MirrorAnimations{get{return _mirrorAnimations;} set{_mirrorAnimations = value;}}
	/// <summary>
	/// Suffix appended to clip names for mirrored animations, empty otherwise.
	/// </summary>
	public string MirrorSuffix{get{return _mirrorAnimations ? "_mirror" : String.Empty;}}
	
	public bool CharacterIsRotating{get{return _characterIsRotating;} set{_characterIsRotating = value;}}
	/// <summary>
	/// True if any slow-motion manager is applying slow motion; false for an empty array.
	/// </summary>
	public bool InSlowMotion
	{
		get
		{
			foreach (SlowMotionManager slowMotionManager in slowMotionManagers)
			{
				if (slowMotionManager.ApplyingSlowMotion)
					return true;
			}
			
			return false;
		}
		
	}
	
	public TrickManagerV2 TrickManager{get{return _trickManager;}}
	
	public String Grab{get{return _lastPerformedAirTrick;}}
	
	public bool PlayingWithBike{get{return _playingWithBike;}}
	
	/// <summary>
	/// The bike needs 360 degrees during takeoff phases and 180 elsewhere; both skateboard branches
	/// give 180, so the skateboard needs 180 in every phase.
	/// </summary>
	public float MinimumRotation
	{get
		{
			if (_playingWithBike)
				return GamePhase == E_GAME_PHASE.TAKE_OFF || GamePhase == E_GAME_PHASE.SECOND_TAKEOFF ? 360.0f : 180.0f;
			else
				return GamePhase == E_GAME_PHASE.TAKE_OFF || GamePhase == E_GAME_PHASE.SECOND_TAKEOFF ? 180.0f : 180.0f;
		}
	}
	
	public bool AlreadyAppliedBoost{get{return _alreadyAppliedSweetSpotBoost;}}
	public bool AlreadyTweaked{get{return _tweakAlreadyPerformed;}}
	
	/// <summary>
	/// Returns the stored instance, creating one with new only when none has been recorded.
	/// </summary>
	public static GamePlayManager instance
	{
		get
		{
			if (_instance == null)
				_instance = new GamePlayManager();
			
			return _instance;
		}
	}
	
	/// <summary>
	/// Resets the per-run globals and counts the run. It picks bike or skateboard from the
	/// preferences, creating and loading them and using the debug flag when none exist. It
	/// subscribes the bike collision callbacks and delays the start of play by 0.3 seconds.
	/// </summary>
	void Awake ()
	{
		Application.targetFrameRate = Global.TARGET_FRAME_RATE;
		
		Global.CURRENT_LEVEL = Application.loadedLevel;
		
		Global.GAME_IS_PAUSED = false;
		Global.CURRENT_NUMBER_OF_RUNS++;
		
		if (Global.MUTE)
			AudioListener.volume = 0.0f;
		
		GameprayData.MEDAL_WON = GameprayData.E_MEDAR_TYPE.NONE;
		GameprayData.SUCCESSFUL = false;
		GameprayData.COMPLETED_CHALLENGE = false;
		
		if (Global.playerPrefsRevamp != null)
			_playingWithBike = Global.playerPrefsRevamp.type == PlayerPreferencesRevamp.EType.BMX;
		else
		{
			Global.playerPrefsRevamp = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();
			Global.playerPrefsRevamp.Load();
			_playingWithBike = Global.DEBUG_START_WITH_BIKE;
		}
		
		_instance = this;
		_trickManager = new TrickManagerV2();
		
		_failedPerformedGrab = string.Empty;
		// Starting as a bail means no trick is accepted before the speed-bar release is judged.
		playerShouldBail = true;
		
		foreach (CollisionEvent bmxQCE in bmxQuarterCollisionEvent)
			bmxQCE.callback += ChangeToPreQuarterPhase;
		
		if (bmxTakeoffCollisionEvent != null)
		{
			foreach (CollisionEvent bmxTCE in bmxTakeoffCollisionEvent)
				bmxTCE.callback += ChangeToSecondTakeoffPhase;
		}
		
		// StartAux runs 0.3 seconds of game time later.
		Invoke("StartAux", 0.3f);
	}
	
	/// <summary>
	/// Applies the crouch force in physics steps so that it does not depend on the frame rate.
	/// </summary>
	void FixedUpdate ()
	{
		if (_canApplyCrouchBoost)
			CrouchBoost();
	}
	
	/// <summary>
	/// Does two jobs: the one-time freeze at the end of a run, and periodic grab scoring while an
	/// air trick is held.
	/// </summary>
	void Update ()
	{
		int score;
		
		// Uses real time, so slow motion does not stretch the six-second wait; the flag is cleared
		// at the end of the block, so this runs once per EndRun.
		if (_playEndingAnimation && Time.realtimeSinceStartup > _endingTime + 6.0f)
		{
			PhysicsManager.instance.characterPhysics.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
				
			if (!_bailed)
			{
				// Inside this branch the ternary always gives "End_bike", mirrored with the run;
				// the skateboard picks its clip by mirrorSkateEndingAnimation instead.
				if (_playingWithBike)
					AnimationManager.instance.CrossFadeAnimation(_playingWithBike ? "End_bike" : "End_skate", _mirrorAnimations);
 				else
					AnimationManager.instance.CrossFadeAnimation(mirrorSkateEndingAnimation ? "End_skate_mirror" : "End_skate");
			}
			else
			{
				AnimationManager.instance.StopAllAnimations();
			}
			
			// Making every child rigidbody kinematic stops any ragdoll or vehicle motion in place.
			foreach (Rigidbody rb in PhysicsManager.instance.characterModel.GetComponentsInChildren<Rigidbody>())
				rb.isKinematic = true;
			
			GameObject meansOfTransportation = _playingWithBike ? PhysicsManager.instance.bikePhysics : PhysicsManager.instance.skatePhysics;
				
			foreach (Rigidbody rb in meansOfTransportation.GetComponentsInChildren<Rigidbody>())
				rb.isKinematic = true;
			
			DisplayTricksManager.instance.HideMessage();
			_playEndingAnimation = false;
		}
		
		
		// Each tick adds 30% of the air-trick score times the multiplier, plus 25% of the takeoff
		// score at the current rotation without the multiplier. For example, 100 × 0.3 × 2 = 60
		// plus 40 × 0.25 = 10 gives 70 every 0.1 seconds.
		if (_performingAirTrick && Time.time > _lastTimeThatAddedGrabPoints + 0.1f)
		{
			int multiplier = ScoreDisplayManager.instance.CurrentMultiplier;
			
			score = (int)(_trickManager.GetScoreForAirTrick(_lastPerformedAirTrick) * 0.3f * multiplier);
			score += (int)(_trickManager.GetScoreForTakeoffTrickWithRotation(nameOfTakeOffTrickPerformed, GameInputManager.instance.PlayerRotation) * 0.25f);
			
			ScoreDisplayManager.instance.AddToExistingScore(score);
			
			_lastTimeThatAddedGrabPoints = Time.time;
		}
		
	}
	
	void OnGUI ()
	{
	}
	
	/// <summary>
	/// Stops leftover sounds and opens the run with the cinematic if requested, otherwise DROP,
	/// unless a pro rider talk is in progress, in which case that is shown instead.
	/// </summary>
	private void StartAux ()
	{	
		
		SoundManager.instance.StopAll();
		
		displayTricksManager.HideMessage();
		
		if (Global.SHOULD_PLAY_CINEMATIC)
			GoToGamePhase(E_GAME_PHASE.CINEMATIC);
		else if (!ProRidersManager.instance.ProRiderTalkInProgress)
			GoToGamePhase(E_GAME_PHASE.DROP);
		else
			ProRidersManager.instance.ShowProRiderTalk();
	}
	
	/// <summary>
	/// For 1.5 real seconds moves blurAmount 10% of the remaining distance toward the target on
	/// each step; from 0 to 1 that is 0.1, then 0.19. It then snaps to the target and optionally
	/// disables the effect.
	/// </summary>
	private IEnumerator LerpMotionBlurTo(float motionBlurValue, bool disableMotionBlurOnEnd)
	{
		float duration = 1.5f;
		float interval = 0.01f;
		float damp = 0.1f;
		 
		float startTime = Time.realtimeSinceStartup;
		
		while (Time.realtimeSinceStartup < startTime + duration)
		{
            mainCamera.GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(mainCamera.GetComponent<MotionBlur>().blurAmount, motionBlurValue, damp);
            
			// WaitForSeconds counts scaled time, so dividing by timeScale keeps steps about 0.01
			// real seconds apart during slow motion.
			yield return new WaitForSeconds(interval / Time.timeScale);
		}
		
		mainCamera.GetComponent<MotionBlur>().blurAmount = motionBlurValue;
		
		if (disableMotionBlurOnEnd)
            mainCamera.GetComponent<MotionBlur>().enabled = false;
		
		yield return new WaitForSeconds(0);
	}
	
	/// <summary>
	/// Extends the current jump and then advances the counter, so afterwards GetCurrentJump returns
	/// the next jump and GetPreviousJump the one just extended. With two managers and a counter of
	/// 0, jump 0 is extended and the counter becomes 1.
	/// </summary>
	public void ExtendCurrentJumpTime ()
	{
		jumpManagers[_currentJump % jumpManagers.Length].ExtendJumpDuration();
		_currentJump++;
	}
	
	/// <summary>
	/// Clamped at 0, so before any takeoff this returns the first jump.
	/// </summary>
	public JumpManager GetPreviousJump()
	{
		int idx = _currentJump - 1 >= 0 ? _currentJump - 1 : 0;
		return jumpManagers[idx % jumpManagers.Length];
	}
	
	public JumpManager GetCurrentJump ()
	{
		return jumpManagers[_currentJump % jumpManagers.Length];
	}
	
	public SlowMotionManager GetPreviousSlowMotionManager ()
	{
		return slowMotionManagers[(_currentJump - 1) % slowMotionManagers.Length];
	}
	
	public SlowMotionManager GetCurrentSlowMotionManager ()
	{
		return slowMotionManagers[_currentJump % slowMotionManagers.Length];
	}
	
	/// <summary>
	/// Closes grabbing for the current jump the same way a completed grab does.
	/// </summary>
	public void DontAllowToGrab()
	{
		_alreadyGrabbed = true;
		canPerformGrab = false;
	}
	
	/// <summary>
	/// Checks in order: a second grab is rejected, a grab that comes too early is stored for
	/// TakeoffTrickEnded to replay, and an empty name is ignored. A valid grab plays the air trick,
	/// locks further grabs, is reported as a gap or quarter grab by phase, and raises the
	/// multiplier by one.
	/// </summary>
	public void PerformGrab (string trickName)
	{
		if (_alreadyGrabbed)
		{
			MyDebug.LogError("Already performed the grab trick!");
			return;
		}
		
		if (!canPerformGrab)
		{
			MyDebug.LogError("Can't perform trick right now... storing " + trickName);
			_failedPerformedGrab = trickName;
			return;
		}
		
		if (trickName.Length <= 0)
			return;
		
		// Must be set before PerformAirTrick, whose score lookup reads this field and not its
		// parameter.
		_lastPerformedAirTrick = trickName;
		
		MyDebug.Log("Performing grab: " + trickName);
		
		PerformAirTrick(trickName);
		
		_grabLength = AnimationManager.instance.GetAnimationDuration(trickName + "_start");
		
		_alreadyGrabbed = true;
		canPerformGrab = false;
		GameprayData.NUMBER_GRABS++;
		
		if (GamePhase == E_GAME_PHASE.GAP)
			challengeManager.OnGrabOnGap(trickName, GameInputManager.instance.PlayerRotation);
		else
			challengeManager.OnGrabOnQuarter(trickName, GameInputManager.instance.PlayerRotation);
		
		// Raised after PerformAirTrick has scored, so the grab itself is scored at the old
		// multiplier.
		ScoreDisplayManager.instance.IncreaseMultiplier(1);
		ScoreDisplayManager.instance.ShowMultiplierTextFeedback();
	}
	
	/// <summary>
	/// Rejects an empty name, a call made before PerformingTrick is set, or a pending bail. Only
	/// the first takeoff of TAKE_OFF or SECOND_TAKEOFF, or any call in PRE_QUARTER, performs a
	/// takeoff; in other cases it still returns true and raises the multiplier.
	/// </summary>
	public bool PerformTrick (string trickName, float rotation)
	{
		if (trickName.Length <= 0 || !PerformingTrick || playerShouldBail)
		{
			MyDebug.Log("Invalid trick...");
			return false;
		}
		
		MyDebug.Log("Performing takeoff: " + trickName);
		
		if (GamePhase == E_GAME_PHASE.TAKE_OFF && !takeoffPerformed)
		{
			challengeManager.OnTakeoff(trickName, rotation, _mirrorAnimations ? E_TRICK_SWITCH.SWITCH : E_TRICK_SWITCH.NO_SWITCH);
			PerformTakeOffTrick (trickName, 0, rotation);
		}
		else if (GamePhase == E_GAME_PHASE.SECOND_TAKEOFF && !takeoffPerformed)
		{
			challengeManager.OnTakeoff(trickName, rotation, _mirrorAnimations ? E_TRICK_SWITCH.SWITCH : E_TRICK_SWITCH.NO_SWITCH);
			PerformTakeOffTrick (trickName, 1, rotation);
		}
		else if (GamePhase == E_GAME_PHASE.PRE_QUARTER)
		{
			challengeManager.OnPreQuarterTakeoff(trickName, rotation, _mirrorAnimations ? E_TRICK_SWITCH.SWITCH : E_TRICK_SWITCH.NO_SWITCH);
			// The pre-quarter jump uses the last slow-motion manager.
			PerformTakeOffTrick (trickName, slowMotionManagers.Length - 1, rotation);
		}
		
		_performingTrick = true;
		
		// Flips count as the jump's grab, so no grab can follow them.
		if (trickName.Equals("Frontflip_edited") || trickName.Equals("Backflip_edited"))
			_alreadyGrabbed = true;
		
		ScoreDisplayManager.instance.IncreaseMultiplier(1);
		ScoreDisplayManager.instance.ShowMultiplierTextFeedback();
		
		return true;
	}
	
	/// <summary>
	/// Plays the takeoff and air-loop sounds, records and counts the takeoff, and advances the jump
	/// counter. It scores the trick at twice the rotation (180 degrees is scored as 360), starts
	/// the given slow motion and height checks, and turns the target yaw by the rotation clamped to
	/// ±1080, so 1260 adds 1080.
	/// </summary>
	private void PerformTakeOffTrick (string trickName, int slowMotionIdx, float rotation)
	{
		MyDebug.Log("Performing full takeoff!");
		
		if (!_playingWithBike)
		{
			string[] possibleSounds = new string[]
			{
				SoundManager.instance.SKATE_TAKEOFF_1,
				SoundManager.instance.SKATE_TAKEOFF_2,
				SoundManager.instance.SKATE_TAKEOFF_3
			};
			
			SoundManager.instance.StopOneShot();
			SoundManager.instance.PlayOneShotSound(possibleSounds[UnityEngine.Random.Range(0, possibleSounds.Length)], 1.0f);
		}
		
		string sound = _playingWithBike ? (UnityEngine.Random.Range(0,2) == 0 ? SoundManager.instance.BMX_AIR_BMX_1 :
									 		SoundManager.instance.BMX_AIR_BMX_2) : 
						                    SoundManager.instance.AIR_SKATE_1;
		
		SoundManager.instance.PlayLoopSound(sound, 1.0f);
		
		nameOfTakeOffTrickPerformed = trickName;
		PlayerLanded = false;
		takeoffPerformed = true;
		GameprayData.NUMBER_TAKEOFFS++;
		GameprayData.TOTAL_ROTATION += (int)Mathf.Abs(rotation);
		
		// After this call _currentJump points at the next jump; PlayerLands therefore reaches this
		// jump through GetPreviousJump.
		instance.ExtendCurrentJumpTime();
		
		int score = _trickManager.GetScoreForTakeoffTrickWithRotation(nameOfTakeOffTrickPerformed, 2.0f * rotation);
		ScoreDisplayManager.instance.AddToExistingScore(score);
		slowMotionManagers[slowMotionIdx].StartSlowMotion();
		PhysicsManager.instance.characterModel.GetComponent<PlayerActions>().StartCheckingHeight();
		
		PhysicsManager.instance.targetEulerAngles += new Vector3(0.0f, Mathf.Clamp(rotation, -1080.0f, 1080.0f), 0.0f);
		
		AnimationManager.instance.ResumePausedAnimations();
	}
	
	/// <summary>
	/// Allows one tweak until AirIdleSequence clears the flag. The multiplier is raised first, so
	/// the previous air trick is re-scored at the higher value: a grab of 100 with the multiplier
	/// going from 2 to 3 adds 300. The tweak then becomes the last air trick.
	/// </summary>
	public void PerformTweak(string tweak)
	{
		if (_tweakAlreadyPerformed)
		{
			MyDebug.LogError("Already performed a tweak!");
			return;
		}
		
		_tweakAlreadyPerformed = true;
		GameprayData.NUMBER_TWEAKS++;
		
		MyDebug.Log("Performed tweak: " + tweak);
		
		ScoreDisplayManager.instance.IncreaseMultiplier(1);
		ScoreDisplayManager.instance.ShowMultiplierTextFeedback();
		
		if (_playingWithBike)
		{
			// The bike only records the tweak here; AirIdleSequence plays it and scores it again.
			_tweakName = tweak;
			
			int score = this.TrickManager.GetScoreForAirTrick(_lastPerformedAirTrick) * ScoreDisplayManager.instance.CurrentMultiplier;
			
			ScoreDisplayManager.instance.AddToExistingScore(score);
			_lastPerformedAirTrick = _tweakName;
		}
		else
		{
			// Varial tweaks stop the grab and air-idle clips and trigger a camera air switch in
			// place of a looping clip.
			bool isTweakVarial = TrickManagerV2.IsVarial(tweak);
			string mirrorSuffix = instance.MirrorAnimations ? "_mirror" : string.Empty;
			
			float animationSpeed = 2.0f;
			
			AnimationManager.instance.SetAnimationSpeed(animationSpeed, tweak + "_start" + mirrorSuffix);
			AnimationManager.instance.SetAnimationSpeed(animationSpeed, tweak + "_loop" + mirrorSuffix);	
			
			AnimationManager.instance.ChangeAnimationLayer(tweak + "_start" + mirrorSuffix, 99);
			AnimationManager.instance.ChangeAnimationLayer(tweak + "_loop" + mirrorSuffix, 99);
			
			// Sets the tweak's start clip to a time equal to the length of the grab's start clip.
			AnimationManager.instance.SetAnimationTime(AnimationManager.instance.GetAnimationDuration(_lastPerformedAirTrick + "_start" + mirrorSuffix), tweak + "_start" + mirrorSuffix);
			
			if (isTweakVarial)
			{
				AnimationManager.instance.StopAnimation("Mute_start");
				AnimationManager.instance.StopAnimation("Mute_loop");
				
				AnimationManager.instance.StopAnimation("Air_Idle");
				AnimationManager.instance.StopAnimation("Air_Idle_mirror");
			}
			
			AnimationManager.instance.CrossFadeAnimation(tweak + "_start", instance.MirrorAnimations);
			
			if (!isTweakVarial)
				AnimationManager.instance.CrossFadeAnimation(tweak + "_loop", instance.MirrorAnimations);
			else
				mainCamera.GetComponent<MegarampCamera2>().PerformAirSwitch(0.75f, false);
			
			int score = this.TrickManager.GetScoreForAirTrick(_lastPerformedAirTrick) * ScoreDisplayManager.instance.CurrentMultiplier;
			
			ScoreDisplayManager.instance.AddToExistingScore(score);
			_lastPerformedAirTrick = tweak;
		}
		
		// Reports the tweak name, which has just replaced the grab as the last air trick.
		if (GamePhase == E_GAME_PHASE.GAP)
			challengeManager.OnTweakOnGap(_lastPerformedAirTrick, GameInputManager.instance.PlayerRotation);
		else
			challengeManager.OnTweakOnQuarter(_lastPerformedAirTrick, GameInputManager.instance.PlayerRotation);
	}
	
	/// <summary>
	/// Starts the grab clips, with the start clip on layer 99 above the loop on layer 98, and sets
	/// _performingAirTrick, which enables the periodic scoring in Update. The bike stops everything
	/// and plays the clips directly, while the skateboard cross-fades them.
	/// </summary>
	private void PerformAirTrick (string trickName)
	{	
		string mirrorSuffix = instance.MirrorAnimations ? "_mirror" : string.Empty;
		_performingAirTrick = true;
		
		if (_playingWithBike)
			AnimationManager.instance.StopAllAnimations();
		
		float animationSpeed = 1.0f;
		
		AnimationManager.instance.SetAnimationSpeed(animationSpeed, trickName + "_start" + mirrorSuffix);
		AnimationManager.instance.SetAnimationSpeed(1.0f, trickName + "_loop" + mirrorSuffix);	
		
		AnimationManager.instance.ChangeAnimationLayer(trickName + "_start" + mirrorSuffix, 99);
		AnimationManager.instance.ChangeAnimationLayer(trickName + "_loop" + mirrorSuffix, 98);
		
		if (!_playingWithBike)
		{
			AnimationManager.instance.CrossFadeAnimation(trickName + "_loop", instance.MirrorAnimations);
			AnimationManager.instance.CrossFadeAnimation(trickName + "_start", instance.MirrorAnimations);
		}
		else
		{
			AnimationManager.instance.PlayAnimation(trickName + "_loop", instance.MirrorAnimations);
			AnimationManager.instance.PlayAnimation(trickName + "_start", instance.MirrorAnimations);
		}
	
		int score = 0;
		
		if (_playingWithBike)
		{
			int baseScore = this.TrickManager.GetScoreForAirTrick(_lastPerformedAirTrick);
			// A flip or flair takeoff adds 50% to the bike base score, otherwise 20%: a base of
			// 100 gives 150 or 120, and a multiplier of 2 doubles that.
			score = nameOfTakeOffTrickPerformed.Contains("Back") || nameOfTakeOffTrickPerformed.Contains("Front") || nameOfTakeOffTrickPerformed.Contains("Flair") ? (int)(baseScore + 0.5f * baseScore) : (int)(baseScore + 0.2f * baseScore);
			
			score *= ScoreDisplayManager.instance.CurrentMultiplier;
		}
		else
		{
			// Skateboard score is the air-trick score plus a quarter of the takeoff score: 100 +
			// 0.25 × 80 = 120, then 240 at a multiplier of 2.
			score = (int)(this.TrickManager.GetScoreForAirTrick(_lastPerformedAirTrick) + 0.25f * this.TrickManager.GetScoreForTakeoffTrick(nameOfTakeOffTrickPerformed));
			score *= ScoreDisplayManager.instance.CurrentMultiplier;
		}
		
		ScoreDisplayManager.instance.AddToExistingScore(score);
	}
	
	/// <summary>
	/// Refuses a second transition within the same jump and hands the timing to AirIdleSequence.
	/// </summary>
	public void InitiateAirIdleSequence()
	{
		if (_alreadyWentIntoAirIdle)
		{
			MyDebug.LogError("Already went into air idle...");
			return;
		}
		
		MyDebug.Log("Going into air idle...");
		StartCoroutine(AirIdleSequence());
	}
	
	/// <summary>
	/// Waits, checking at each frame end, until the grab's start clip finishes. Unless the player
	/// bailed, a bike with a pending tweak then switches to the tweak clip and scores it. In every
	/// other case the grab's "_end" clip plays at 1.2 speed. Clearing _performingAirTrick ends the
	/// periodic grab scoring.
	/// </summary>
	private IEnumerator AirIdleSequence()
	{
		while (AnimationManager.instance.AnimationIsPlaying(_lastPerformedAirTrick + "_start"))
			yield return new WaitForEndOfFrame();
		
		if (!_bailed && !_alreadyWentIntoAirIdle)
		{
			if (_playingWithBike && _tweakAlreadyPerformed)
			{
				string trickName = _tweakName + "_start";
				
				// If the tweak clip is not found, no flag changes in this branch.
				if (AnimationManager.instance.GetAnimation(trickName) != null)
				{
					AnimationManager.instance.StopAnimation(_lastPerformedAirTrick + "_start");
					AnimationManager.instance.StopAnimation(_lastPerformedAirTrick + "_loop");
					
					AnimationManager.instance.ChangeAnimationLayer(trickName, 99);
					
					_alreadyWentIntoAirIdle = true;
					
					AnimationManager.instance.SetAnimationSpeed(1.0f, trickName);
					AnimationManager.instance.PlayAnimation(trickName);
					
					// The final air-idle clip is played only while the player is rotating.
					if (GameInputManager.instance.PlayerRotation != 0.0f)
						AnimationManager.instance.PlayFinalAirIdleAnimation();
					
					int score = this.TrickManager.GetScoreForAirTrick(_tweakName);
					score *= ScoreDisplayManager.instance.CurrentMultiplier;
					
					ScoreDisplayManager.instance.AddToExistingScore(score);
					
					_performingAirTrick = false;
					
					_tweakAlreadyPerformed = false;
					_tweakName = string.Empty;
				}
				
				
			}
			else
			{
				string suffix = instance.MirrorAnimations ? "_mirror" : string.Empty;
				
				if (AnimationManager.instance.GetAnimation(_lastPerformedAirTrick + "_end" + suffix) != null)
				{
					AnimationManager.instance.StopAnimation(_lastPerformedAirTrick + "_loop");
					AnimationManager.instance.ChangeAnimationLayer(_lastPerformedAirTrick + "_end" + suffix, 98);
					
					_alreadyWentIntoAirIdle = true;
					
					AnimationManager.instance.SetAnimationSpeed(1.2f, _lastPerformedAirTrick + "_end" + suffix);
					
					// Stops every clip before cross-fading to the end clip, so only that clip
					// continues.
					AnimationManager.instance.StopAllAnimations();
					
					AnimationManager.instance.CrossFadeAnimation(_lastPerformedAirTrick + "_end", instance.MirrorAnimations);
				}
				else
					MyDebug.LogError("Last performed grab was not found!");
				
				if (GameInputManager.instance.PlayerRotation != 0.0f)
					AnimationManager.instance.PlayFinalAirIdleAnimation();
				
				_performingAirTrick = false;
				_tweakAlreadyPerformed = false;
			}
		}
		
		yield return 1;
	}
	 
	/// <summary>
	/// Runs the drop once per alreadyDropped state. It switches the UI to run mode and starts the
	/// gradual speed-up. It schedules DropInBoost after 1.4 seconds and GoDown after the drop
	/// clip's length, and starts the bike or skateboard drop animation.
	/// </summary>
	public void PerformDrop()
	{	
		if (alreadyDropped)
			return;
		
		SoundManager.instance.PlayOneShotSound(SoundManager.instance.DROP_IN_1, 1.0f);
		
		LaneChooser.instance.ActivateButtons(false);
		
		PhysicsManager.instance.ActivateGradualSpeedUp(true);
		guiManager.ShowSpeedbar(true);
		guiManager.ShowSwitchButton(false);
		guiManager.ShowPauseButton(false);
		guiManager.ShowRetryButton(true);
		
		mainCamera.GetComponent<MegarampCamera2>().LoadSettings("Game");
		
		AnimationManager.instance.StopIdleAnimation();
		
		Invoke("DropInBoost", 1.4f);
		Invoke("GoDown", AnimationManager.instance.GetAnimationDuration(LaneChooser.instance.GetTypeOfDrop()));
		
		// The random drop-in sounds and the run loop play only for DROP_IN lanes; DROP_IN_1 has
		// already played for every lane type.
		if (LaneChooser.instance.typeOfAnimation[LaneChooser.instance.CurrentLane] == LaneChooser.E_DROP_TYPE.DROP_IN)
		{
			string[] possibleSounds = _playingWithBike ? new String[]
			{
				SoundManager.instance.BMX_DROP_IN_1,
				SoundManager.instance.BMX_DROP_IN_2
			} : new String[]
			{
				SoundManager.instance.DROP_IN_1,
				SoundManager.instance.DROP_IN_2,
				SoundManager.instance.DROP_IN_3
			};
			
			SoundManager.instance.PlayOneShotSound(possibleSounds[UnityEngine.Random.Range(0, possibleSounds.Length)], 1.0f);
			PlayLoopSound();
		}
		
		mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(E_CAMERA_PHASE.RUN);
		mainCamera.GetComponent<MegarampCamera2>().useAnimatedCameraSettings = true;
		
		if (_playingWithBike)
		{
			_dropAnimation = "Roll_in_Bike_edited";
			AnimationManager.instance.PlayAnimation("Roll_in_Bike_edited", _mirrorAnimations);
		}
		else
		{
			_dropAnimation = LaneChooser.instance.GetTypeOfDrop();
			AnimationManager.instance.CrossFadeAnimationQueued(_dropAnimation, 0.1f, QueueMode.PlayNow, instance.MirrorAnimations);
		}
		
		challengeManager.OnDrop();
	}
	
	/// <summary>
	/// Chooses one of two bike run sounds at random, or the single skateboard loop, and plays it
	/// through the one-shot channel.
	/// </summary>
	public void PlayLoopSound()
	{
		string loop = null;
 
		if (_playingWithBike)
		{
			String[] possibleAnimations = new String[]
			{
				SoundManager.instance.BMX_RUN_1,
				SoundManager.instance.BMX_RUN_2
			};
	
			loop = possibleAnimations[UnityEngine.Random.Range(0, possibleAnimations.Length)];
		}
		else
			loop = SoundManager.instance.LOOP_SKATE;
		
		SoundManager.instance.PlayOneShotSound(loop, 1.0f);
	}
	
	/// <summary>
	/// Gives the forward push, moves the run to PRE_TAKEOFF and starts the per-step crouch force.
	/// </summary>
	private void DropInBoost ()
	{
		MyDebug.Log("Drop in boost is " + PhysicsManager.instance.characterPhysics.transform.forward * dropInPushFactor);
		
		PhysicsManager.instance.AddForceTo(PhysicsManager.instance.characterPhysics, PhysicsManager.instance.characterPhysics.transform.forward * dropInPushFactor);

		GoToGamePhase(E_GAME_PHASE.PRE_TAKEOFF);
		
		_canApplyCrouchBoost = true;
		
		mainCamera.GetComponent<MegarampCamera2>().LoadSettings("Game");
	}
	
	/// <summary>
	/// Queues the crouch clip after the drop clip completes, for the skateboard only and only if
	/// the sweet-spot boost has not been applied yet.
	/// </summary>
	private void GoDown ()
	{
		if (!_alreadyAppliedSweetSpotBoost && !_playingWithBike)
			AnimationManager.instance.CrossFadeAnimationQueued("Down", 0.1f, QueueMode.CompleteOthers, instance.MirrorAnimations);
	}
	
	private void CrouchBoost ()
	{
		PhysicsManager.instance.AddForceTo(PhysicsManager.instance.characterPhysics, crouchBoost);
	}
	
	public void PumpingBoost ()
	{
		StartCoroutine(PumpingBoostAux());
	}
	
	/// <summary>
	/// Holds the speed bar and polls every 0.5 seconds until the player has dropped and reached
	/// PRE_TAKEOFF. It then applies the sweet-spot result once. A second concurrent call finds the
	/// flag already set and skips it.
	/// </summary>
	private IEnumerator PumpingBoostAux()
	{
		while (!_alreadyAppliedSweetSpotBoost && 
			   (!alreadyDropped || GamePhase != E_GAME_PHASE.PRE_TAKEOFF))
		{
			guiManager.speedBar.ShouldUpdateSpeedBar(false);
			yield return new WaitForSeconds(0.5f);
		}		
		
		if (!_alreadyAppliedSweetSpotBoost)
		{
			_alreadyAppliedSweetSpotBoost = true;
			_canApplyCrouchBoost = false;
			
			// A late or early release leaves playerShouldBail true, so PerformTrick rejects all
			// tricks for this jump.
			playerShouldBail = !guiManager.speedBar.ReleasedOnTimeWithSkate();
			
		
			if (!playerShouldBail)
			{
				// A good release sets the forward speed to the current lane's optimal speed.
				float speed = guiManager.speedBar.gameSpeed[LaneChooser.instance.CurrentLane].optimalSpeed;
				
				PhysicsManager.instance.SetForwardSpeed(PhysicsManager.instance.characterPhysics, speed);
				guiManager.speedBar.ShouldUpdateFlash(true, 0.15f);
			}
			else
			{
				float waitTime = AnimationManager.instance.GetAnimationDuration(_dropAnimation);
				
				// After a bad release the speed-up keeps running for one drop-clip length before
				// it is switched off.
				yield return new WaitForSeconds(waitTime);
				
				PhysicsManager.instance.ActivateGradualSpeedUp(false);
			}
			
			if (!_bailed)
			{
				GoToGamePhase(E_GAME_PHASE.TAKE_OFF);
				// The phase is already TAKE_OFF here, so GoUpAux skips its Up_edited follow-up.
				GoUp(0.0f);
			}
		}
	}
	
	public void GoUp(float waitTime)
	{
		StartCoroutine(GoUpAux(waitTime));
	}
	
	/// <summary>
	/// Plays the rise clip after the delay. Only a skateboard still in PRE_TAKEOFF then waits for
	/// that clip and cross-fades to Up_edited.
	/// </summary>
	private IEnumerator GoUpAux(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		string suffix = _playingWithBike ? "_Bike" : string.Empty;
		AnimationManager.instance.PlayAnimation("Down_To_Up" + suffix, instance.MirrorAnimations);
		
		if (!_playingWithBike && GamePhase == E_GAME_PHASE.PRE_TAKEOFF)
		{
			waitTime = AnimationManager.instance.GetAnimationDuration("Down_To_Up" + suffix);
			yield return new WaitForSeconds(waitTime);
			
			AnimationManager.instance.CrossFadeAnimation("Up_edited", instance.MirrorAnimations);
		}
		
		yield return 1;
	}
	
	public void GoToGamePhase (E_GAME_PHASE phase)
	{
		GoToGamePhase((int) phase);
	}
	
	/// <summary>
	/// Clamps the index into the table before the lookup; with five entries a request of 7 selects
	/// entry 4.
	/// </summary>
	private void GoToGamePhase (int idx)
	{
		_gamePhaseIdx = idx;
		_gamePhaseIdx = Mathf.Clamp(_gamePhaseIdx, 0, gamePhases.Length - 1);
		
		_currentGamePhase = gamePhases[_gamePhaseIdx % gamePhases.Length];
		MyDebug.Log("Currently at " + _currentGamePhase + " phase!");
		
		PerformPhaseChangeActions();
	}
	
	/// <summary>
	/// Applies the side effects of the phase that was just entered; phases without a branch change
	/// nothing here.
	/// </summary>
	private void PerformPhaseChangeActions()
	{
		if (GamePhase == E_GAME_PHASE.CINEMATIC)
		{
			// Invoke counts scaled time, so multiplying by timeScale keeps the delay near four
			// real seconds; at timeScale 0.5 it is 2 scaled seconds.
			Invoke("GoToDropFromCinematic", 4.0f * Time.timeScale);
			mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(E_CAMERA_PHASE.FLY_BY);
			DisplayTricksManager.instance.ShowText(false);
		}
		else if (GamePhase == E_GAME_PHASE.DROP)
		{
			if (!_playingWithBike)
				guiManager.ShowSwitchButton(true);
			
			ScoreDisplayManager.instance.Show(true);
			GameInputManager.instance.StartIdleTimer();
			guiManager.ShowPauseButton(true);
			
			mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(E_CAMERA_PHASE.IDLE);
			
			guiManager.speedBar.Reset();
			LaneChooser.instance.ActivateButtons(true);
			DisplayTricksManager.instance.ShowText(false);
			
			challengeManager.OnDropPhaseChange();
			challengeManager.ShowChallengeList(true);
		}
		else if (GamePhase == E_GAME_PHASE.PRE_TAKEOFF)
		{
			DisplayTricksManager.instance.ShowText(true);
			
			// While a touch is held, input, crouch boost and the speed bar are left running.
			if (GameInputManager.instance.TouchCounter > 0)
				return;
			
			if (!_playingWithBike)
			{
				_canApplyCrouchBoost = false;
				GameInputManager.instance.AcceptInput(false);
				guiManager.speedBar.ShouldUpdateSpeedBar(false);
				
				challengeManager.OnPreTakeoffPhaseChange();
			}
		}
		else if (GamePhase == E_GAME_PHASE.TAKE_OFF || GamePhase == E_GAME_PHASE.SECOND_TAKEOFF)
		{
			if (GamePhase == E_GAME_PHASE.SECOND_TAKEOFF)
			{
				guiManager.ShowRotationBar(true);
				DisplayTricksManager.instance.ShowText(true);
			}
			
			GameInputManager.instance.Reset();
			
			ScoreDisplayManager.instance.ClearScoreBuffer();
			
			guiManager.speedBar.ShouldUpdateSpeedBar(false);
			rampColliders[1].SetActiveRecursively(true);
			
			takeoffPerformed = false;
			canPerformGrab = false;
			_alreadyGrabbed = false;
			
			_alreadyWentIntoAirIdle = false;
			
			_lastPerformedAirTrick = string.Empty;
			
			challengeManager.OnTakeoffPhaseChange();
		}
		
		else if (GamePhase == E_GAME_PHASE.GAP)
		{
			string suffix = _mirrorAnimations ? "_mirror" : string.Empty;
			AnimationManager.instance.StopAnimation("Up_edited" + suffix);
			
			guiManager.ShowSpeedbar(false);
			guiManager.ShowRotationBar(false);
			
			guiManager.speedBar.ShouldUpdateSpeedBar(false);
			
			rampColliders[2].SetActiveRecursively(true);
			
			GameInputManager.instance.ShowRotationIcon(false, false);
				
			challengeManager.OnGapPhaseChange();
		}
		else if (GamePhase == E_GAME_PHASE.LANDING)
		{
			DisplayTricksManager.instance.ShowText(false);
			
			_performingTrick = false;
			_bikeFirstHalfOfAirTrickHasFinished = false;
			AnimationManager.instance.ClearPausedAndResumedAnimations();
			
			GameInputManager.instance.Reset();
			
			challengeManager.OnLandingPhaseChange();
		}
		else if (GamePhase == E_GAME_PHASE.PRE_QUARTER)
		{
			ScoreDisplayManager.instance.ClearScoreBuffer();
			DisplayTricksManager.instance.ShowText(true);
			
			guiManager.ShowRotationBar(true);
			
			PhysicsManager.instance.characterPhysics.transform.rigidbody.drag = 0.09f;
			
			playerTurnSpeed *= 2.0f;
			rampColliders[0].SetActiveRecursively(false);
			
			takeoffPerformed = false;
			canPerformGrab = false;
			_alreadyGrabbed = false;
			
			_alreadyWentIntoAirIdle = false;
			_lastPerformedAirTrick = string.Empty;
			
			challengeManager.OnPreQuarterPhaseChange();
		}
		else if (GamePhase == E_GAME_PHASE.QUARTER)
		{
			string suffix = _mirrorAnimations ? "_mirror" : string.Empty;
			AnimationManager.instance.StopAnimation("Up_edited" + suffix);
		
			GameInputManager.instance.ShowRotationIcon(false, false);
			
			// Lets the camera pass the player and fixes its speed at 0.6 for the quarter.
			mainCamera.GetComponent<MegarampCamera2>().animatedCameraSettings.shouldNotPassPassPlayer = false;
			
			mainCamera.GetComponent<MegarampCamera2>().animatedCameraSettings.maxCameraSpeed = 0.6f;
			mainCamera.GetComponent<MegarampCamera2>().animatedCameraSettings.minCameraSpeed = 0.6f;
			
			rampColliders[1].SetActiveRecursively(false);
			
			challengeManager.OnQuarterPhaseChange();
		}
		else if (GamePhase == E_GAME_PHASE.END)
		{
			GameInputManager.instance.ShowRotationIcon(false, false);
			challengeManager.OnEndPhaseChange();
			MyDebug.Log("End of run!");
		}
	}
	
	/// <summary>
	/// Goes through the slow-motion manager of each jump manager, not the slowMotionManagers array.
	/// </summary>
	public void EndSlowMotion ()
	{
		foreach (JumpManager jumpManager in jumpManagers)
			jumpManager.slowMotionManager.EndSlowMotion();
	}
	
	public void DeactivateJumps ()
	{
		foreach (JumpManager jumpManager in jumpManagers)
			jumpManager.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// A pro rider talk takes priority; otherwise DROP is entered only if the phase is still
	/// CINEMATIC, so an earlier phase change cancels it.
	/// </summary>
	private void GoToDropFromCinematic ()
	{
		if (ProRidersManager.instance.ProRiderTalkInProgress)
			ProRidersManager.instance.ShowProRiderTalk();
		else if (GamePhase == E_GAME_PHASE.CINEMATIC)
			GoToGamePhase(E_GAME_PHASE.DROP);
	}
	
	public void LockCameraRotation ()
	{
		AnimationManager.instance.cameraAnim.GetComponent<MySmoothFollow>().shouldFollowRotation = false;
	}
	
	/// <summary>
	/// Runs once per run. It silences sounds, removes the last earned score and stops all clips. It
	/// puts the character into a fail clip on layer 199, above the trick layers, and into ragdoll
	/// physics. It detaches the board or bike as a free body with the character's velocity and then
	/// ends the run.
	/// </summary>
	public void Bail ()
	{
		if (_bailed)
		{
			MyDebug.LogError("Can't bail twice! Well... not on this game anyway.");
			return;
		}

		
		SoundManager.instance.StopLoop();
		SoundManager.instance.StopOneShot();
		
		_bailed = true;
		
		_performingAirTrick = false;
		
		MyDebug.Log("Bailed at : " + GamePhase);
		
		ScoreDisplayManager.instance.RemoveLastEarnedScore();
		
		
		AnimationManager.instance.StopAllAnimations();
		
		PhysicsManager.instance.ActivateGradualSpeedUp(false);
		blobShadowProjector.gameObject.active = false;
		
		PhysicsManager.instance.characterModel.rigidbody.isKinematic = false;
		
		foreach (GameObject o in rampValidLanding)
		{
			Collider col = o.transform.GetComponent<Collider>();
			
			if (col != null)
				col.material = bailMaterial;
		}
		
		// A landing bail keeps the box collider solid, damps spin and freezes yaw and sideways
		// position before the ragdoll starts after 2 seconds.
		if (GamePhase == E_GAME_PHASE.LANDING)
		{
			string anim = _playingWithBike ? "Fail_01_Bike" : "Fail01";
			
			AnimationManager.instance.ChangeAnimationLayer(anim, 199);
			AnimationManager.instance.CrossFadeAnimation(anim, instance.MirrorAnimations, true);
			
			BoxCollider boxCol = PhysicsManager.instance.characterModel.GetComponent<BoxCollider>();
			
			boxCol.isTrigger = false;
			boxCol.enabled = true;	
			
			
			RigidbodyConstraints constraintsOnCharacterAfterLanding = 	RigidbodyConstraints.FreezeRotationY | 
																		RigidbodyConstraints.FreezePositionX;
			
			PhysicsManager.instance.LockAngularVelocity(PhysicsManager.instance.characterModel, Vector3.zero, 0.1f);
			PhysicsManager.instance.SetConstraints(PhysicsManager.instance.characterModel, constraintsOnCharacterAfterLanding);
			PhysicsManager.instance.characterModel.GetComponent<PlayerActions>().ActivateRagdollOnCollision(2.0f);
		}
		else if (GamePhase == E_GAME_PHASE.TAKE_OFF || 
				 GamePhase == E_GAME_PHASE.SECOND_TAKEOFF || 
				 GamePhase == E_GAME_PHASE.PRE_TAKEOFF || 
				 GamePhase == E_GAME_PHASE.GAP || 
				 GamePhase == E_GAME_PHASE.PRE_QUARTER ||
			GamePhase == E_GAME_PHASE.QUARTER ||
			GamePhase == E_GAME_PHASE.END)
		{
			if (GamePhase == E_GAME_PHASE.QUARTER || GamePhase == E_GAME_PHASE.PRE_QUARTER)
			{
				// On the quarter the velocity along z is removed before the fall.
				Vector3 quarterVel = PhysicsManager.instance.characterPhysics.rigidbody.velocity;
				
				quarterVel.z = 0.0f;
				
				PhysicsManager.instance.characterPhysics.rigidbody.velocity = quarterVel;
			}
			
			
			string anim = _playingWithBike ? "Fail_01_Bike" : "Fail01";
			
			AnimationManager.instance.ChangeAnimationLayer(anim, 199);
			// In these phases the bike fail clip is never mirrored.
			AnimationManager.instance.CrossFadeAnimation(anim, _playingWithBike ? false : instance.MirrorAnimations, true);
			
			PhysicsManager.instance.characterModel.GetComponent<BoxCollider>().enabled = true;
			
			// The ragdoll starts at once on the quarter or at END, and after 0.25 otherwise.
			PhysicsManager.instance.characterModel.GetComponent<PlayerActions>().ActivateRagdollOnCollision(GamePhase == E_GAME_PHASE.QUARTER || GamePhase == E_GAME_PHASE.END ? 0.0f : 0.25f);
			
			
			if (PhysicsManager.instance.PlayingAsMale)
			{
				string[] possibleSounds = new String[]
				{
					SoundManager.instance.MAN_SCREAM_1,
					SoundManager.instance.MAN_SCREAM_2,
					SoundManager.instance.MAN_SCREAM_3,
					SoundManager.instance.MAN_SCREAM_4
				};
				SoundManager.instance.PlayOneShotSound(possibleSounds[UnityEngine.Random.Range(0, possibleSounds.Length)], 0.7f);
			}
			else
			{
				string[] possibleSounds = new String[]
				{
					SoundManager.instance.WOMAN_SCREAM_1,
					SoundManager.instance.WOMAN_SCREAM_2,
					SoundManager.instance.WOMAN_SCREAM_3,
					SoundManager.instance.WOMAN_SCREAM_4
				};
				SoundManager.instance.PlayOneShotSound(possibleSounds[UnityEngine.Random.Range(0, possibleSounds.Length)], 0.7f);
			}
			
			string[] possibleCrunchSounds = new String[]
			{
				SoundManager.instance.BONE_CRUNCH_1,
				SoundManager.instance.BONE_CRUNCH_2,
				SoundManager.instance.BONE_CRUNCH_3
			};
			
			SoundManager.instance.PlayOneShotSound(possibleCrunchSounds[UnityEngine.Random.Range(0, possibleCrunchSounds.Length)], 1.0f);
		}
		string[] possibleTumbleSounds = new String[]
		{
			SoundManager.instance.TUMBLE_1,
			SoundManager.instance.TUMBLE_2,
			SoundManager.instance.TUMBLE_3
		};
		
		SoundManager.instance.PlayOneShotSound(possibleTumbleSounds[UnityEngine.Random.Range(0, possibleTumbleSounds.Length)], 0.7f);
			
		EndSlowMotion();
		
		DeactivateJumps();
		
		// The camera keeps following for 10 seconds on quarter-side bails and for 3 seconds
		// elsewhere.
		float waitTime = GamePhase == E_GAME_PHASE.PRE_QUARTER || GamePhase == E_GAME_PHASE.QUARTER || GamePhase == E_GAME_PHASE.END ? 10.0f : 3.0f;
		
		Invoke("DelayedCameraStop", waitTime);
	
		PhysicsManager.instance.characterModel.GetComponent<MySmoothFollow>().shouldFollowPosition = false;
		PhysicsManager.instance.characterModel.GetComponent<MySmoothFollow>().shouldFollowRotation = false;
		
		PhysicsManager.instance.characterPhysics.rigidbody.constraints = RigidbodyConstraints.None;
		
		GameObject meansOfTransportation = _playingWithBike ? PhysicsManager.instance.bikePhysics : PhysicsManager.instance.skatePhysics;
		
		// Unparenting lets the board or bike move independently of the character; the bike is also
		// raised 0.5 above the character.
		meansOfTransportation.transform.parent = null;
		
		Vector3 pos = PhysicsManager.instance.characterModel.transform.position;
		
		if (_playingWithBike)
			pos.y += 0.5f;
		
		meansOfTransportation.transform.position = pos;
		
		meansOfTransportation.GetComponent<Collider>().isTrigger = false;
		meansOfTransportation.GetComponent<Collider>().enabled = true;
		
		meansOfTransportation.GetComponent<Rigidbody>().isKinematic = false;
		meansOfTransportation.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		
		// Copying the velocity of the character's physics body makes the vehicle and the model
		// carry on the run's motion.
		PhysicsManager.instance.SetVelocity(meansOfTransportation, PhysicsManager.instance.characterPhysics.rigidbody.velocity);
		PhysicsManager.instance.SetVelocity(PhysicsManager.instance.characterModel, PhysicsManager.instance.characterPhysics.rigidbody.velocity);
		PhysicsManager.instance.SetAngularVelocity(PhysicsManager.instance.characterModel, PhysicsManager.instance.characterPhysics.rigidbody.angularVelocity);
		
		EndRun(true, true);
	}
	
	private void DelayedCameraStop ()
	{
		mainCamera.GetComponent<MegarampCamera2>().shouldFollow = false;
		mainCamera.GetComponent<MegarampCamera2>().shouldLookAt = false;
	}
	
	/// <summary>
	/// Called when the takeoff clip ends. A varial in any phase, or a shove-it in QUARTER, triggers
	/// the camera air switch and leaves grabbing closed. Otherwise the air-idle clip plays on layer
	/// 0 and grabs are allowed. A stored early grab is replayed after about 0.01 real seconds.
	/// </summary>
	public void TakeoffTrickEnded()
	{
		MyDebug.Log("Takeoff trick ended!");
		
		string anim = _playingWithBike ? "Air_Idle_Bike" : "Air_Idle";
		
		// && binds tighter than ||, so the QUARTER test applies only to the shove-it case.
		bool doVarialOrShuvSwitch = TrickManagerV2.IsVarial(nameOfTakeOffTrickPerformed) || (TrickManagerV2.IsShuveIt(nameOfTakeOffTrickPerformed)) && instance.GamePhase == E_GAME_PHASE.QUARTER;
		
		if (doVarialOrShuvSwitch)
		{
			mainCamera.GetComponent<MegarampCamera2>().PerformAirSwitch(0.05f, true);
		}
		else
		{
			string mirrorSuffix = _mirrorAnimations && !_playingWithBike ? "_mirror" : string.Empty;
		
			AnimationManager.instance.ChangeAnimationLayer(anim + mirrorSuffix, 0);
			AnimationManager.instance.PlayAnimation(anim, _mirrorAnimations && !_playingWithBike);
			
			canPerformGrab = true;
		}
		
		if (_failedPerformedGrab.Length != 0)
			Invoke("DelayedPerformGrab", 0.01f * Time.timeScale);
	}
	
	private void DelayedPerformGrab ()
	{
		// The stored name is cleared after the attempt, whether or not the attempt succeeded.
		PerformGrab (_failedPerformedGrab);
		_failedPerformedGrab = string.Empty;
	}
	
	
	/// <summary>
	/// Notifies challenges and puts the camera into follow mode. After a bail, the character's
	/// velocity is lerped to zero over 1.8 (LANDING), 0.6 (END or QUARTER) or 0.25 seconds. It
	/// stores the phase before END, arms the six-second freeze in Update, saves data and shows the
	/// end screen two seconds later.
	/// </summary>
	public void EndRun(bool shouldStopMoving, bool shouldNotPassPlayer)
	{
		challengeManager.OnEnd();
		
		mainCamera.GetComponent<MegarampCamera2>().GoIntoFollowPlayerMode(0.0f, shouldNotPassPlayer);
		
		if (shouldStopMoving)
		{
			float time = instance.GamePhase == E_GAME_PHASE.LANDING ? 1.8f : 
						(instance.GamePhase == E_GAME_PHASE.END || instance.GamePhase == E_GAME_PHASE.QUARTER 
						 ? 0.6f : 0.25f);
			
			if (_bailed)
				PhysicsManager.instance.LerpVelocity(PhysicsManager.instance.characterModel, Vector3.zero, time, 2.0f);
		}
		
		// Must be captured before the switch to END, which would overwrite GamePhase.
		_storedGamePhase = GamePhase;
		
		GoToGamePhase(E_GAME_PHASE.END);
		
		DisplayTricksManager.instance.ShowText(false);
		guiManager.ShowSpeedbar(false);
		guiManager.ShowRotationBar(false);
		
		DeactivateJumps();
		
		rampColliders[2].SetActiveRecursively(true);
		
		_endingTime = Time.realtimeSinceStartup;
		_playEndingAnimation = true;
		_restartGame = true;
		
		endRunScreen.SaveData();
		
		Invoke("ShowEndOfRunScreen", 2.0f);
	}
	
	public void ShowEndOfRunScreen()
	{
		SoundManager.instance.StopOneShot();
		SoundManager.instance.StopLoop();
		
		StartCoroutine(ShowEndOfRunScreenAux());
	}
	
	/// <summary>
	/// Shows the end screen when the challenge has no runs left, otherwise restarts the level.
	/// After a bail it freezes the character and the vehicle right away; a clean finish waits 5
	/// seconds before the bail check.
	/// </summary>
	private IEnumerator ShowEndOfRunScreenAux ()
	{
		MyDebug.LogError("Challenge completed? " + challengeManager.ChallengeCompleted());
		
		float waitTime = _bailed ? 0.0f : 5.0f;
		
		if(challengeManager.CurrentChallenge.RemainingNumberOfRuns()== 0)
			endRunScreen.ShowEndRunScreen(true, _storedGamePhase);
		else
			guiManager.RestartLevel(false);
			
		yield return new WaitForSeconds(waitTime);
		
		if (_bailed)
		{
			foreach (Rigidbody rb in PhysicsManager.instance.characterModel.GetComponentsInChildren<Rigidbody>())
				rb.isKinematic = true;
			
			GameObject meansOfTransportation = _playingWithBike ? PhysicsManager.instance.bikePhysics : PhysicsManager.instance.skatePhysics;
			
			foreach (Rigidbody rb in meansOfTransportation.GetComponentsInChildren<Rigidbody>())
				rb.isKinematic = true;
		}
	}
	
	public void FirstHalfOfBikeTrickHasFinished ()
	{
		_bikeFirstHalfOfAirTrickHasFinished = true;
	}
	
	/// <summary>
	/// Bike-only collision callback that is ignored after a bail. It raises the rotation cap to
	/// 1080, enters SECOND_TAKEOFF and fires the bike takeoff trick automatically.
	/// </summary>
	private void ChangeToSecondTakeoffPhase()
	{
		if (!_playingWithBike || _bailed)
			return;
		
		_canApplyCrouchBoost = false;
		
		GameInputManager.instance.SetRotationCap(1080.0f);
		
		GoToGamePhase(E_GAME_PHASE.SECOND_TAKEOFF);
		GameInputManager.instance.PerformTrick("Takeoff_Bike_edited");
	}
	
	private void ChangeToPreQuarterPhase()
	{
		if (!_playingWithBike || _bailed)
			return;
		
		_canApplyCrouchBoost = false;
		
		GameInputManager.instance.SetRotationCap(1080.0f);
		// Preloads 180 degrees of rotation before the automatic pre-quarter takeoff.
		GameInputManager.instance.UpdateRotation(180.0f);
		
		Debug.Log(GamePhase);
		GoToGamePhase(E_GAME_PHASE.PRE_QUARTER);
		GameInputManager.instance.PerformTrick("Takeoff_Bike_edited");
	}
	
	/// <summary>
	/// Ends slow motion and applies the landing constraints of the jump just completed; that is the
	/// previous jump, because each takeoff advances the counter. The quarter plays a brake sound,
	/// and other phases restart the run sound.
	/// </summary>
	public void PlayerLands()
	{
		PlayerLanded = true;
		
		EndSlowMotion();
		GetPreviousJump().EnforceEndConstraints();
		
		if (GamePhase != E_GAME_PHASE.QUARTER)
		{
			string loop = _playingWithBike ? 	(UnityEngine.Random.Range(0, 2) == 0 ? SoundManager.instance.BMX_RUN_1 : 
										  		SoundManager.instance.BMX_RUN_2) : 
							  					SoundManager.instance.LOOP_SKATE;
			
			SoundManager.instance.PlayOneShotSound(loop, 1.0f);
		}
		else
		{				
			
			string brakeSound = _playingWithBike ? 	(UnityEngine.Random.Range(0, 2) == 0 ? SoundManager.instance.BMX_BRAKE_1 : 
										  			SoundManager.instance.BMX_BRAKE_2) : 
							  						SoundManager.instance.SKATE_BRAKE;
			
			SoundManager.instance.PlayOneShotSound(brakeSound, 1.0f);
		}
	}
}
