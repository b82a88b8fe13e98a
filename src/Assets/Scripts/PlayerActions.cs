/*
 * Drives the player's airborne and landing flow. StartCheckingHeight turns on a height check after
 * a short delay. Update then follows the y position each frame, and the first frame that drops
 * below the previous one counts as the apex. There it records the height, scores quarter-pipe
 * takeoffs, starts the landing actions and stops checking. Trigger contacts with objects named
 * like GamePlayManager's rampValidLanding entries then either ragdoll the player (after
 * ActivateRagdollOnCollision's delay, checked first) or land them (while shouldTrigger is set).
 * Land chooses between a bail and a clean landing, then advances the phase or ends the run. The
 * other public methods forward drop-in, rotation and trick events to the shared manager
 * singletons.
 */
using UnityEngine;
using System.Collections;

public class PlayerActions : MonoBehaviour {
	
	/// <summary>
	/// Arms landing detection in OnTriggerEnter; Land clears it again so one contact lands only
	/// once, and Start resets it to false.
	/// </summary>
	public bool shouldTrigger;
	/// <summary>
	/// When set, turns off both the apex check in Update and every trigger reaction.
	/// </summary>
	public bool shouldEverNeverTrigger;
	/// <summary>
	/// Y position from the previous frame while height checking is on; the apex is the first frame
	/// whose y is lower than this.
	/// </summary>
	float _storedY;
	public bool _shouldCheckHeight;
	/// <summary>
	/// Set by the delayed invoke from ActivateRagdollOnCollision and cleared on the first matching
	/// landing contact, so the ragdoll fires once each time it is armed.
	/// </summary>
	bool _activateRagdoll;
	/// <summary>
	/// Index into phasesAfterLanding, advanced on each on-foot gap or landing touchdown; nothing in
	/// this class resets it.
	/// </summary>
	int _phaseCounter;
	
	void Start() {
		shouldTrigger = false;
	}
	
	void Update() {
		if (_shouldCheckHeight && !shouldEverNeverTrigger) {
			// Counts as descending only once y falls below the last frame's value; otherwise the
			// else branch keeps tracking the rising y.
			if (transform.position.y < _storedY) {
				MyDebug.Log("Is at the apex... descending.");
				
				DisplayTricksManager.instance.ClearImage();
				
				if (Global.GAME_DIFFICULTY != E_GAME_DIFFICULTY.EASY) DisplayTricksManager.instance.ShowHoldMessage();

				// Vertical distance from the previous jump's base height, scaled by 3.5 to feet;
				// e.g. a rise of 4 units gives 14 ft, about 4.27 m.
				float height = Mathf.Abs(transform.position.y - GamePlayManager.instance.GetPreviousJump().baseHeight)*3.5f;
				float heightInM = height*0.3048f; // 1 m = 3.28 feet
				Debug.Log("Jump height: " + height + " ft / " + heightInM + " meters");
				// Keeps the best height of the session and exposes it truncated to whole feet.
				if (height > GameprayData.MAXIMUM_ACHIEVED_HEIGHT) GameprayData.MAXIMUM_ACHIEVED_HEIGHT = height;
				GameprayData.ACHIEVED_HEIGHT = (int)GameprayData.MAXIMUM_ACHIEVED_HEIGHT;

				if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER) {
					float scorePerUnit = GamePlayManager.instance.TrickManager.GetScoreForTakeoffTrickWithRotation(GamePlayManager.instance.nameOfTakeOffTrickPerformed, GameInputManager.instance.PlayerRotation);
					// Only feet above 14 count, capped at 10: a 20 ft jump gives 6 units, so with
					// a takeoff trick score of 100 the bonus is 6 * 0.5 * 100 = 300.
					float unitUp = Mathf.Clamp(height - 14, 0, 10);
					float scoreForQuarterTakeoffTrick = GamePlayManager.instance.TrickManager.GetScoreForTakeoffTrick(GamePlayManager.instance.nameOfTakeOffTrickPerformed);
					float finalScore = unitUp * 0.5f * scoreForQuarterTakeoffTrick;
					ScoreDisplayManager.instance.AddToExistingScore((int) finalScore);
				}
				
				// actions before descending
				PhysicsManager.instance.ActivateLandingActions();
				
				// if the player is not playing with the bmx bike let them play one of the landing animations
				if (!GamePlayManager.instance.PlayingWithBike) StartCoroutine(PlayLandingAnimation());
				// Stops the apex check so the scoring and landing actions above run once per jump.
				_shouldCheckHeight = false;

				// check if is gap and character angle is x == 0, then affect the z accordingly
				if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP && GameInputManager.instance.PlayerRotation == 0) {
					// Keeps the character's current y and z rotation and replaces only x with the
					// gap tilt before handing it over with the gap rotation speed.
					Vector3 rot = PhysicsManager.instance.characterPhysics.transform.rotation.eulerAngles;
					rot.x = GamePlayManager.instance.gapXRotation;
					PhysicsManager.instance.AddRotationToObject(PhysicsManager.instance.characterPhysics, rot, GamePlayManager.instance.gapRotationSpeed);
				}

				if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER) {
					// set all valid landings to bail material
					foreach (GameObject obj in GamePlayManager.instance.rampValidLanding) {
						Collider landingCollider = obj.GetComponent<Collider>();
						// Landing objects without a Collider are skipped.
						if (landingCollider != null) landingCollider.material = GamePlayManager.instance.bailMaterial;
					}
				}
			}
			else _storedY = transform.position.y;
		}
	}

	/// <summary>
	/// Landing contacts are recognised by name equality with the rampValidLanding objects, not by
	/// reference, so any collider with such a name counts. While _activateRagdoll is set, a contact
	/// can only ragdoll, never land.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if (!shouldEverNeverTrigger) {
			if (_activateRagdoll) {
				foreach (GameObject rampValidLanding in GamePlayManager.instance.rampValidLanding) {
					if (col != null && rampValidLanding != null && col.transform.name.Equals(rampValidLanding.transform.name)) {
						Debug.Log("Activated ragdoll with " + col.transform.name);
						_activateRagdoll = false;
						PhysicsManager.instance.ActivateRagdoll();
						return;
					}
				}
			} else if (shouldTrigger) {
				foreach (GameObject rampValidLanding in GamePlayManager.instance.rampValidLanding) {
					if (col != null && rampValidLanding != null && col.transform.name.Equals(rampValidLanding.transform.name)) {
						MyDebug.Log(transform.name + " triggered landing with " + col.transform.name);	
						Land();
						break;
					}
				}	
			}
		}
	}
	
	/// <summary>
	/// Records the current y and keeps checking off for 0.2 seconds times Time.timeScale, so the
	/// takeoff frames aren't taken as the apex; the invoked method then switches checking on.
	/// </summary>
	public void StartCheckingHeight() {
		MyDebug.Log("Going to check height...");	
		_storedY = transform.position.y;
		_shouldCheckHeight = false;
		Invoke("DelayedStartCheckingHeight", 0.2f*Time.timeScale);
	}
	
	void DelayedStartCheckingHeight() {
		MyDebug.Log("Player started checking height.");	
		_shouldCheckHeight = true;
	}
	
	/// <summary>
	/// Waits landingWait seconds, then plays the gap-style landing in GAP or LANDING phase and the
	/// quarter-style one in QUARTER or END, unless the player has bailed or is in an air trick by
	/// then.
	/// </summary>
	private IEnumerator PlayLandingAnimation() {
		yield return new WaitForSeconds(GamePlayManager.instance.landingWait);
		if (!GamePlayManager.instance.Bailed && !GamePlayManager.instance.PerformingAirTrick) {
			if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP || GamePlayManager.instance.GamePhase == E_GAME_PHASE.LANDING) {
				Debug.LogError("Landing!");
				AnimationManager.instance.PlayLandingAnimation(E_GAME_PHASE.GAP);
			} else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER || GamePlayManager.instance.GamePhase == E_GAME_PHASE.END) {
				AnimationManager.instance.PlayLandingAnimation(E_GAME_PHASE.QUARTER);
			}
		}
	}
	
	
	/// <summary>
	/// Clears shouldTrigger first so further contacts do nothing until it is armed again. A landing
	/// is clean on EASY or with at least two touches, and only if no air trick is running; e.g. on
	/// a harder difficulty with one touch the player bails.
	/// </summary>
	void Land() {
		MyDebug.Log("Touched ground! At phase " + GamePlayManager.instance.GamePhase);
		shouldTrigger = false;
		GamePlayManager.instance.PlayerLands();
		
		bool result = (Global.GAME_DIFFICULTY == E_GAME_DIFFICULTY.EASY || GameInputManager.instance.TouchCounter >= 2) && !GamePlayManager.instance.PerformingAirTrick;
		
		// The phase is read before the branches can change it, so the challenge manager hears the
		// phase the landing happened in.
		E_GAME_PHASE phase = GamePlayManager.instance.GamePhase;
		if (!result) {
			MyDebug.Log("Bailing at the end of the " + GamePlayManager.instance.GamePhase + " status: " + GamePlayManager.instance.PerformingAirTrick + " " + !result);
			Bail();
		} else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP || GamePlayManager.instance.GamePhase == E_GAME_PHASE.LANDING) {
			RecordCombo();
			if (!GamePlayManager.instance.PlayingWithBike) {
				AnimationManager.instance.CrossFadeAnimationQueued("Up_edited", 0.1f, QueueMode.PlayNow, GamePlayManager.instance.MirrorAnimations);
				// On foot, a gap landing moves to the next entry of phasesAfterLanding; with the
				// bike the phase is not advanced here.
				GamePlayManager.instance.GoToGamePhase(GamePlayManager.instance.phasesAfterLanding[_phaseCounter++]);
			}	else {
				AnimationManager.instance.PlayAnimation("Landing_Bike");
			}
			AfterLandingSpeedBoost();
		} else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER ||
								GamePlayManager.instance.GamePhase == E_GAME_PHASE.END) {
			RecordCombo();
			if (!GamePlayManager.instance.PlayingWithBike) {
				AnimationManager.instance.CrossFadeAnimationQueued("Up_edited", 0.1f, QueueMode.PlayNow, GamePlayManager.instance.MirrorAnimations);
			}	else {
				AnimationManager.instance.PlayAnimation("Landing_Bike");
			}
			// Quarter or end landings damp the spin and pass a 270 to 359 degree x range for the
			// character before ending the run.
			PhysicsManager.instance.ClampAngularVelocity(PhysicsManager.instance.characterPhysics, 2.0f, 5);
			PhysicsManager.instance.ClampXRotation(PhysicsManager.instance.characterPhysics, 270f, 359f, 5.0f);
			GamePlayManager.instance.EndRun(true, true);
		} else {
			MyDebug.LogError("Something went wrong with the landing...");
		}
		
		GamePlayManager.instance.challengeManager.OnLanding(phase);	
	}
	
	// the jump's points and tricks, if the best of the run
	void RecordCombo() {
		// Only a buffer strictly above the stored best replaces it, so a tie keeps the earlier
		// combo.
		if (ScoreDisplayManager.instance.ScoreBuffer <= GameprayData.BEST_COMBO) return;
		GameprayData.BEST_COMBO = ScoreDisplayManager.instance.ScoreBuffer;
		// A null grab becomes an empty string, and Trim drops the trailing space so a takeoff
		// without a grab is stored with no extra space.
		string grab = DisplayTricksManager.instance.GetTrickRealName(GamePlayManager.instance.Grab ?? string.Empty);
		GameprayData.BEST_COMBO_NAME = (DisplayTricksManager.instance.GetTrickRealName(GamePlayManager.instance.nameOfTakeOffTrickPerformed) + " " + grab).Trim();
	}
	
	public void AfterLandingSpeedBoost() {
		// Forward speed after landing comes from the input manager's quarter speed bonus.
		PhysicsManager.instance.SetForwardSpeed(PhysicsManager.instance.characterPhysics, GameInputManager.instance.GetQuarterSpeedBonus());
	}
	
	/// <summary>
	/// Arms ragdoll mode after delay seconds; OnTriggerEnter then ragdolls on the next valid
	/// landing contact.
	/// </summary>
	public void ActivateRagdollOnCollision(float delay) {
		Invoke("ActivateRagdollOnCollisionAux", delay);	
	}
	
	void ActivateRagdollOnCollisionAux() {
		_activateRagdoll = true;
	}
	
	void Bail() {
		MyDebug.Log("Player Actions Bail!");	
		GamePlayManager.instance.Bail();
	}
	
	public void CheckIfShouldBail() {
		float dist = Vector3.Distance(PhysicsManager.instance.characterModel.transform.position, GamePlayManager.instance.GetPreviousJump().transform.position);
		MyDebug.Log("Dist from jump " + GamePlayManager.instance.GetPreviousJump().transform.name + " " + dist + " " + PhysicsManager.instance.characterModel.transform.position.z + " " + (GamePlayManager.instance.GetPreviousJump().transform.position.z - 0.5f));
		// A takeoff counts as made on top of the ramp when the character model is more than 1.5
		// units past the previous jump's z, and that bails.
		if (PhysicsManager.instance.characterModel.transform.position.z > GamePlayManager.instance.GetPreviousJump().transform.position.z + 1.5f) {
			MyDebug.Log("Tried to takeoff on top of the ramp.. fail!");	
			Bail();
		}
	}
	
	/// <summary>
	/// In QUARTER phase, a push of 80 along the character's right axis follows one second later. It
	/// is negative for leftward rotation or x at 2 or more, otherwise positive for rightward
	/// rotation or x at -2 or less. The first test wins, so x &gt;= 2 overrides a positive
	/// rotation, and zero rotation near the centre gets no push.
	/// </summary>
	public void StartRotating() {
		AnimationManager.instance.StartCheckingRotation(GameInputManager.instance.PlayerRotation);
		PhysicsManager.instance.StartRotation();
		
		if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER) {
			if (GameInputManager.instance.PlayerRotation < 0 || PhysicsManager.instance.characterPhysics.transform.position.x >= 2.0f) {
				StartCoroutine(DelayedAddForce(-PhysicsManager.instance.characterPhysics.transform.right*80f));
			}
			else if (GameInputManager.instance.PlayerRotation > 0 || PhysicsManager.instance.characterPhysics.transform.position.x <= -2.0f) {
				StartCoroutine(DelayedAddForce(PhysicsManager.instance.characterPhysics.transform.right*80f));
			}
		}
	}
	
	IEnumerator DelayedAddForce(Vector3 force) {
		// The one-second wait is multiplied by Time.timeScale.
		yield return new WaitForSeconds(1.0f*Time.timeScale);
		
		// push the player back
		PhysicsManager.instance.AddForceTo(PhysicsManager.instance.characterPhysics, force);

	}
	
	public void TakeoffTrickFinished() {
		GamePlayManager.instance.TakeoffTrickEnded();
	}
	
	IEnumerator TakeoffTrickFinishedAux() {
		yield return new WaitForSeconds(0.1f);
		
		GamePlayManager.instance.TakeoffTrickEnded();
	}
	
	/// <summary>
	/// Pauses the animation that raised this event, by its state name, while no takeoff has
	/// happened yet.
	/// </summary>
	public void StopCurrentAnimation(AnimationEvent e) {
		if (!GamePlayManager.instance.takeoffPerformed) AnimationManager.instance.PauseAnimation(e.animationState.name);
	}
	
	/// <summary>
	/// Makes the body non-kinematic and pushes it with the lane's roll-in force, with angular
	/// velocity locked to zero for 0.1. Exactly two touches allow the drop, and riding the bike
	/// always does; otherwise the player is flagged to bail and GoUp(2.5) is called.
	/// </summary>
	public void RollInPush() {
		MyDebug.Log("Roll in push is " + LaneChooser.instance.rollInPush);	
		PhysicsManager.instance.characterPhysics.rigidbody.isKinematic = false;
		PhysicsManager.instance.AddForceTo(PhysicsManager.instance.characterPhysics, LaneChooser.instance.rollInPush);
		
		PhysicsManager.instance.LockAngularVelocity(PhysicsManager.instance.characterPhysics, Vector3.zero, 0.1f);
		
		// this bool says that the player dropped in
		GamePlayManager.instance.alreadyDropped = true;
		// this plays the 2 loop sound that kind of simulates the wheels rolling on the ramp
		GamePlayManager.instance.PlayLoopSound();
		
		// Exactly two touches, not more, count as holding on for the drop.
		bool result = GameInputManager.instance.TouchCounter == 2;
		Debug.Log("Can drop in? " + result);
		
		if (result || GamePlayManager.instance.PlayingWithBike) GamePlayManager.instance.guiManager.speedBar.ShouldUpdateSpeedBar(true);
		else {
			GamePlayManager.instance.playerShouldBail = true;
			GamePlayManager.instance.GoUp(2.5f);	
		}
	}
	
	public void DropInPush() {
		MyDebug.Log("Drop in push is " + LaneChooser.instance.dropInPush + " ");	
		
		// this guarantees that when dropping in the rigidbody is not kinematic which means it does not act as a wall
		PhysicsManager.instance.characterPhysics.rigidbody.isKinematic = false;
		
		// and then add the force
		PhysicsManager.instance.AddForceTo(PhysicsManager.instance.characterPhysics, LaneChooser.instance.dropInPush);
		// Unlike RollInPush, angular velocity is zeroed once rather than locked, and no loop sound
		// starts.
		PhysicsManager.instance.SetAngularVelocity(PhysicsManager.instance.characterPhysics, Vector3.zero);
		
		// this bool says that the player dropped in
		GamePlayManager.instance.alreadyDropped = true;
		
		bool result = GameInputManager.instance.TouchCounter == 2;
		Debug.Log("Can drop in? " + result);
		
		if (result || GamePlayManager.instance.PlayingWithBike) GamePlayManager.instance.guiManager.speedBar.ShouldUpdateSpeedBar(true);
		else {
			GamePlayManager.instance.playerShouldBail = true;
			GamePlayManager.instance.GoUp(2.5f);	
		}
	}
	
	public void BikeTrickFinished() {
		GamePlayManager.instance.FirstHalfOfBikeTrickHasFinished();
		GamePlayManager.instance.InitiateAirIdleSequence();
	}
	
	public void GoToRollDropInPosition() {
		// Chooses the BMX or skate position list by PlayingWithBike, indexes it with the lane
		// chooser's positionCounter, and lerps there with 0.05.
		PhysicsManager.instance.LerpToPos(PhysicsManager.instance.characterPhysics, GamePlayManager.instance.PlayingWithBike ? LaneChooser.instance.dropRollInPositionsForBmx[LaneChooser.instance.positionCounter] : LaneChooser.instance.dropRollInPositionsForSkate[LaneChooser.instance.positionCounter], 0.05f);
	}
}
