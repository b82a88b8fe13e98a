/*
 * Picks the challenge for the current ramp and rider, builds its on-screen list of steps, and
 * passes gameplay events on to it, tinting each step the challenge reports as done. Start works
 * out a key such as "mexico_bmx_01", and LoadChallenge passes it to SendMessage, which runs the
 * matching "<key>_Load_Challenge" method. That method fills the step rows through
 * FillChallengeSteps, appends MegarampTrick entries to takeOffTricks and airTricks, and stores a
 * TrickChallenge or PointsChallenge in the static _currentChallenge. The On... event methods
 * forward to that object and mark the step indices it returns, recording them in
 * Global.completedChallengeSteps so StartAux can re-tint them at the next start. The
 * On...PhaseChange methods dispatch by name in the same way to optional "<key>_On_<phase>" hooks,
 * which the woodward_west tutorials use to show and clear hints. A challenge must be loaded before
 * any event arrives, because the forwarding methods call straight into _currentChallenge.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Random = UnityEngine.Random;

/// <summary>
/// Every SendMessage here targets the GameObject this component is on, so the load methods and
/// phase hooks below are found by name on this same object; a method with the same name on another
/// component of that object would be called as well.
/// </summary>
public class ChallengeManager : MonoBehaviour
{
	/// <summary>
	/// Reset to true in Start before the challenge loads. woodward_west_skate_02's loader is the
	/// only one here that sets it to false, so its value after Start reflects the loaded challenge.
	/// </summary>
	public bool allowDrop;
	
	/// <summary>
	/// Cloned once per step description. Its hierarchy needs at least one transform below the root,
	/// which gets the background offset, and a TextMesh, because FillChallengeSteps fetches both by
	/// position and by type.
	/// </summary>
	public GameObject challengeStepPrefab;
	/// <summary>
	/// StartAux writes the challenge's display name into both text meshes and sets the shadow's
	/// material colour to black.
	/// </summary>
	public TextMesh challengeName;
	public TextMesh challengeShadow;
	/// <summary>
	/// Hidden in Start. Only woodward_west_skate_02_On_Drop activates it and hands it to
	/// PhysicsManager.FloatPosition.
	/// </summary>
	public GameObject switchArrow;
	
	/// <summary>
	/// One entry per description of the loaded challenge, in description order, so index i is the
	/// row drawn at position i. The indices returned by the challenge, the trigger fields and the
	/// values in Global.completedChallengeSteps all index into this array.
	/// </summary>
	public ChallengeStep[] challengeSteps;
	/// <summary>
	/// Base tint for finished steps. Copies of it get alpha 0.8 for steps completed in this run and
	/// 0.5 for steps restored from earlier runs. ChallengeCompleted compares every background
	/// against this colour as stored.
	/// </summary>
	public Color challengeCompletedColor;
	/// <summary>
	/// Holds the descriptions exactly as the loader passed them, before easy mode strips "BS " and
	/// "FS ". It is set even when FillChallengeSteps skips building the row objects.
	/// </summary>
	public string[] stepDescriptions;
	
	bool _alreadyDisplayedTrickName = false;
	
	/// <summary>
	/// Trick lists filled by the load methods and handed to the challenge constructor. Nothing in
	/// this class clears them, so every loader that runs on this component appends to the same two
	/// lists.
	/// </summary>
	LinkedList<MegarampTrick> takeOffTricks = new LinkedList<MegarampTrick> ();
	LinkedList<MegarampTrick> airTricks = new LinkedList<MegarampTrick> ();
	
	/// <summary>
	/// Step indices that OnDrop, OnLanding and OnEnd complete directly, without going through the
	/// challenge's returned list. A value of -1 turns each one off. Start resets all three before
	/// loading, so only the loaded challenge's values apply.
	/// </summary>
	int _triggerDropIdx;
	int _triggerLanding1Idx;
	int _triggerLanding2Idx;
	
	/// <summary>
	/// The key given to LoadChallenge, for example "mexico_bmx_01", not the display name. The
	/// phase-change methods build hook names from it.
	/// </summary>
	string _currentChallengeName;
	
	/// <summary>
	/// Works in a fixed order. It resets per-challenge state, works out the challenge key, and
	/// loads that challenge synchronously through SendMessage. It then may swap back to the
	/// challenge object from an earlier run before StartAux fills in the HUD.
	/// </summary>
	void Start()
	{
		// On the megaramp_quarto ramp, every branch keyed on this name does nothing. The run icon
		// stays active, and later the row prefabs and StartAux are skipped as well.
		if (GameprayData.RAMP_NAME.Equals("megaramp_quarto"))
		{}
		else
		{
			transform.FindChild("Run Icon").gameObject.SetActiveRecursively(false);
		}
		// These must be reset before LoadChallenge, because some loaders set them. Resetting them
		// afterwards would wipe out the tutorial triggers.
		_triggerDropIdx = -1;
		_triggerLanding1Idx = -1;
		_triggerLanding2Idx = -1;
		switchArrow.active = false;
		
		// Set before loading so the loader can override it, as woodward_west_skate_02 does.
		allowDrop = true;
		
		// Removes every occurrence of "megaramp_". For example, "megaramp_mexico" becomes
		// "mexico".
		string rampNameWithoutMega = GameprayData.RAMP_NAME.Replace("megaramp_", string.Empty);
		// A non-empty GameprayData.CHALLENGE wins. Otherwise the rider's first challenge for the
		// ramp is used. Example: ramp "megaramp_mexico" on a bike with no challenge set gives
		// "mexico_bmx_01", which runs mexico_bmx_01_Load_Challenge.
		string challengeNameToLoad =
			(GameprayData.CHALLENGE.Length > 0 ? GameprayData.CHALLENGE :
			(GamePlayManager.instance.PlayingWithBike ? rampNameWithoutMega + "_bmx_01" : rampNameWithoutMega + "_skate_01"));
		
		// _currentChallenge is static, so before the load it still holds the challenge object left
		// from earlier, if there is one.
		IMegarampChallenge previousChallenge = _currentChallenge;
		LoadChallenge (challengeNameToLoad);
		// On a repeat run of the same challenge (more than one run so far and matching
		// GetChallengeName values), the earlier object replaces the one just built, so whatever
		// state it carries continues. The rows and triggers set by the fresh load stay in place.
		if (Global.CURRENT_NUMBER_OF_RUNS > 1 && previousChallenge != null && previousChallenge.GetChallengeName().Equals(_currentChallenge.GetChallengeName()))
			_currentChallenge = previousChallenge;
		
		// StartAux fills in the HUD only when not on the quarto ramp, which is where row objects
		// were created.
		if (GameprayData.RAMP_NAME.Equals("megaramp_quarto"))
		{}
		else
		{
			StartCoroutine (StartAux());
		}
	}
	
	/// <summary>
	/// Coroutine that waits for a named challenge, writes its name to both text meshes, re-tints
	/// the steps recorded in earlier runs and then hides the list.
	/// </summary>
	IEnumerator StartAux()
	{
		// A coroutine runs up to its first yield straight away, so if the loader already set a
		// named challenge this body never runs. Otherwise it re-checks every 0.01 s while
		// _currentChallenge is null or its name is empty.
		while (_currentChallenge == null || _currentChallenge.GetChallengeName().Length <= 0)
		{
			yield return new WaitForSeconds(0.01f);
		}
		
		MyDebug.Log("Challenge loaded!");
		
		challengeName.text = _currentChallenge.GetChallengeName();
		challengeShadow.text = _currentChallenge.GetChallengeName();
		challengeShadow.transform.renderer.material.color = Color.black;
		
		// Steps recorded in earlier runs are drawn at alpha 0.5, more transparent than the 0.8
		// used for steps finished now. An index listed twice is simply tinted again. Every stored
		// index has to be below challengeSteps.Length.
		foreach (int completedChallengeStepIdx in Global.completedChallengeSteps)
		{
			// Color is a struct, so changing alpha on this copy leaves challengeCompletedColor
			// untouched.
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.5f;
			// Reading renderer.material gives this renderer its own material instance, so the tint
			// affects only this step's background.
			challengeSteps[completedChallengeStepIdx].challengeStepBackground.renderer.material.color = bgColor;
		}
		
		if (GameprayData.RAMP_NAME.Equals("megaramp_quarto"))
		{}
		else
		{
			// The list starts hidden. It appears only after ShowChallengeList(true) is called.
			ShowChallengeList(false);
		}
		
		// Yields once more and then the coroutine ends.
		yield return 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// Each construction overwrites the shared static reference with the object being built.
	/// </summary>
	public ChallengeManager()
	{
		_instance = this;
	}
	
	static ChallengeManager _instance = null;
	/// <summary>
	/// Returns the most recently constructed manager. If there is none, it constructs one with new,
	/// whose constructor sets _instance before the getter assigns it again.
	/// </summary>
	public static ChallengeManager instance
	{
		get
		{
			if (_instance == null)
				_instance = new ChallengeManager();
			return _instance;
		}

	}
	
	/// <summary>
	/// Static, so it outlives this component, which lets Start reuse the object from a previous run
	/// of the same challenge. Loaders overwrite it, and CurrentChallenge exposes it read-only.
	/// </summary>
	static IMegarampChallenge _currentChallenge = null;
	
	public IMegarampChallenge CurrentChallenge
	{
		get { return _currentChallenge; }
	}
	
	/// <summary>
	/// Stores the key, clears tutorial mode and dispatches to the matching loader. A key with no
	/// loader method leaves _currentChallenge as it was.
	/// </summary>
	public void LoadChallenge(string challengeName)
	{
		MyDebug.Log("Loading challenge " + challengeName);
		
		// Cleared before dispatch so the three loaders that need tutorial mode
		// (woodward_west_skate_01, woodward_west_skate_02 and woodward_west_bmx_01) can turn it
		// back on. Every other loader starts with it off.
		Global.TUTORIAL_MODE = false;
		_currentChallengeName = challengeName;
		
		// SendMessage calls the receiver immediately, so the challenge, rows and triggers are
		// already set when this returns. Start relies on that when it compares names right
		// afterwards.
		SendMessage (challengeName + "_Load_Challenge");
	}
	
	/// <summary>
	/// Forwards the drop to the challenge, then completes the drop row if the loader set one. The
	/// first tutorial of china_skate, staples_center_skate, woodward_west_skate and
	/// woodward_west_bmx set it to row 0.
	/// </summary>
	public void OnDrop()
	{
		_currentChallenge.OnDrop ();
		
		// -1 means there is no drop row. A second drop appends the same index to
		// Global.completedChallengeSteps again, because the list is not checked first.
		if (_triggerDropIdx >= 0)
		{
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.8f;
			challengeSteps[_triggerDropIdx].challengeStepBackground.renderer.material.color = bgColor;
			// Flags the step object. ChallengeCompleted does not read this flag; it compares
			// colours instead.
			challengeSteps[_triggerDropIdx].completed = true;
			// Recorded globally so StartAux can re-tint this row the next time the component
			// starts.
			Global.completedChallengeSteps.AddLast(_triggerDropIdx);
		}
	}
	
	/// <summary>
	/// Passes the takeoff trick name, its rotation and its stance to the challenge, then tints,
	/// flags and records every step index it returns. An empty list changes nothing.
	/// </summary>
	public void OnTakeoff(string takeOffTrickName, float rotation, E_TRICK_SWITCH isSwitch)
	{
		LinkedList<int> stepsToMakeTransparent = _currentChallenge.OnTakeoff(takeOffTrickName, rotation, isSwitch);
		foreach (int i in stepsToMakeTransparent)
		{
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.8f;
			challengeSteps[i].challengeStepBackground.renderer.material.color = bgColor;
			challengeSteps[i].completed = true;
			Global.completedChallengeSteps.AddLast(i);
		}
	}
	
	/// <summary>
	/// Same marking as OnTakeoff, for a grab reported over the gap. The challenge decides from the
	/// grab name and rotation which steps are done.
	/// </summary>
	public void OnGrabOnGap(string grabTrickName, float rotation)
	{
		LinkedList<int> stepsToMakeTransparent = _currentChallenge.OnGrabOnGap(grabTrickName, rotation);
		foreach (int i in stepsToMakeTransparent)
		{
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.8f;
			challengeSteps[i].challengeStepBackground.renderer.material.color = bgColor;
			challengeSteps[i].completed = true;
			Global.completedChallengeSteps.AddLast(i);
		}
	}
	
	/// <summary>
	/// Tweak over the gap. The argument called grabTrickName is passed unchanged to the challenge's
	/// OnTweakOnGap.
	/// </summary>
	public void OnTweakOnGap(string grabTrickName, float rotation)
	{
		LinkedList<int> stepsToMakeTransparent = _currentChallenge.OnTweakOnGap(grabTrickName, rotation);
		foreach (int i in stepsToMakeTransparent)
		{
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.8f;
			challengeSteps[i].challengeStepBackground.renderer.material.color = bgColor;
			challengeSteps[i].completed = true;
			Global.completedChallengeSteps.AddLast(i);
		}
	}
	
	/// <summary>
	/// Quarter-pipe counterpart of OnTweakOnGap, with the same marking of the returned indices.
	/// </summary>
	public void OnTweakOnQuarter(string grabTrickName, float rotation)
	{
		LinkedList<int> stepsToMakeTransparent = _currentChallenge.OnTweakOnQuarter(grabTrickName, rotation);
		foreach (int i in stepsToMakeTransparent)
		{
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.8f;
			challengeSteps[i].challengeStepBackground.renderer.material.color = bgColor;
			challengeSteps[i].completed = true;
			Global.completedChallengeSteps.AddLast(i);
		}
	}
	
	/// <summary>
	/// The challenge is told about every landing. The landing row is marked only when the loader
	/// set _triggerLanding1Idx, the phase passed in is LANDING and the rider has not bailed.
	/// Example: woodward_west_bmx_01 sets the index to 1, so a clean landing tints its "Landing"
	/// row.
	/// </summary>
	public void OnLanding(E_GAME_PHASE gamePhase)
	{
		_currentChallenge.OnLanding();
		
		if (_triggerLanding1Idx >= 0 && gamePhase == E_GAME_PHASE.LANDING && !GamePlayManager.instance.Bailed)
		{
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.8f;
			challengeSteps[_triggerLanding1Idx].challengeStepBackground.renderer.material.color = bgColor;
			challengeSteps[_triggerLanding1Idx].completed = true;
			Global.completedChallengeSteps.AddLast(_triggerLanding1Idx);
		}
	}

	/// <summary>
	/// Takeoff reported before the quarter. Like OnTakeoff, it passes the stance on and marks the
	/// returned indices.
	/// </summary>
	public void OnPreQuarterTakeoff(string takeOffTrickName, float rotation, E_TRICK_SWITCH isSwitch)
	{
		LinkedList<int> stepsToMakeTransparent = _currentChallenge.OnPreQuarterTakeoff (takeOffTrickName, rotation, isSwitch);
		foreach (int i in stepsToMakeTransparent)
		{
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.8f;
			challengeSteps[i].challengeStepBackground.renderer.material.color = bgColor;
			challengeSteps[i].completed = true;
			Global.completedChallengeSteps.AddLast(i);
		}
	}
	
	/// <summary>
	/// Grab on the quarter. The challenge returns the step indices it counts as done, and each is
	/// tinted, flagged and recorded.
	/// </summary>
	public void OnGrabOnQuarter(string grabTrickName, float rotation)
	{
		LinkedList<int> stepsToMakeTransparent = _currentChallenge.OnGrabOnQuarter(grabTrickName, rotation);
		foreach (int i in stepsToMakeTransparent)
		{
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.8f;
			challengeSteps[i].challengeStepBackground.renderer.material.color = bgColor;
			challengeSteps[i].completed = true;
			Global.completedChallengeSteps.AddLast(i);
		}
	}
	
	/// <summary>
	/// The challenge's OnEnd reports whether the run counted. The end row is marked only when that
	/// is true, _triggerLanding2Idx is set and there was no bail. The loaders that set this index
	/// are the first skate tutorials (index 4) and woodward_west_skate_09 (index 0).
	/// </summary>
	public void OnEnd()
	{
		bool onRunCounted = _currentChallenge.OnEnd();
		
		if ((_triggerLanding2Idx >= 0 && !GamePlayManager.instance.Bailed && onRunCounted))
		{
			Color bgColor = challengeCompletedColor;
			bgColor.a = 0.8f;
			challengeSteps[_triggerLanding2Idx].challengeStepBackground.renderer.material.color = bgColor;
			challengeSteps[_triggerLanding2Idx].completed = true;
			Global.completedChallengeSteps.AddLast(_triggerLanding2Idx);
		}
	}
	
	public void OnGrabEnd()
	{
	}
	
	/// <summary>
	/// True when every row background compares equal to challengeCompletedColor and
	/// RemainingNumberOfRuns() is zero or more. The loop stops at the first mismatch. With no rows,
	/// as in the Free Run loaders, the loop is skipped and only the run count decides.
	/// </summary>
	public bool ChallengeCompleted()
	{
		bool completed = true;
		foreach (ChallengeStep step in challengeSteps)
		{
			if (step.challengeStepBackground.renderer.material.color != challengeCompletedColor)
			{
				completed = false;
				break;
			}
		}

		return completed && _currentChallenge.RemainingNumberOfRuns () >= 0;
	}
	
	/// <summary>
	/// Stores the descriptions and, unless row loading is switched off, replaces challengeSteps
	/// with one cloned row per description, stacked downward. A loader calls it once, and its array
	/// is what the challenge's step indices refer to.
	/// </summary>
	void FillChallengeSteps(string[] descriptions)
	{
		stepDescriptions = descriptions;
		// With this flag set, only stepDescriptions changes and challengeSteps keeps the array it
		// had before.
		if (GameprayData.LOAD_CHALLENGE_DONT_LOAD_PREFAB)
		{
			return;
		}
		challengeSteps = new ChallengeStep[descriptions.Length];
		int idx = 0;
		// On megaramp_quarto the array is sized but no rows are created, so every entry stays
		// null.
		if (GameprayData.RAMP_NAME.Equals("megaramp_quarto"))
		{
			
		}
		else
		{
			foreach (string description in descriptions)
			{
				string challengeDescription = description;
				// On EASY, descriptions of four or more characters that contain neither "Pop" nor
				// "Shuv" lose "BS " and "FS ". Example: "BS 720" becomes "720", while "FS Pop
				// Shove It" stays whole. The replacement is case-sensitive and applies anywhere in
				// the text, so "Nollie Kickflip BS 180" becomes "Nollie Kickflip 180".
				if (Global.GAME_DIFFICULTY == Global.E_GAME_DIFFICULTY.EASY && description.Length >= 4 && !description.Contains("Pop") && !description.Contains("Shuv"))
				{
					challengeDescription = description.Replace("BS ", string.Empty);
					challengeDescription = challengeDescription.Replace("FS ", string.Empty);
				}
				
				GameObject challengeStepClone = (GameObject) Instantiate (challengeStepPrefab);
				// Parented to the manager so the row positions set below are relative to it.
				challengeStepClone.transform.parent = transform;
				
				// The background offset grows with the length of the possibly shortened text, by a
				// smaller step per character for longer texts. Examples: "720" (3 characters)
				// gives -50 + 3*12 = -14; "Tail Grab" (9) gives -50 + 9*5.7 = 1.3; "Mute Body
				// Varial" (16) gives -50 + 16*3.5 = 6.
				float multiplierConstant = 1;
				if (challengeDescription.Length < 5) { multiplierConstant = 12; }
				else if (challengeDescription.Length < 7) { multiplierConstant = 7f; }
				else if (challengeDescription.Length < 12) { multiplierConstant = 5.7f; }
				else { multiplierConstant = 3.5f; }
				
				// Clamped to between -50 and 17, so any text of 20 or more characters lands at 17;
				// a 27-character points description would otherwise give 44.5. Trailing spaces
				// count toward the length, so "Fakie Ollie " (12) gives -8 while "Fakie Ollie"
				// (11) gives 12.7.
				float xPositionBackground = Mathf.Clamp(-50f + challengeDescription.Length * multiplierConstant, -50f, 17f);
				Vector3 desiredLocalPosition = new Vector3(xPositionBackground, 0f, 0f);
				// Rows stack 7 units apart from -18 downward: row 0 at -18, row 1 at -25, row 4 at
				// -46.
				challengeStepClone.transform.localPosition = new Vector3(0, -18f + (-7) * idx, 0f);
				// GetComponentsInChildren lists the clone's own Transform first, so index 1 is the
				// first transform beneath it, and that one receives the offset.
				Transform trickStepImageTransform = challengeStepClone.transform.GetComponentsInChildren<Transform>()[1];
				trickStepImageTransform.localPosition = desiredLocalPosition;
				TextMesh challengeText = challengeStepClone.GetComponentInChildren<TextMesh>();
				// Stored at idx, so row order follows description order.
				challengeSteps[idx] = new ChallengeStep(challengeStepClone, challengeDescription, challengeText);
				idx++;
			}
		}
	}
	
	/// <summary>
	/// Turns every row's parent object and all its children on or off together.
	/// </summary>
	public void ShowChallengeList(bool show)
	{
		foreach (ChallengeStep step in challengeSteps)
		{
			step.parent.SetActiveRecursively(show);
		}
	}
	
	/// <summary>
	/// Dispatches to "&lt;key&gt;_On_Drop". In this class only woodward_west_skate_01,
	/// woodward_west_skate_02 and woodward_west_bmx_01 define that hook.
	/// </summary>
	public void OnDropPhaseChange()
	{
		SendMessage (_currentChallengeName + "_On_Drop");
	}
	
	/// <summary>
	/// Pre-takeoff hook. It is defined here for woodward_west_skate_01, woodward_west_skate_02 and
	/// woodward_west_bmx_01, each of which clears the hint image.
	/// </summary>
	public void OnPreTakeoffPhaseChange()
	{
		SendMessage (_currentChallengeName + "_On_Pre_Takeoff"); 
	}
	
	/// <summary>
	/// Takeoff hook. It is defined for woodward_west_skate_01, _02, _04, _05 and
	/// woodward_west_bmx_01.
	/// </summary>
	public void OnTakeoffPhaseChange()
	{
		SendMessage (_currentChallengeName + "_On_Takeoff"); 
	}
	
	/// <summary>
	/// Gap hook. It is defined for woodward_west_skate_01 through _06 and for woodward_west_bmx_01
	/// and _02.
	/// </summary>
	public void OnGapPhaseChange()
	{
		SendMessage (_currentChallengeName + "_On_Gap"); 
	}
	
	/// <summary>
	/// Landing hook. It is defined for woodward_west_skate_01, _02, _05, _06 and
	/// woodward_west_bmx_01.
	/// </summary>
	public void OnLandingPhaseChange()
	{
		SendMessage (_currentChallengeName + "_On_Landing"); 
	}
	
	/// <summary>
	/// Pre-quarter hook. It is defined for woodward_west_skate_01, _02, _04, _05 and
	/// woodward_west_bmx_01.
	/// </summary>
	public void OnPreQuarterPhaseChange()
	{
		SendMessage (_currentChallengeName + "_On_Pre_Quarter"); 
	}
	
	/// <summary>
	/// Quarter hook. It is defined for woodward_west_skate_01 through _06 and for
	/// woodward_west_bmx_01 and _02.
	/// </summary>
	public void OnQuarterPhaseChange()
	{
		SendMessage (_currentChallengeName + "_On_Quarter");
	}
	
	/// <summary>
	/// End hook. It is defined for woodward_west_skate_01, _02, _05, _06 and woodward_west_bmx_01,
	/// and those of skate_01, skate_02 and bmx_01 also turn tutorial mode off.
	/// </summary>
	public void OnEndPhaseChange()
	{
		SendMessage (_currentChallengeName + "_On_End");
	}
	
	/// <summary>
	/// Free Run setup: an empty step list, no tricks added, and the display name "Free Run". Every
	/// ramp's _00 loader, skate and BMX alike, repeats this same construction.
	/// </summary>
	void brasil_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// The numbers in each trick's int array are positions in descriptions, pairing {0} with "Tail
	/// Grab" and {1} with "Fakie Ollie". The fakie row uses stance ONLY, while the grab accepts
	/// YES. Layout: "Tail Grab" (9 characters) sits at 1.3 and "Fakie Ollie" (11) at 12.7.
	/// </summary>
	void brasil_skate_01_Load_Challenge()
	{
		string[] descriptions =
		{
			"Tail Grab",
			"Fakie Ollie",
		};
		FillChallengeSteps(descriptions);
		
		airTricks.AddLast(new MegarampTrick("Tailgrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{1}));
		
		_currentChallenge = new TrickChallenge ("Brasil Skate 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Grab over the gap in airTricks, flip trick in takeOffTricks. "Nollie Pop Shove It" (19
	/// characters) sits at 16.5 and "Mute Body Varial" (16) at 6, and easy mode changes neither
	/// text.
	/// </summary>
	void brasil_skate_02_Load_Challenge()
	{
		string[] descriptions =
		{
			"Mute Body Varial",
			"Nollie Pop Shove It",
		};
		FillChallengeSteps(descriptions);
		
		airTricks.AddLast(new MegarampTrick("Mute_Body_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick("Nollie_PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		
		_currentChallenge = new TrickChallenge ("Brasil Skate 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Spin-only entries have an empty trick name and carry the spin as the rotation. Throughout
	/// this class, FS descriptions on such entries go with negative values and BS with positive
	/// ones, hence -540 here. On EASY the second row reads "540" and sits at -14 instead of -8.
	/// </summary>
	void brasil_skate_03_Load_Challenge()
	{
		string[] descriptions =
		{
			"Pop Shove It",
			"FS 540",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick("PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{1}));
		
		_currentChallenge = new TrickChallenge ("Brasil Skate 3", takeOffTricks, airTricks, airTricks, true, 2, 25);
	}
	
	/// <summary>
	/// The "Fakie Kickflip" row is tied to the "Nollie_Kickflip_edited" trick with stance ONLY. "FS
	/// Pop Shove It" keeps its prefix even on EASY because it contains "Pop".
	/// </summary>
	void brasil_skate_04_Load_Challenge()
	{
		string[] descriptions =
		{
			"Fakie Kickflip",
			"FS Pop Shove It",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick("Nollie_Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick("FS_PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		
		_currentChallenge = new TrickChallenge ("Brasil Skate 4", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Six grabs, all in airTricks, one per row, so the rows run from y -18 down to -53. "Backside
	/// Melon" is not shortened on EASY because it contains no "BS " or "FS ".
	/// </summary>
	void brasil_skate_05_Load_Challenge()
	{
		string[] descriptions =
		{
			"Backside Melon",
			"Mute Japan",
			"Stalefish Nosebone",
			"Tailgrab Nosebone",
			"Mute Body Varial",
			"Indy Tuck Knee",
		};
		FillChallengeSteps(descriptions);
		
		airTricks.AddLast(new MegarampTrick("BS_Grab_Melon", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast(new MegarampTrick("Mute_Japan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast(new MegarampTrick("Stalefish_nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast(new MegarampTrick("Tailgrab_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		airTricks.AddLast(new MegarampTrick("Mute_Body_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		airTricks.AddLast(new MegarampTrick("Indy_Tuck_Knee", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{5}));
		
		_currentChallenge = new TrickChallenge ("Brasil Skate 5", takeOffTricks, airTricks, airTricks, true, 3, 50);
	}
	
	/// <summary>
	/// Rotation 0 with an empty name stands for the "Straight to Fakie" row. On EASY the first
	/// three rows become bare numbers such as "180", each at offset -14.
	/// </summary>
	void brasil_skate_06_Load_Challenge()
	{
		string[] descriptions =
		{
			"BS 180",
			"FS 360",
			"BS 540",
			"Straight to Fakie",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		
		_currentChallenge = new TrickChallenge ("Brasil Skate 6", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Six spins alternating FS and BS, with the sign alternating to match. On EASY "BS 1080"
	/// becomes "1080" (4 characters, offset -2); otherwise it is 7 characters at -10.1.
	/// </summary>
	void brasil_skate_07_Load_Challenge()
	{
		string[] descriptions =
		{
			"FS 180",
			"BS 360",
			"FS 540",
			"BS 720",
			"FS 900",
			"BS 1080",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -900, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 1080, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{5}));
		
		_currentChallenge = new TrickChallenge ("Brasil Skate 7", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Three flips, each named and without a spin. "Nollie Kickflip Varial" has 22 characters, so
	/// its offset is clamped to 17.
	/// </summary>
	void brasil_skate_08_Load_Challenge()
	{
		string[] descriptions =
		{
			"Kickflip",
			"Nollie Kickflip",
			"Nollie Kickflip Varial",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick("Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick("Nollie_Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast(new MegarampTrick("Nollie_Kickflip_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		
		_currentChallenge = new TrickChallenge ("Brasil Skate 8", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// A PointsChallenge takes no trick lists; its single row only shows the description text,
	/// whose 27 characters clamp the offset to 17.
	/// </summary>
	void brasil_skate_09_Load_Challenge()
	{
		string[] descriptions =
		{
			"125k total. 40k in one run.",
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new PointsChallenge ("Brasil Skate 9", 4, 45000, 120000, 100);
	}
	
	void brasil_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// The order of AddLast calls need not follow row order; the int arrays decide the rows. Here
	/// the FS 540 spin is added second but marks row 2, and the barspin in airTricks marks row 1.
	/// </summary>
	void brasil_bmx_01_Load_Challenge()
	{
		string[] descriptions =
		{
			"FS 360",
			"Barspin",
			"FS 540",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast(new MegarampTrick("Barspin", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		
		_currentChallenge = new TrickChallenge ("Brasil BMX 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Same layout as brasil_bmx_01 with BS spins: 720 on row 0, the Xup grab on row 1 and 540 on
	/// row 2.
	/// </summary>
	void brasil_bmx_02_Load_Challenge()
	{
		string[] descriptions =
		{
			"BS 720",
			"X-Up",
			"BS 540",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast(new MegarampTrick("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		
		_currentChallenge = new TrickChallenge ("Brasil BMX 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Three air tricks. The "TurnDown_OneHand" entry carries rotation 540, while its neighbours
	/// carry -1.
	/// </summary>
	void brasil_bmx_03_Load_Challenge()
	{
		string[] descriptions =
		{
			"Invert One Footer",
			"Turn Down One Hander",
			"Barspin One Footer",
		};
		FillChallengeSteps(descriptions);
		
		airTricks.AddLast(new MegarampTrick("Invert_OneFoot", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast(new MegarampTrick("TurnDown_OneHand", 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast(new MegarampTrick("X-Barspin_OneFooter", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		
		_currentChallenge = new TrickChallenge ("Brasil BMX 3", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// The "Toboggan" row is tied to the trick string "Tobbogan", spelled as given.
	/// </summary>
	void brasil_bmx_04_Load_Challenge()
	{
		string[] descriptions =
		{
			"BS 360",
			"Toboggan",
			"Turn Down",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast(new MegarampTrick("Tobbogan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast(new MegarampTrick("TurnDown", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		
		_currentChallenge = new TrickChallenge ("Brasil BMX 4", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// "No Footer One Hander" has 20 characters, just enough to be clamped to 17; "Tuck No Hander"
	/// (14) sits at -1.
	/// </summary>
	void brasil_bmx_05_Load_Challenge()
	{
		string[] descriptions =
		{
			"Tuck No Hander",
			"No Footer One Hander",
		};
		FillChallengeSteps(descriptions);
		
		airTricks.AddLast(new MegarampTrick("TuckNoHander", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast(new MegarampTrick("No_Footer_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		
		_currentChallenge = new TrickChallenge ("Brasil BMX 5", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// "FS 720" becomes "720" on EASY. "CanCan" (6 characters) sits at -8 and "Lookback" (8) at
	/// -4.4.
	/// </summary>
	void brasil_bmx_06_Load_Challenge()
	{
		string[] descriptions =
		{
			"FS 720",
			"Lookback",
			"CanCan",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast(new MegarampTrick("LookBack", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast(new MegarampTrick("CanCan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		
		_currentChallenge = new TrickChallenge ("Brasil BMX 6", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Spins in both directions at 900 and 1080. On EASY "1080" sits at -2 and "900" at -14, so the
	/// rows no longer line up.
	/// </summary>
	void brasil_bmx_07_Load_Challenge()
	{
		string[] descriptions =
		{
			"BS 1080",
			"FS 900",
			"FS 1080",
			"BS 900",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 1080, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -900, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -1080, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 900, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		
		_currentChallenge = new TrickChallenge ("Brasil BMX 7", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Opposite signs distinguish the two 180 rows. The "Frontflip Flair" row is tied to
	/// "Frontflip_Bike_edited".
	/// </summary>
	void brasil_bmx_08_Load_Challenge()
	{
		string[] descriptions =
		{
			"BS 180",
			"FS 180",
			"Frontflip Flair",
		};
		FillChallengeSteps(descriptions);
		
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick(string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast(new MegarampTrick("Frontflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		
		_currentChallenge = new TrickChallenge ("Brasil BMX 8", takeOffTricks, airTricks, airTricks, false, 3, 50);
	}
	
	void brasil_bmx_09_Load_Challenge()
	{
		string[] descriptions =
		{
			"120k total. 45k in one run.",
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new PointsChallenge ("Brasil BMX 9", 4, 45000, 120000, 100);
	}
	
	void china_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Tricks are added before FillChallengeSteps; the order does not matter because that method
	/// touches only the rows. The two Ollie entries mark rows 1 and 3, and the remaining rows are
	/// left to the triggers set below.
	/// </summary>
	void china_skate_01_Load_Challenge()
	{
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_Qtr_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		
		string[] descriptions = { "Drop in", "Ollie", "Landing after Gap", "Ollie", "Landing after Quarter" };
		FillChallengeSteps (descriptions);
		_currentChallenge = new TrickChallenge ("Tutorial 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
		
		// Rows 0, 2 and 4 are completed by OnDrop, OnLanding and OnEnd rather than by the
		// challenge's returned indices.
		_triggerDropIdx = 0;
		_triggerLanding1Idx = 2;
		_triggerLanding2Idx = 4;
	}
	
	/// <summary>
	/// The descriptions spell out "Backside" and "Frontside", so easy mode leaves them alone;
	/// "Backside 180" (12 characters) sits at -8.
	/// </summary>
	void china_skate_02_Load_Challenge()
	{
		string[] descriptions = { "Backside 180", "Frontside 180" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast(new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Tutorial 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two entries, one per Ollie trick name, both point at row 0, the only row.
	/// </summary>
	void china_skate_03_Load_Challenge()
	{
		string[] descriptions = { "Do a Switch Ollie" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_Qtr_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 3", takeOffTricks, airTricks, airTricks, true, 1, 50);
	}
	
	/// <summary>
	/// The Indy entry is added twice with identical arguments, both pointing at row 0.
	/// </summary>
	void china_skate_04_Load_Challenge()
	{
		string[] descriptions = { "Do an Indy" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast(new MegarampTrick ("Indy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast(new MegarampTrick ("Indy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 4", takeOffTricks, airTricks, airTricks, true, 1, 50);
	}
	
	/// <summary>
	/// Four entries cover both trick names and both spin signs, and all mark row 0. "Ollie 180" (9
	/// characters) sits at 1.3.
	/// </summary>
	void china_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Ollie 180" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_Qtr_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_edited", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_Qtr_edited", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 5", takeOffTricks, airTricks, airTricks, true, 1, 50);
	}
	
	/// <summary>
	/// Empty trick name with rotation 0, paired with the "Straight to Fakie" row.
	/// </summary>
	void china_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Straight to Fakie" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast(new MegarampTrick (string.Empty, 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 6", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Stance ONLY for the "Switch Ollie" and "Fakie" rows, NO for "Ollie (Vert)". The fakie row
	/// uses "Nollie_edited".
	/// </summary>
	void china_skate_07_Load_Challenge()
	{
		string[] descriptions = { "Switch Ollie ", "Ollie (Vert)", "Fakie " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast(new MegarampTrick ("Ollie_Qtr_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.NO, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Tutorial 7", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// On EASY, "360 FS " becomes "360 " (4 characters, offset -2), and "360 BS (Vert)" becomes
	/// "360 (Vert)" (10, offset 7).
	/// </summary>
	void china_skate_08_Load_Challenge()
	{
		string[] descriptions = { "Indy Nosebone ", "Mute Nosebone (Vert)", "Stalefish Nosebone ", "360 FS ", "360 BS (Vert)" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Indy_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Stalefish_nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		_currentChallenge = new TrickChallenge ("Tutorial 8", takeOffTricks, airTricks, airTricks, false, 2, 100);
	}
	
	/// <summary>
	/// The points row text has 26 characters, so its offset is clamped to 17.
	/// </summary>
	void china_skate_09_Load_Challenge()
	{
		string[] descriptions = { "70k total. 20k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Tutorial 9", 4, 20000, 70000, 100);
	}
	
	void china_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	
	/// <summary>
	/// A single air trick, "No_Footer", on row 0. "Do a No Footer" (14 characters) sits at -1.
	/// </summary>
	void china_bmx_01_Load_Challenge()
	{
		string[] descriptions = { "Do a No Footer" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("No_Footer", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	void china_bmx_02_Load_Challenge()
	{
	}
	
	void china_bmx_03_Load_Challenge()
	{
	}
	
	/// <summary>
	/// A single "Xup" air trick. "Do a X-Up" (9 characters) sits at 1.3.
	/// </summary>
	void china_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "Do a X-Up" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 4", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	void china_bmx_05_Load_Challenge()
	{
	}
	
	void china_bmx_06_Load_Challenge()
	{
	}
	
	/// <summary>
	/// Same steps and trick as china_bmx_01. Only the display name and the last constructor
	/// argument (50 rather than 25) differ.
	/// </summary>
	void china_bmx_07_Load_Challenge()
	{
		string[] descriptions = { "Do a No Footer" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("No_Footer", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 7", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	void china_bmx_08_Load_Challenge()
	{
	}
	
	void china_bmx_09_Load_Challenge()
	{
	}
	
	void eco_cup_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// A single BS 720 spin. On EASY the row reads "720" and sits at -14.
	/// </summary>
	void eco_cup_skate_01_Load_Challenge()
	{
		string[] descriptions = { "BS 720" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Santa Rosa Skate 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// The "Backside Air" row is tied to "Backside_Grab" in airTricks. Easy mode keeps its text
	/// whole because it has no "BS " or "FS ".
	/// </summary>
	void eco_cup_skate_02_Load_Challenge()
	{
		string[] descriptions = { "FS 720", "Backside Air" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Backside_Grab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Santa Rosa Skate 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two grabs in airTricks on rows 0 and 1.
	/// </summary>
	void eco_cup_skate_03_Load_Challenge()
	{
		string[] descriptions = { "Tailgrab", "Christ Air" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Tailgrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Christ_Air", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Santa Rosa Skate 3", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Four BS spins listed out of numeric order, all positive, plus a grab. "Backside Air
	/// Nosebone" (21 characters) is clamped to 17.
	/// </summary>
	void eco_cup_skate_04_Load_Challenge()
	{
		string[] descriptions = { "BS 720", "BS 360", "BS 180", "BS 540", "Backside Air Nosebone" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		airTricks.AddLast (new MegarampTrick ("Backside_Air_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		_currentChallenge = new TrickChallenge ("Santa Rosa Skate 4", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Every flip here carries a rotation, 180 or -180, instead of -1, and the "Fakie Ollie" row
	/// uses stance ONLY.
	/// </summary>
	void eco_cup_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Tre Flip", "FS Pop Shove It", "Nollie Kickflip Varial", "Fakie Ollie" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Treflip_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("FS_PopShuveIt_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_Kickflip_Varial_edited", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Santa Rosa Skate 5", takeOffTricks, airTricks, airTricks, true, 2, 50);
	}
	
	/// <summary>
	/// These grabs pass rotation 0, unlike most air tricks in this class, which pass -1.
	/// </summary>
	void eco_cup_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Tail Grab ", "Nose Grab ", "Backside Air Melon ", "Mute " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Tailgrab", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Nosegrab", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("BS_Grab_Melon", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast (new MegarampTrick ("Mute", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Santa Rosa Skate 6", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Two flips and a BS 360. "Nollie Heelflip Varial " (23 characters) is clamped to 17.
	/// </summary>
	void eco_cup_skate_07_Load_Challenge()
	{
		string[] descriptions = { "Nollie Heelflip Varial ", "BS 360 ", "Heelflip " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_Heelflip_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Heelflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Santa Rosa Skate 7", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// The switch spin is a spin-only entry placed in airTricks with stance ONLY. On EASY "Switch
	/// FS 900 " becomes "Switch 900 " (11 characters, offset 12.7) instead of 14 characters at -1.
	/// </summary>
	void eco_cup_skate_08_Load_Challenge()
	{
		string[] descriptions = { "Frontflip ", "Switch FS 900 ", "Rocket Air " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Frontflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick (string.Empty, -900, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Rocket_Air", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Santa Rosa Skate 8", takeOffTricks, airTricks, airTricks, false, 2, 100);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to offset 17.
	/// </summary>
	void eco_cup_skate_09_Load_Challenge()
	{
		string[] descriptions = { "150k total. 60k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Santa Rosa Skate 9", 4, 60000, 150000, 100);
	}
	
	void eco_cup_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Flip in takeOffTricks and "LookBack" in airTricks. "Frontflip " (10 characters) sits at 7.
	/// </summary>
	void eco_cup_bmx_01_Load_Challenge()
	{
		string[] descriptions = { "Frontflip ", "Lookback " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Frontflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("LookBack", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Santa Rosa BMX 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// "Superman One Hander " (20 characters) is clamped to 17. On EASY "FS 540 " becomes "540 "
	/// and sits at -2.
	/// </summary>
	void eco_cup_bmx_02_Load_Challenge()
	{
		string[] descriptions = { "FS 540 ", "Superman One Hander " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Superman_OneHander", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Santa Rosa BMX 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two one-handed grabs in airTricks on rows 0 and 1.
	/// </summary>
	void eco_cup_bmx_03_Load_Challenge()
	{
		string[] descriptions = { "Suicide One Hander ", "Toboggan One Hander " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Suicide_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Toboggan_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Santa Rosa BMX 3", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Six "Nothing" entries that differ only by rotation. "360 Nothing " appears on rows 0 and 4
	/// with +360 and -360, "180 Nothing " on rows 3 and 5 with -180 and +180, and row 2 uses 0.
	/// </summary>
	void eco_cup_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "360 Nothing ", "540 Nothing ", "Nothing ", "180 Nothing ", "360 Nothing ", "180 Nothing " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Nothing", 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Nothing", 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Nothing", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast (new MegarampTrick ("Nothing", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		airTricks.AddLast (new MegarampTrick ("Nothing", -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		airTricks.AddLast (new MegarampTrick ("Nothing", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{5}));
		_currentChallenge = new TrickChallenge ("Santa Rosa BMX 4", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Mixes lists. The "180 " row comes from a spin-only entry with -180 placed in airTricks, and
	/// the backflip goes to takeOffTricks.
	/// </summary>
	void eco_cup_bmx_05_Load_Challenge()
	{
		string[] descriptions = { "Nothing ", "Backflip ", "180 ", "Front Peg Grab " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Nothing", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Backflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast (new MegarampTrick ("FrontPegGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Santa Rosa BMX 5", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Tuck no-hander with rotation 0, a 540 spin-only entry, and a seat grab, on rows 0 to 2.
	/// </summary>
	void eco_cup_bmx_06_Load_Challenge()
	{
		string[] descriptions = { "Tuck No Hander One Foot ", "540 ", "Nac Nac Seat Grab " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("TuckNoHander_OneFoot", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("NacNacSeatGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Santa Rosa BMX 6", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Two one-handed grabs. Both texts exceed 19 characters, so both are clamped to 17.
	/// </summary>
	void eco_cup_bmx_07_Load_Challenge()
	{
		string[] descriptions = { "Can Can One One Hander ", "Superman Seatgrab One Hander " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("CanCan_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("SupermanSitgrab_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Santa Rosa BMX 7", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Six unlabeled spins, all positive, listed out of numeric order. "1080" sits at -2 and the
	/// three-digit rows at -14.
	/// </summary>
	void eco_cup_bmx_08_Load_Challenge()
	{
		string[] descriptions = { "360", "180", "720", "540", "1080", "900" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 1080, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 900, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{5}));
		_currentChallenge = new TrickChallenge ("Santa Rosa BMX 8", takeOffTricks, airTricks, airTricks, false, 2, 100);
	}
	
	/// <summary>
	/// Points challenge for the BMX rider; its single row is clamped to 17.
	/// </summary>
	void eco_cup_bmx_09_Load_Challenge()
	{
		string[] descriptions = { "150k total. 65k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Santa Rosa Skate 9", 4, 65000, 150000, 100);
	}
	
	void la_stadium_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// A single grab. "Mute Japan " (11 characters, counting the trailing space) sits at 12.7.
	/// </summary>
	void la_stadium_skate_01_Load_Challenge()
	{
		string[] descriptions = { "Mute Japan " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Mute_Japan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("LA Stadium Skate 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Adds "Nosegrab" to the previous challenge's grab. "Nosegrab " (9 characters) sits at 1.3.
	/// </summary>
	void la_stadium_skate_02_Load_Challenge()
	{
		string[] descriptions = { "Mute Japan ", "Nosegrab " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Mute_Japan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Nosegrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("LA Stadium Skate 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Three grabs. "Judo " (5 characters) drops to -15 because of the 7-per-character step for
	/// lengths 5 and 6.
	/// </summary>
	void la_stadium_skate_03_Load_Challenge()
	{
		string[] descriptions = { "Nosegrab ", "Mute Japan ", "Judo " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Nosegrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute_Japan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Judo", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("LA Stadium Skate 3", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// One grab in airTricks and two flips in takeOffTricks. "Kickflip Varial " (16 characters)
	/// sits at 6.
	/// </summary>
	void la_stadium_skate_04_Load_Challenge()
	{
		string[] descriptions = { "Mute Body Varial ", "Kickflip ", "Kickflip Varial " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Mute_Body_Varial", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Kickflip_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("LA Stadium Skate 4", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// The "Heelflip_edited" entry goes into airTricks, and the varial into takeOffTricks. "Mute
	/// Stiffy " (12 characters) sits at -8.
	/// </summary>
	void la_stadium_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Heelflip ", "Mute Stiffy ", "Heelflip Varial " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Heelflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute_Stiffy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Heelflip_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("LA Stadium Skate 5", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Two grabs. "Frigid " (7 characters) sits at -10.1.
	/// </summary>
	void la_stadium_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Frigid ", "Judo " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Frigid", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Judo", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("LA Stadium Skate 6", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// On EASY "BS 360 " becomes "360 " (4 characters, offset -2) instead of 7 characters at -10.1.
	/// The backflip row is tied to the "Backflip" trick name.
	/// </summary>
	void la_stadium_skate_07_Load_Challenge()
	{
		string[] descriptions = { "BS 360 ", "Backflip " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Backflip", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("LA Stadium Skate 7", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Four rows: two grabs in airTricks, then two flips in takeOffTricks for rows 2 and 3.
	/// </summary>
	void la_stadium_skate_08_Load_Challenge()
	{
		string[] descriptions = { "Mute Body Varial ", "Christ Air ", "Nollie Heelflip Varial ", "Kickflip Varial " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Mute_Body_Varial", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Christ_Air", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_Heelflip_Varial", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick ("Kickflip_Varial", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("LA Stadium Skate 8", takeOffTricks, airTricks, airTricks, false, 1, 100);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to offset 17.
	/// </summary>
	void la_stadium_skate_09_Load_Challenge()
	{
		string[] descriptions = { "140k total. 55k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("LA Stadium Skate 9", 4, 55000, 140000, 100);
	}
	
	void la_stadium_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// The FS 540 row comes from a spin-only entry placed in airTricks rather than takeOffTricks.
	/// </summary>
	void la_stadium_bmx_01_Load_Challenge()
	{
		string[] descriptions = { "Front Peg Grab ", "FS 540 " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("FrontPegGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("LA Stadium BMX 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Three seat and peg grabs. staples_center_bmx_02 reuses this loader as it is.
	/// </summary>
	void la_stadium_bmx_02_Load_Challenge()
	{
		string[] descriptions = { "Front Peg Grab ", "Superman Seat Grab ", "Nac Nac Seat Grab " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("FrontPegGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("SupermanSitgrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("NacNacSeatGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("LA Stadium BMX 2", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// Both descriptions exceed 19 characters and are clamped to 17. staples_center_bmx_03 reuses
	/// this loader.
	/// </summary>
	void la_stadium_bmx_03_Load_Challenge()
	{
		string[] descriptions = { "Front Peg Grab One Hander ", "Front Peg Grab One Footer " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("FrontPegGrab_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("FrontPegGrab_OneFoot", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("LA Stadium BMX 3", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// One spin in takeOffTricks and two air tricks. Row 2 is tied to "Suicide_OneHand".
	/// </summary>
	void la_stadium_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "BS 720 ", "Barspin ", "Suicide No Hander " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Barspin", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Suicide_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("LA Stadium BMX 4", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Three air tricks on rows 0 to 2. staples_center_bmx_05 reuses this loader.
	/// </summary>
	void la_stadium_bmx_05_Load_Challenge()
	{
		string[] descriptions = { "Tuck No Hander ", "Suicide No Hander ", "Suicide No Footer " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("TuckNoHander", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Suicide_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Suicide_NoFooter", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("LA Stadium BMX 5", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Two bike flips, a BS 540 and an Xup. staples_center_bmx_06 reuses this loader.
	/// </summary>
	void la_stadium_bmx_06_Load_Challenge()
	{
		string[] descriptions = { "Backflip ", "Frontlfip ", "BS 540 ", "X-Up " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Backflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Frontflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("LA Stadium BMX 6", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	void la_stadium_bmx_07_Load_Challenge()
	{
	}
	
	/// <summary>
	/// Seven spin-only rows reaching y -60. On EASY "FS 1080 " becomes "1080 " (5 characters,
	/// offset -15). staples_center_bmx_08 reuses this loader.
	/// </summary>
	void la_stadium_bmx_08_Load_Challenge()
	{
		string[] descriptions = { "FS 1080 ", "FS 900 ", "FS 720 ", "FS 540 ", "FS 360 ", "FS 180 ", "BS 180 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -1080, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -900, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{5}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{6}));
		_currentChallenge = new TrickChallenge ("LA Stadium BMX 8", takeOffTricks, airTricks, airTricks, false, 4, 100);
	}
	
	/// <summary>
	/// Points challenge, also used by staples_center_bmx_09.
	/// </summary>
	void la_stadium_bmx_09_Load_Challenge()
	{
		string[] descriptions = { "140k total. 55k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("LA Stadium BMX 9", 4, 55000, 140000, 100);
	}
	
	void mexico_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Same tricks as brasil_skate_01, but the trailing spaces shift the layout: "Fakie Ollie " has
	/// 12 characters and sits at -8 rather than 12.7.
	/// </summary>
	void mexico_skate_01_Load_Challenge()
	{
		string[] descriptions = { "Tailgrab ", "Fakie Ollie " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Tailgrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Mexico Skate 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// "BS 360" has no trailing space: 6 characters at -8, or "360" at -14 on EASY. The other rows
	/// carry trailing spaces.
	/// </summary>
	void mexico_skate_02_Load_Challenge()
	{
		string[] descriptions = { "BS 360", "FS 180 ", "Indy Nosebone " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Indy_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Mexico Skate 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Three mute grab variants in airTricks on rows 0 to 2.
	/// </summary>
	void mexico_skate_03_Load_Challenge()
	{
		string[] descriptions = { "Mute Japan ", "Mute Stiffy ", "Mute Nosebone " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Mute_Japan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute_Stiffy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Mute_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Mexico Skate 3", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// A BS 540 plus a rotation-0 spin-only entry for "Straight To Fakie ".
	/// </summary>
	void mexico_skate_04_Load_Challenge()
	{
		string[] descriptions = { "BS 540 ", "Straight To Fakie " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Mexico Skate 4", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// A pop shove-it with stance YES plus a BS 360 spin.
	/// </summary>
	void mexico_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Pop Shove It ", "BS 360" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Mexico Skate 5", takeOffTricks, airTricks, airTricks, true, 1, 50);
	}
	
	/// <summary>
	/// Stance ONLY with rotation 0. The text contains "Pop", so easy mode keeps it, and its 27
	/// characters clamp to 17.
	/// </summary>
	void mexico_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Switch Nollie Pop Shove It " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_PopShuveIt_edited", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Mexico Skate 6", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// The FS 180 on row 2 goes to takeOffTricks, and the "Frigid" grab between the two spins goes
	/// to airTricks.
	/// </summary>
	void mexico_skate_07_Load_Challenge()
	{
		string[] descriptions = { "BS 720 ", "Frigid ", "FS 180 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Frigid", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Mexico Skate 7", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Two spins in opposite directions, BS 1080 and FS 540.
	/// </summary>
	void mexico_skate_08_Load_Challenge()
	{
		string[] descriptions = { "BS 1080 ", "FS 540" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 1080, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Mexico Skate 8", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void mexico_skate_09_Load_Challenge()
	{
		string[] descriptions = { "110k total. 40k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Mexico Skate 9", 4, 40000, 110000, 100);
	}
	
	void mexico_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Two air grabs on rows 0 and 1.
	/// </summary>
	void mexico_bmx_01_Load_Challenge()
	{
		string[] descriptions = { "Can Can ", "Nac Nac Seat Grab " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("CanCan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("NacNacSeatGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Mexico BMX 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// "Nac Nac Seat Grab One Footer " (29 characters) is clamped to 17; "FS 540" without a
	/// trailing space sits at -8.
	/// </summary>
	void mexico_bmx_02_Load_Challenge()
	{
		string[] descriptions = { "FS 540", "Nac Nac Seat Grab One Footer " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("NacNacSeatGrab_OneFooter", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Mexico BMX 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Spins in takeOffTricks for rows 0 and 2, and a barspin in airTricks for row 1.
	/// </summary>
	void mexico_bmx_03_Load_Challenge()
	{
		string[] descriptions = { "BS 360 ", "Barspin ", "FS 180 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Barspin", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Mexico BMX 3", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two air tricks. Row 0 is tied to "Toboggan_OneHander".
	/// </summary>
	void mexico_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "Toboggan One Hander ", "Nac Nac Seat Grab " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Toboggan_OneHander", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("NacNacSeatGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Mexico BMX 4", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Barspin variants in airTricks sit on rows 0 and 2, around an FS 180 spin-only entry on row
	/// 1.
	/// </summary>
	void mexico_bmx_05_Load_Challenge()
	{
		string[] descriptions = { "Barspin ", "FS 180 ", "Barspin One Footer " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Barspin", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Barspin_OneFooter", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Mexico BMX 5", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// A single bike backflip in takeOffTricks.
	/// </summary>
	void mexico_bmx_06_Load_Challenge()
	{
		string[] descriptions = { "Backflip " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Backflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Mexico BMX 6", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Rows alternate between named bike flips and spin-only entries: 720 for BS and -720 for FS.
	/// </summary>
	void mexico_bmx_07_Load_Challenge()
	{
		string[] descriptions = { "Backflip ", "BS 720 ", "Frontflip ", "FS 720 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Backflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Frontflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Mexico BMX 7", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Six one-foot and one-hand variants. Three carry -1, and the other three carry 720 or -720.
	/// </summary>
	void mexico_bmx_08_Load_Challenge()
	{
		string[] descriptions = { "X-Up One Footer ", "X-Up One Hander ", "Turn Down One Footer ", "Turn Down One Hander ", "Toboggan One Footer ", "Toboggan One Hander " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup_OneFoot", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Xup_OneHand", 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("TurnDown_OneFooter", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast (new MegarampTrick ("TurnDown_OneHand", -720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		airTricks.AddLast (new MegarampTrick ("Toboggan_OneFooter", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		airTricks.AddLast (new MegarampTrick ("Toboggan_OneHander", -720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{5}));
		_currentChallenge = new TrickChallenge ("Mexico BMX 8", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void mexico_bmx_09_Load_Challenge()
	{
		string[] descriptions = { "110k total. 40k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Mexico BMX 9", 4, 40000, 110000, 100);
	}
	
	void santiago_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// The grabs are added before FillChallengeSteps is called. The step rows do not depend on that
	/// order.
	/// </summary>
	void santiago_skate_01_Load_Challenge()
	{
		string[] descriptions = { "Nosegrab ", "Tailgrab " };
		airTricks.AddLast (new MegarampTrick ("Nosegrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Tailgrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		FillChallengeSteps (descriptions);
		_currentChallenge = new TrickChallenge ("Chile Skate 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// A single grab. "Stalefish" (9 characters) sits at 1.3.
	/// </summary>
	void santiago_skate_02_Load_Challenge()
	{
		string[] descriptions = { "Stalefish" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Stalefish", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Chile Skate 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Both grabs require stance ONLY.
	/// </summary>
	void santiago_skate_03_Load_Challenge()
	{
		string[] descriptions = { "Indy Tuck Knee", "Stalefish Tuck Knee" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Indy_Tuck_Knee", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Stalefish_Tuck_Knee", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Chile Skate 3", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Two spin-only entries placed in airTricks, FS 360 as -360 and BS 540 as 540.
	/// </summary>
	void santiago_skate_04_Load_Challenge()
	{
		string[] descriptions = { "FS 360 ", "BS 540 " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick (string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Chile Skate 4", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Flip in takeOffTricks and grab in airTricks. "Tailgrab Nosebone" (17 characters) sits at
	/// 9.5.
	/// </summary>
	void santiago_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Tre Flip ", "Tailgrab Nosebone" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Treflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Tailgrab_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Chile Skate 5", takeOffTricks, airTricks, airTricks, true, 1, 50);
	}
	
	/// <summary>
	/// Four flips, each passed rotation 0 rather than -1.
	/// </summary>
	void santiago_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Nollie ", "FS Pop Shove It ", "Ollie ", "Pop Shove It " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_edited", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("FS_PopShuveIt_edited", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick ("PopShuveIt_edited", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Chile Skate 6", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	void santiago_skate_07_Load_Challenge()
	{
	}
	
	/// <summary>
	/// A BS 900 spin and a heelflip varial in takeOffTricks.
	/// </summary>
	void santiago_skate_08_Load_Challenge()
	{
		string[] descriptions = { "BS 900 ", "Heelflip Varial " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 900, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Heelflip_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Chile Skate 8", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void santiago_skate_09_Load_Challenge()
	{
		string[] descriptions = { "130k total. 50k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Chile Skate 9", 4, 50000, 130000, 100);
	}
	
	void santiago_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// A single "Xup" air trick. "X-Up " (5 characters) sits at -15.
	/// </summary>
	void santiago_bmx_01_Load_Challenge()
	{
		string[] descriptions = { "X-Up " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Chile BMX 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// A single "Superman" air trick. "Superman " (9 characters) sits at 1.3.
	/// </summary>
	void santiago_bmx_02_Load_Challenge()
	{
		string[] descriptions = { "Superman " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Superman", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Chile BMX 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// The Superman grab again, plus a seat grab on row 1.
	/// </summary>
	void santiago_bmx_03_Load_Challenge()
	{
		string[] descriptions = { "Superman ", "Nac Nac Seat Grab " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Superman", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("NacNacSeatGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Chile BMX 3", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// The Santiago BMX 3 grabs again, plus "SupermanSitgrab" on row 2.
	/// </summary>
	void santiago_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "Superman ", "Nac Nac Seat Grab ", "Superman Seat Grab " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Superman", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("NacNacSeatGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("SupermanSitgrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Chile BMX 4", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// The same trick name twice, told apart only by rotation, 720 and 540. On EASY "BS " is
	/// removed, but both texts stay above 19 characters, so both rows remain at 17.
	/// </summary>
	void santiago_bmx_05_Load_Challenge()
	{
		string[] descriptions = { "BS 720 Superman Seat Grab ", "BS 540 Superman Seat Grab " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("SupermanSitgrab", 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("SupermanSitgrab", 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Chile BMX 5", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Four takeoff entries and one grab across five rows, down to y -46.
	/// </summary>
	void santiago_bmx_06_Load_Challenge()
	{
		string[] descriptions = { "BS 720 ", "FS 360 ", "Backflip ", "FS 540 ", "Nac Nac Seat Grab " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Backflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		airTricks.AddLast (new MegarampTrick ("NacNacSeatGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		_currentChallenge = new TrickChallenge ("Chile BMX 6", takeOffTricks, airTricks, airTricks, false, 3, 50);
	}
	
	/// <summary>
	/// "Tailwhip" with rotation 720 goes to airTricks, and "Barspin" with rotation 360 goes to
	/// takeOffTricks, along with an FS 180.
	/// </summary>
	void santiago_bmx_07_Load_Challenge()
	{
		string[] descriptions = { "Tailwhip ", "Barspin ", "180 " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Tailwhip", 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Barspin", 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Chile BMX 7", takeOffTricks, airTricks, airTricks, false, 3, 50);
	}
	
	void santiago_bmx_08_Load_Challenge()
	{
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void santiago_bmx_09_Load_Challenge()
	{
		string[] descriptions = { "130k total. 50k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Chile 9", 4, 50000, 130000, 100);
	}
	
	void staples_center_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Same steps, tricks and triggers as china_skate_01, under the staples_center key.
	/// </summary>
	void staples_center_skate_01_Load_Challenge()
	{
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_Qtr_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		
		string[] descriptions = { "Drop in", "Ollie", "Landing after Gap", "Ollie", "Landing after Quarter" };
		FillChallengeSteps (descriptions);
		_currentChallenge = new TrickChallenge ("Tutorial 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
		
		_triggerDropIdx = 0;
		_triggerLanding1Idx = 2;
		_triggerLanding2Idx = 4;
	}
	
	/// <summary>
	/// Same as china_skate_02, with spelled-out sides that easy mode leaves alone.
	/// </summary>
	void staples_center_skate_02_Load_Challenge()
	{
		string[] descriptions = { "Backside 180", "Frontside 180" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Tutorial 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Same as china_skate_03, except the last constructor argument is 25 rather than 50.
	/// </summary>
	void staples_center_skate_03_Load_Challenge()
	{
		string[] descriptions = { "Do a Switch Ollie" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_Qtr_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 3", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Same as china_skate_04, except the last constructor argument is 25 rather than 50.
	/// </summary>
	void staples_center_skate_04_Load_Challenge()
	{
		string[] descriptions = { "Do an Indy" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Indy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Indy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 4", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Same as china_skate_05, except the last constructor argument is 25 rather than 50.
	/// </summary>
	void staples_center_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Ollie 180" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_Qtr_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_Qtr_edited", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 5", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Same as china_skate_06, except the last constructor argument is 25 rather than 50.
	/// </summary>
	void staples_center_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Straight to Fakie" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 6", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Same as china_skate_07, except the last constructor argument is 25 rather than 50.
	/// </summary>
	void staples_center_skate_07_Load_Challenge()
	{
		string[] descriptions = { "Switch Ollie ", "Ollie (Vert)", "Fakie " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_Qtr_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.NO, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Tutorial 7", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// Same as china_skate_08, except the last constructor argument is 25 rather than 100.
	/// </summary>
	void staples_center_skate_08_Load_Challenge()
	{
		string[] descriptions = { "Indy Nosebone ", "Mute Nosebone (Vert)", "Stalefish Nosebone ", "360 FS ", "360 BS (Vert)" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Indy_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Stalefish_nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		_currentChallenge = new TrickChallenge ("Tutorial 8", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// Same description as china_skate_09, with 25 as the last PointsChallenge argument rather than
	/// 100.
	/// </summary>
	void staples_center_skate_09_Load_Challenge()
	{
		string[] descriptions = { "70k total. 20k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Tutorial 9", 4, 20000, 70000, 25);
	}
	
	void staples_center_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Same steps and trick as china_bmx_01 under the staples_center key.
	/// </summary>
	void staples_center_bmx_01_Load_Challenge()
	{
		string[] descriptions = { "Do a No Footer" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("No_Footer", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Runs la_stadium_bmx_02's loader, so the rows, tricks and display name "LA Stadium BMX 2"
	/// come from there. _currentChallengeName stays "staples_center_bmx_02", so phase hooks are
	/// looked up under that key.
	/// </summary>
	void staples_center_bmx_02_Load_Challenge()
	{
		la_stadium_bmx_02_Load_Challenge();
	}
	
	/// <summary>
	/// Runs la_stadium_bmx_03's loader, display name included.
	/// </summary>
	void staples_center_bmx_03_Load_Challenge()
	{
		la_stadium_bmx_03_Load_Challenge();
	}
	
	/// <summary>
	/// Same as china_bmx_04, except the last constructor argument is 25 rather than 50.
	/// </summary>
	void staples_center_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "Do a X-Up" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 4", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Runs la_stadium_bmx_05's loader, display name included.
	/// </summary>
	void staples_center_bmx_05_Load_Challenge()
	{
		la_stadium_bmx_05_Load_Challenge();
	}
	
	/// <summary>
	/// Runs la_stadium_bmx_06's loader, display name included.
	/// </summary>
	void staples_center_bmx_06_Load_Challenge()
	{
		la_stadium_bmx_06_Load_Challenge();
	}
	
	/// <summary>
	/// Same as china_bmx_07, except the last constructor argument is 25 rather than 50.
	/// </summary>
	void staples_center_bmx_07_Load_Challenge()
	{
		string[] descriptions = { "Do a No Footer" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("No_Footer", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 7", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Runs la_stadium_bmx_08's loader, including its seven spin rows.
	/// </summary>
	void staples_center_bmx_08_Load_Challenge()
	{
		la_stadium_bmx_08_Load_Challenge();
	}
	
	/// <summary>
	/// Runs la_stadium_bmx_09's points challenge.
	/// </summary>
	void staples_center_bmx_09_Load_Challenge()
	{
		la_stadium_bmx_09_Load_Challenge();
	}
	
	void times_square_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Two fakie Ollie entries with opposite spins, both on row 0 and both with stance ONLY. "Fakie
	/// Ollie 360" (15 characters) sits at 2.5.
	/// </summary>
	void times_square_skate_01_Load_Challenge()
	{
		string[] descriptions = { "Fakie Ollie 360" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Times Square Skate 1", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Two spin-only entries, FS 360 as -360 and BS 360 as 360.
	/// </summary>
	void times_square_skate_02_Load_Challenge()
	{
		string[] descriptions = { "FS 360 ", "BS 360 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Times Square Skate 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// On EASY "Fakie Ollie FS 360 " becomes "Fakie Ollie 360 " (16 characters, offset 6) instead
	/// of 19 characters at 16.5. Rows 0 and 2 need stance ONLY.
	/// </summary>
	void times_square_skate_03_Load_Challenge()
	{
		string[] descriptions = { "Fakie Ollie FS 360 ", "Nollie ", "Switch Ollie " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Times Square Skate 3", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Two grabs in airTricks on rows 0 and 1.
	/// </summary>
	void times_square_skate_04_Load_Challenge()
	{
		string[] descriptions = { "Indy Nosebone ", "Mute Japan " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Indy_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute_Japan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Times Square Skate 4", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// On EASY "Nollie Kickflip BS 180" becomes "Nollie Kickflip 180" (19 characters, offset 16.5);
	/// otherwise its 22 characters clamp to 17. The flip carries rotation 180.
	/// </summary>
	void times_square_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Nollie Kickflip BS 180", "Mute " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_Kickflip_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Times Square Skate 5", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// The "Straight to Fakie " row uses phase LANDING rather than AIR, with rotation 0.
	/// </summary>
	void times_square_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Nollie Heelflip ", "Nollie Kickflip ", "Nollie ", "Straight to Fakie " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_Heelflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 0, E_TRICK_PHASE.LANDING, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Times Square Skate 6", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// Six rows, y -18 to -53. Flips go to takeOffTricks, and grabs on rows 1 and 4 go to
	/// airTricks.
	/// </summary>
	void times_square_skate_07_Load_Challenge()
	{
		string[] descriptions = { "Ollie ", "Mute Stiffy ", "Kickflip ", "Nollie ", "Mute Nosebone ", "Heelflip " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute_Stiffy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		airTricks.AddLast (new MegarampTrick ("Mute_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		takeOffTricks.AddLast (new MegarampTrick ("Heelflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{5}));
		_currentChallenge = new TrickChallenge ("Times Square Skate 7", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Two varial flips in takeOffTricks and the mute body varial in airTricks.
	/// </summary>
	void times_square_skate_08_Load_Challenge()
	{
		string[] descriptions = { "Heelflip Varial ", "Kickflip Varial ", "Mute Body Varial " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Heelflip_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Kickflip_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Mute_Body_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Times Square Skate 8", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void times_square_skate_09_Load_Challenge()
	{
		string[] descriptions = { "90k total. 30k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Times Square Skate 9", 4, 30000, 90000, 50);
	}
	
	void times_square_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// "Invert" with rotation 180 marks the "BS 180 Invert " row. On EASY that text becomes "180
	/// Invert " (11 characters, offset 12.7) instead of 14 characters at -1.
	/// </summary>
	void times_square_bmx_01_Load_Challenge()
	{
		string[] descriptions = { "BS 180 Invert ", "X-Up " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Invert", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Times Square BMX 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Three grabs in airTricks on rows 0 to 2.
	/// </summary>
	void times_square_bmx_02_Load_Challenge()
	{
		string[] descriptions = { "X-Up ", "Can Can ", "Invert " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("CanCan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Invert", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Times Square BMX 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two 180 spins in opposite directions plus two invert variants.
	/// </summary>
	void times_square_bmx_03_Load_Challenge()
	{
		string[] descriptions = { "BS 180 ", "FS 180 ", "Invert One Hander ", "Invert One Footer " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Invert_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast (new MegarampTrick ("Invert_OneFoot", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Times Square BMX 3", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two 360 spins in opposite directions plus an Xup grab.
	/// </summary>
	void times_square_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "BS 360 ", "FS 360 ", "X-Up " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Times Square BMX 4", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Three spin-only rows, two of them FS (negative) and one BS (positive).
	/// </summary>
	void times_square_bmx_05_Load_Challenge()
	{
		string[] descriptions = { "FS 360 ", "BS 360 ", "FS 180 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Times Square BMX 5", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two grabs. "Turn Down " (10 characters) sits at 7.
	/// </summary>
	void times_square_bmx_06_Load_Challenge()
	{
		string[] descriptions = { "X-Up ", "Turn Down " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("TurnDown", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Times Square BMX 6", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Nine rows, the longest list here, ending at y -74. The first eight are grabs in airTricks,
	/// and "Barspin" on row 8 goes to takeOffTricks.
	/// </summary>
	void times_square_bmx_07_Load_Challenge()
	{
		string[] descriptions = { "X-Up ", "No Footer ", "Can Can ", "Invert ", "Turn Down ", "Lookback ", "Toboggan ", "Nac Nac Seat Grab ", "Barspin " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("No_Footer", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("CanCan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast (new MegarampTrick ("Invert", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		airTricks.AddLast (new MegarampTrick ("TurnDown", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		airTricks.AddLast (new MegarampTrick ("LookBack", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{5}));
		airTricks.AddLast (new MegarampTrick ("Tobbogan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{6}));
		airTricks.AddLast (new MegarampTrick ("NacNacSeatGrab", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{7}));
		takeOffTricks.AddLast (new MegarampTrick ("Barspin", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{8}));
		_currentChallenge = new TrickChallenge ("Times Square Skate 7", takeOffTricks, airTricks, airTricks, false, 3, 50);
	}
	
	/// <summary>
	/// Three BS spins of increasing size, all positive.
	/// </summary>
	void times_square_bmx_08_Load_Challenge()
	{
		string[] descriptions = { "BS 360 ", "BS 720 ", "BS 900 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 900, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Times Square BMX 8", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void times_square_bmx_09_Load_Challenge()
	{
		string[] descriptions = { "90k total. 30k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Times Square Skate 9", 4, 30000, 90000, 50);
	}
	
	void woodward_west_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Turns tutorial mode on; woodward_west_skate_01_On_End turns it off. The two Ollie entries
	/// differ only in phase, TAKE_OFF for row 1 and LANDING for row 3. Rows 0, 2 and 4 use the
	/// triggers set below.
	/// </summary>
	void woodward_west_skate_01_Load_Challenge()
	{
		Global.TUTORIAL_MODE = true;
		
		string[] descriptions = { "Drop in", "Ollie", "Landing after Gap", "Ollie", "Landing after Quarter" };
		
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.TAKE_OFF, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.LANDING, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		
		FillChallengeSteps (descriptions);
		_currentChallenge = new TrickChallenge ("Tutorial 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
		
		_triggerDropIdx = 0;
		_triggerLanding1Idx = 2;
		_triggerLanding2Idx = 4;
	}
	
	/// <summary>
	/// The hooks drive the tutorial hints through a run. The drop shows the hold message,
	/// pre-takeoff clears the image, takeoff swaps the message for the Ollie tutorial, the gap
	/// clears both, the landing clears the image, and the quarter repeats the Ollie hint.
	/// </summary>
	void woodward_west_skate_01_On_Drop()
	{
		DisplayTricksManager.instance.ShowHoldMessage();
	}
	
	void woodward_west_skate_01_On_Pre_Takeoff()
	{
		DisplayTricksManager.instance.ClearImage ();
	}
	
	void woodward_west_skate_01_On_Takeoff()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.DisplayTrickTutorial ("Ollie_edited");
	}
	
	void woodward_west_skate_01_On_Gap()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.ClearImage ();
	}
	
	/// <summary>
	/// Clears only the image, leaving any message as it is.
	/// </summary>
	void woodward_west_skate_01_On_Landing()
	{
		DisplayTricksManager.instance.ClearImage ();
	}
	
	/// <summary>
	/// Shows the Ollie tutorial again before the quarter, as at takeoff.
	/// </summary>
	void woodward_west_skate_01_On_Pre_Quarter()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.DisplayTrickTutorial ("Ollie_edited");
	}
	
	void woodward_west_skate_01_On_Quarter()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.ClearImage ();
	}
	
	/// <summary>
	/// Tutorial mode ends with the run whether or not the rider bailed. A clean run clears the
	/// image and brings the hold message back, and a bail clears both.
	/// </summary>
	void woodward_west_skate_01_On_End()
	{
		Global.TUTORIAL_MODE = false;
		if (!GamePlayManager.instance.Bailed)
		{
			DisplayTricksManager.instance.ClearImage ();
			DisplayTricksManager.instance.ShowHoldMessage ();
		}
		else
		{
			DisplayTricksManager.instance.HideMessage ();
			DisplayTricksManager.instance.ClearImage ();
		}
	}
	
	
	/// <summary>
	/// Tutorial mode is on for this challenge, and allowDrop is left false after loading. The
	/// single Ollie step needs stance ONLY.
	/// </summary>
	void woodward_west_skate_02_Load_Challenge()
	{
		Global.TUTORIAL_MODE = true;
		
		string[] descriptions = { "Switch Ollie" };

		FillChallengeSteps (descriptions);
		
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		
		allowDrop = false;
		_currentChallenge = new TrickChallenge ("Tutorial 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Shows the switch arrow hidden in Start, hands it to FloatPosition with an offset of 40 on y,
	/// and shows the hold message.
	/// </summary>
	void woodward_west_skate_02_On_Drop()
	{
		switchArrow.active = true;
		PhysicsManager.instance.FloatPosition (switchArrow, new Vector3 (0, 40, 0), 60);
		DisplayTricksManager.instance.ShowHoldMessage();
	}
	
	void woodward_west_skate_02_On_Pre_Takeoff()
	{
		DisplayTricksManager.instance.ClearImage();
	}
	
	/// <summary>
	/// Swaps the message for the Ollie tutorial at takeoff, as woodward_west_skate_01 does.
	/// </summary>
	void woodward_west_skate_02_On_Takeoff()
	{
		DisplayTricksManager.instance.HideMessage();
		DisplayTricksManager.instance.DisplayTrickTutorial("Ollie_edited");
	}
	
	void woodward_west_skate_02_On_Gap()
	{
		DisplayTricksManager.instance.HideMessage();
		DisplayTricksManager.instance.ClearImage();
	}
	
	void woodward_west_skate_02_On_Landing()
	{
		DisplayTricksManager.instance.ClearImage();
	}
	
	void woodward_west_skate_02_On_Pre_Quarter()
	{
		DisplayTricksManager.instance.HideMessage();
		DisplayTricksManager.instance.DisplayTrickTutorial("Ollie_edited");
	}
	
	void woodward_west_skate_02_On_Quarter()
	{
		DisplayTricksManager.instance.HideMessage();
		DisplayTricksManager.instance.ClearImage();
	}
	
	/// <summary>
	/// Same ending as woodward_west_skate_01_On_End: tutorial mode off, then the hold message again
	/// on a clean run or everything cleared after a bail.
	/// </summary>
	void woodward_west_skate_02_On_End()
	{
		Global.TUTORIAL_MODE = false;
		if (!GamePlayManager.instance.Bailed)
		{
			DisplayTricksManager.instance.ClearImage ();
			DisplayTricksManager.instance.ShowHoldMessage ();
		}
		else
		{
			DisplayTricksManager.instance.HideMessage ();
			DisplayTricksManager.instance.ClearImage ();
		}
	}
	
	/// <summary>
	/// Row 0 gets two entries, one for each spin direction. The Ollie rows are split by stance, NO
	/// for "Ollie" and ONLY for "Ollie Switch".
	/// </summary>
	void woodward_west_skate_03_Load_Challenge()
	{
		string[] descriptions = { "180", "Ollie", "Ollie Switch" };
		FillChallengeSteps (descriptions);
		
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.NO, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{2}));
		
		_currentChallenge = new TrickChallenge ("Tutorial 3", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Besides clearing the hint, calls ShowRotationIcon with both arguments false. The quarter
	/// hook below does the same.
	/// </summary>
	void woodward_west_skate_03_On_Gap()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.ClearImage ();
		GameInputManager.instance.ShowRotationIcon(false, false);
	}
	
	void woodward_west_skate_03_On_Quarter()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.ClearImage ();
		GameInputManager.instance.ShowRotationIcon(false, false);
	}
	
	/// <summary>
	/// On EASY the rows read "180" and "Ollie" without sides; otherwise "BS 180" (6 characters)
	/// sits at -8. Each trick entry covers two rows at once, {0, 1} and {2, 3}.
	/// </summary>
	void woodward_west_skate_04_Load_Challenge()
	{
		string[] descriptions = Global.GAME_DIFFICULTY == Global.E_GAME_DIFFICULTY.EASY ? 
			new string[] { "180", "Ollie", "180", "Ollie" } :
			new string[] { "BS 180", "Ollie", "FS 180", "Ollie" };
		FillChallengeSteps (descriptions);
		
		// HARDCORE uses phase AIR with opposite spins. Every other difficulty uses the same 180
		// Ollie, split by phase into TAKE_OFF and LANDING.
		if (Global.GAME_DIFFICULTY == Global.E_GAME_DIFFICULTY.HARDCORE)
		{
			takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0, 1}));
			takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2, 3}));
		}
		else
		{
			takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", 180, E_TRICK_PHASE.TAKE_OFF, -1, E_TRICK_SWITCH.YES, new int[]{0, 1}));
			takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", 180, E_TRICK_PHASE.LANDING, -1, E_TRICK_SWITCH.YES, new int[]{2, 3}));
		}
		
		_currentChallenge = new TrickChallenge ("Tutorial 4", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Shows the Ollie tutorial at takeoff; the pre-quarter hook below repeats it.
	/// </summary>
	void woodward_west_skate_04_On_Takeoff()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.DisplayTrickTutorial ("Ollie_edited");
	}
	
	/// <summary>
	/// Same clearing as the skate_03 gap hook, including the ShowRotationIcon call.
	/// </summary>
	void woodward_west_skate_04_On_Gap()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.ClearImage ();
		GameInputManager.instance.ShowRotationIcon(false, false);
	}
	
	void woodward_west_skate_04_On_Pre_Quarter()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.DisplayTrickTutorial ("Ollie_edited");
	}
	
	void woodward_west_skate_04_On_Quarter()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.ClearImage ();
		GameInputManager.instance.ShowRotationIcon(false, false);
	}
	
	/// <summary>
	/// An Ollie row and an Indy row. The gap hook shows the Indy tutorial.
	/// </summary>
	void woodward_west_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Ollie", "Indy" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Indy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Tutorial 5", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	void woodward_west_skate_05_On_Takeoff()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.DisplayTrickTutorial ("Ollie_edited");
	}
	
	/// <summary>
	/// Global.TUTORIAL_MODE is turned on only around the DisplayTrickTutorial call and off again
	/// right after, so it is not left on for the rest of the run.
	/// </summary>
	void woodward_west_skate_05_On_Gap()
	{
		Global.TUTORIAL_MODE = true;
		DisplayTricksManager.instance.DisplayTrickTutorial ("Indy");
		Global.TUTORIAL_MODE = false;
	}
	
	void woodward_west_skate_05_On_Landing()
	{
		DisplayTricksManager.instance.ClearImage ();
	}
	
	void woodward_west_skate_05_On_Pre_Quarter()
	{
		DisplayTricksManager.instance.HideMessage ();
		DisplayTricksManager.instance.DisplayTrickTutorial ("Ollie_edited");
	}
	
	/// <summary>
	/// Clears only the image, without hiding the message.
	/// </summary>
	void woodward_west_skate_05_On_Quarter()
	{
		DisplayTricksManager.instance.ClearImage ();
	}
	
	void woodward_west_skate_05_On_End()
	{
		DisplayTricksManager.instance.ClearImage ();
	}
	
	/// <summary>
	/// Two grabs. The gap hook shows row 0's trick and the quarter hook shows row 1's.
	/// </summary>
	void woodward_west_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Indy Tuck Knee", "Indy Nosebone" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Indy_Tuck_Knee", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Indy_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Tutorial 6", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Raises tutorial mode only for the duration of the Indy_Tuck_Knee hint.
	/// </summary>
	void woodward_west_skate_06_On_Gap()
	{
		Global.TUTORIAL_MODE = true;
		DisplayTricksManager.instance.DisplayTrickTutorial ("Indy_Tuck_Knee");
		Global.TUTORIAL_MODE = false;
	}
	
	/// <summary>
	/// Same pattern for the Indy_Nosebone hint at the quarter.
	/// </summary>
	void woodward_west_skate_06_On_Quarter()
	{
		Global.TUTORIAL_MODE = true;
		DisplayTricksManager.instance.DisplayTrickTutorial ("Indy_Nosebone");
		Global.TUTORIAL_MODE = false;
	}
	
	void woodward_west_skate_06_On_Landing()
	{
		DisplayTricksManager.instance.ClearImage ();
	}
	
	void woodward_west_skate_06_On_End()
	{
		DisplayTricksManager.instance.ClearImage ();
	}
	
	/// <summary>
	/// The two Ollie and two Nollie entries are split by stance, ONLY for the switch and fakie rows
	/// and NO for the plain ones.
	/// </summary>
	void woodward_west_skate_07_Load_Challenge()
	{
		string[] descriptions = { "Switch Ollie", "Ollie", "Nollie", "Fakie" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.NO, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.NO, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Tutorial 7", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// Same tricks as china_skate_08 without trailing spaces or "(Vert)". "FS 360" becomes "360" on
	/// EASY.
	/// </summary>
	void woodward_west_skate_08_Load_Challenge()
	{
		string[] descriptions = { "Indy Nosebone", "Mute Nosebone", "Stalefish Nosebone", "FS 360", "BS 360" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Indy_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Stalefish_nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		_currentChallenge = new TrickChallenge ("Tutorial 8", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	
	/// <summary>
	/// Points challenge passed 1, 2000, 7000 and 50. It also sets the end trigger, so OnEnd tints
	/// row 0 when the run counts and there was no bail.
	/// </summary>
	void woodward_west_skate_09_Load_Challenge()
	{
		string[] descriptions = { "70k total. 20k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Tutorial 9", 1, 2000, 7000, 50);
		_triggerLanding2Idx = 0;
	}
	
	void woodward_west_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Tutorial mode on, no tricks added. Both rows are completed by the drop and landing triggers
	/// alone.
	/// </summary>
	void woodward_west_bmx_01_Load_Challenge()
	{
		Global.TUTORIAL_MODE = true;
		string[] descriptions = { "Drop In", "Landing" };
		FillChallengeSteps (descriptions);
		_currentChallenge = new TrickChallenge ("Tutorial 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
		
		_triggerDropIdx = 0;
		_triggerLanding1Idx = 1;
	}
	
	/// <summary>
	/// The BMX tutorial's hooks are lighter than the skate one's. Pre-quarter, gap and quarter only
	/// hide the message, and no trick hint is shown.
	/// </summary>
	void woodward_west_bmx_01_On_Drop()
	{
		DisplayTricksManager.instance.ShowHoldMessage();
	}
	
	void woodward_west_bmx_01_On_Pre_Quarter()
	{
		DisplayTricksManager.instance.HideMessage ();
	}
	
	void woodward_west_bmx_01_On_Pre_Takeoff()
	{
		DisplayTricksManager.instance.ClearImage ();
	}
	
	void woodward_west_bmx_01_On_Takeoff()
	{
		DisplayTricksManager.instance.ClearImage ();
		DisplayTricksManager.instance.HideMessage ();
	}
	
	void woodward_west_bmx_01_On_Gap()
	{
		DisplayTricksManager.instance.HideMessage ();
	}
	
	void woodward_west_bmx_01_On_Quarter()
	{
		DisplayTricksManager.instance.HideMessage ();
	}
	
	void woodward_west_bmx_01_On_Landing()
	{
		DisplayTricksManager.instance.ClearImage ();
	}
	
	/// <summary>
	/// Same ending as the skate tutorials, clearing the image before the hold message is shown
	/// again on a clean run.
	/// </summary>
	void woodward_west_bmx_01_On_End()
	{
		Global.TUTORIAL_MODE = false;
		if (!GamePlayManager.instance.Bailed)
		{
			DisplayTricksManager.instance.ClearImage ();
			DisplayTricksManager.instance.ShowHoldMessage ();
		}
		else
		{
			DisplayTricksManager.instance.ClearImage ();
			DisplayTricksManager.instance.HideMessage ();
		}
	}
	
	/// <summary>
	/// The Xup entry is added twice, both on row 0. The gap and quarter hooks both show the Xup
	/// hint with tutorial mode raised for the call.
	/// </summary>
	void woodward_west_bmx_02_Load_Challenge()
	{
		string[] descriptions = { "X-Up" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 2", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	void woodward_west_bmx_02_On_Gap()
	{
		Global.TUTORIAL_MODE = true;
		DisplayTricksManager.instance.DisplayTrickTutorial ("Xup");
		Global.TUTORIAL_MODE = false;
	}
	
	void woodward_west_bmx_02_On_Quarter()
	{
		Global.TUTORIAL_MODE = true;
		DisplayTricksManager.instance.DisplayTrickTutorial ("Xup");
		Global.TUTORIAL_MODE = false;
	}
	
	/// <summary>
	/// Row 0 gets a 180 entry in each direction.
	/// </summary>
	void woodward_west_bmx_03_Load_Challenge()
	{
		string[] descriptions = { "180" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 3", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// A single one-handed Xup in airTricks.
	/// </summary>
	void woodward_west_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "X-Up One Hand" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Tutorial 4", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Two Xup variants, on rows 0 and 1.
	/// </summary>
	void woodward_west_bmx_05_Load_Challenge()
	{
		string[] descriptions = { "X-Up One Hand", "X-Up One Footer" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Xup_OneFoot", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Tutorial 5", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// "Clockwise 180" maps to -180 and "Counter Clockwise 180" to 180. The latter's 21 characters
	/// clamp to 17, while "Clockwise 180" (13) sits at -4.5.
	/// </summary>
	void woodward_west_bmx_06_Load_Challenge()
	{
		string[] descriptions = { "Clockwise 180", "Counter Clockwise 180" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Tutorial 6", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// Two "360" rows with opposite spins, and two "X-Up " rows that each take their own Xup entry.
	/// </summary>
	void woodward_west_bmx_07_Load_Challenge()
	{
		string[] descriptions = { "360", "360", "X-Up ", "X-Up " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Tutorial 7", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// Both air tricks carry a rotation, 540 for the barspin and 720 for the tailwhip.
	/// </summary>
	void woodward_west_bmx_08_Load_Challenge()
	{
		string[] descriptions = { "Barspin 540", "Tailwhip 720" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Barspin", 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Tailwhip", 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Tutorial 8", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void woodward_west_bmx_09_Load_Challenge()
	{
		string[] descriptions = { "70k total. 20k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Tutorial 9", 4, 20000, 70000, 50);
	}
	
	void woodward_east_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// Rows 0 and 1 get identical Ollie FS 180 entries. On EASY "Ollie FS 180 " becomes "Ollie 180
	/// " (10 characters, offset 7) instead of 13 characters at -4.5.
	/// </summary>
	void woodward_east_skate_01_Load_Challenge()
	{
		string[] descriptions = { "Ollie FS 180 ", "Ollie FS 180 ", "Indy Tuck Knee " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Indy_Tuck_Knee", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Woodward East Skate 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// The "Straight to Fakie" row uses phase LANDING with rotation 0.
	/// </summary>
	void woodward_east_skate_02_Load_Challenge()
	{
		string[] descriptions = { "Indy Nosebone ", "Straight to Fakie" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Indy_Nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 0, E_TRICK_PHASE.LANDING, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Woodward East Skate 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// A flip in takeOffTricks and a grab in airTricks.
	/// </summary>
	void woodward_east_skate_03_Load_Challenge()
	{
		string[] descriptions = { "Kickflip", "Indy" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Indy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Woodward East Skate 3", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two flips in takeOffTricks on rows 0 and 1.
	/// </summary>
	void woodward_east_skate_04_Load_Challenge()
	{
		string[] descriptions = { "Ollie ", "Kickflip " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Woodward East Skate 4", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// The Mute entry passes rotation 0, and the Indy entry passes -1.
	/// </summary>
	void woodward_east_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Mute ", "Indy " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Mute", 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Indy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Woodward East Skate 5", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Entries are added in the reverse of row order: the kickflip marks row 1 and the heelflip
	/// marks row 0.
	/// </summary>
	void woodward_east_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Heelflip ", "Kickflip " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Heelflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Woodward East Skate 6", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Four flips in takeOffTricks. "FS Pop Shove It " keeps its prefix on EASY because it contains
	/// "Pop".
	/// </summary>
	void woodward_east_skate_07_Load_Challenge()
	{
		string[] descriptions = { "Nollie Kickflip ", "FS Pop Shove It ", "Tre Flip ", "Nollie Heelflip " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_Kickflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("FS_PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Treflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_Heelflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Woodward East Skate 7", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// On EASY "FS 540 Crossbone " becomes "540 Crossbone " (14 characters, offset -1) instead of
	/// 17 characters at 9.5. Its trick is "Lien_crossbone" with -540, placed in airTricks.
	/// </summary>
	void woodward_east_skate_08_Load_Challenge()
	{
		string[] descriptions = { "BS 540 ", "FS 540 Crossbone ", "Mute Body Varial " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Lien_crossbone", -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Mute_Body_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Woodward East Skate 8", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void woodward_east_skate_09_Load_Challenge()
	{
		string[] descriptions = { "80k total. 25k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Woodward East Skate 9", 4, 25000, 80000, 50);
	}
	
	void woodward_east_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// A single "No_Footer" air trick. "Do a No Footer" sits at -1.
	/// </summary>
	void woodward_east_bmx_01_Load_Challenge()
	{
		string[] descriptions = { "Do a No Footer" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("No_Footer", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		_currentChallenge = new TrickChallenge ("Woodward East BMX 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two air tricks on rows 0 and 1.
	/// </summary>
	void woodward_east_bmx_02_Load_Challenge()
	{
		string[] descriptions = { "X-Up ", "No Footer " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("No_Footer", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Woodward East BMX 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// On EASY "FS 180 No Footer" becomes "180 No Footer" (13 characters, offset -4.5) instead of
	/// 16 characters at 6. The no-footer entry carries -180.
	/// </summary>
	void woodward_east_bmx_03_Load_Challenge()
	{
		string[] descriptions = { "X-Up One Footer ", "FS 180 No Footer" };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup_OneFoot", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("No_Footer", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Woodward East BMX 3 ", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// A grab in airTricks and a BS 180 spin-only entry in takeOffTricks.
	/// </summary>
	void woodward_east_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "No Footer ", "BS 180 " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("No_Footer", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Woodward East BMX 4", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// The CanCan entry appears twice: with -1 for row 0 and with -180 for the "FS 180 Can Can "
	/// row.
	/// </summary>
	void woodward_east_bmx_05_Load_Challenge()
	{
		string[] descriptions = { "Can Can ", "FS 180 Can Can " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("CanCan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("CanCan", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Woodward East BMX 5", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two air tricks. Row 0 is tied to "CanCan_OneHand".
	/// </summary>
	void woodward_east_bmx_06_Load_Challenge()
	{
		string[] descriptions = { "Can Can One Hander", "No Footer " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("CanCan_OneHand", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("No_Footer", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Woodward East BMX 6", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Four takeoff entries alternating named bike flips and FS spins.
	/// </summary>
	void woodward_east_bmx_07_Load_Challenge()
	{
		string[] descriptions = { "Backflip ", "FS 540 ", "Frontflip ", "FS 180 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Backflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("Frontflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Woodward East BMX 7", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Spins on rows 0 and 3 in takeOffTricks, and air tricks on rows 1 and 2. Row 2 is tied to
	/// "CanCan_NoHander".
	/// </summary>
	void woodward_east_bmx_08_Load_Challenge()
	{
		string[] descriptions = { "BS 720 ", "Invert One Footer ", "Can Can One Hander ", "FS 540 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 720, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Invert_OneFoot", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("CanCan_NoHander", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Woodward East BMX 8", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void woodward_east_bmx_09_Load_Challenge()
	{
		string[] descriptions = { "80k total. 25k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Woodward East Bmx 9", 4, 25000, 80000, 50);
	}
	
	void zurich_skate_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// On EASY "Nollie FS 360 " becomes "Nollie 360 " (offset 12.7) and "Ollie BS 180 " becomes
	/// "Ollie 180 " (offset 7). On other difficulties they sit at -1 and -4.5.
	/// </summary>
	void zurich_skate_01_Load_Challenge()
	{
		string[] descriptions = { "Nollie FS 360 ", "Ollie BS 180 " };
		FillChallengeSteps (descriptions);
		
		takeOffTricks.AddLast (new MegarampTrick ("Nollie_edited", -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("Ollie_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		
		_currentChallenge = new TrickChallenge ("Zurich Skate 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two identical Stalefish entries, one per row.
	/// </summary>
	void zurich_skate_02_Load_Challenge()
	{
		string[] descriptions = { "Stalefish ", "Stalefish " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Stalefish", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Stalefish", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Zurich Skate 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// All three tricks need stance ONLY, the flip in takeOffTricks and both grabs in airTricks.
	/// </summary>
	void zurich_skate_03_Load_Challenge()
	{
		string[] descriptions = { "Kickflip Varial ", "Mute Japan ", "Mute Stiffy " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Kickflip_Varial_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute_Japan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("Mute_Stiffy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Zurich Skate 3", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// A pop shove-it and a BS 360, both with stance YES.
	/// </summary>
	void zurich_skate_04_Load_Challenge()
	{
		string[] descriptions = { "Pop Shove It ", "BS 360 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Zurich Skate 4", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Two Stalefish variants in airTricks.
	/// </summary>
	void zurich_skate_05_Load_Challenge()
	{
		string[] descriptions = { "Stalefish Nosebone ", "Stalefish Tuck Knee " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Stalefish_nosebone", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Stalefish_Tuck_Knee", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Zurich Skate 5", takeOffTricks, airTricks, airTricks, true, 1, 25);
	}
	
	/// <summary>
	/// Alternates rows between flips in takeOffTricks and grabs in airTricks.
	/// </summary>
	void zurich_skate_06_Load_Challenge()
	{
		string[] descriptions = { "Pop Shove It ", "Mute ", "FS Pop Shove It ", "Indy " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Mute", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("FS_PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		airTricks.AddLast (new MegarampTrick ("Indy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Zurich Skate 6", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Stance varies by row: ONLY, NO, ONLY, ONLY. The last row is a rotation-0 spin-only entry.
	/// </summary>
	void zurich_skate_07_Load_Challenge()
	{
		string[] descriptions = { "Tre Flip ", "FS Pop Shove It ", "Pop Shove It ", "Straight To Fakie " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Treflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick ("FS_PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.NO, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick ("PopShuveIt_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 0, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Zurich Skate 7", takeOffTricks, airTricks, airTricks, false, 3, 50);
	}
	
	/// <summary>
	/// The frontflip needs stance ONLY, and the BS 900 spin needs NO.
	/// </summary>
	void zurich_skate_08_Load_Challenge()
	{
		string[] descriptions = { "Frontflip ", "BS 900 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Frontflip_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.ONLY, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 900, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.NO, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Zurich Skate 8", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Points challenge passed 4, 35000, 100000 and 50. Its single row is clamped to 17.
	/// </summary>
	void zurich_skate_09_Load_Challenge()
	{
		string[] descriptions = { "70k total. 20k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Zurich Skate 9", 4, 35000, 100000, 50);
	}
	
	void zurich_bmx_00_Load_Challenge()
	{
		string[] descriptions =
		{
		};
		FillChallengeSteps(descriptions);
		
		_currentChallenge = new TrickChallenge ("Free Run", takeOffTricks, airTricks, airTricks, false, 1, 0);
	}
	
	/// <summary>
	/// "Xup" with -360 marks the "360 X-Up " row, and "TurnDown" with 180 marks the "180 Turn Down
	/// " row.
	/// </summary>
	void zurich_bmx_01_Load_Challenge()
	{
		string[] descriptions = { "360 X-Up ", "180 Turn Down " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Xup", -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("TurnDown", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Zurich BMX 1", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Two grabs with -1 rotation on rows 0 and 1.
	/// </summary>
	void zurich_bmx_02_Load_Challenge()
	{
		string[] descriptions = { "Look Back ", "Turn Down " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("LookBack", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("TurnDown", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Zurich BMX 2", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// "Tobbogan" twice, with -1 for row 0 and -180 for the "180 Toboggan " row.
	/// </summary>
	void zurich_bmx_03_Load_Challenge()
	{
		string[] descriptions = { "Toboggan ", "180 Toboggan " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Tobbogan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Tobbogan", -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Zurich BMX 3", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// "360 Toboggan No Footer " (23 characters) is clamped to 17; the toboggan entry carries 360.
	/// </summary>
	void zurich_bmx_04_Load_Challenge()
	{
		string[] descriptions = { "360 Toboggan No Footer ", "X-Up No Hander " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("Toboggan_NoFooter", 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("Xup_NoHander", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Zurich BMX 4", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Unlabeled "360 " and "540 " rows, each appearing twice with opposite signs: 360, -540, -360
	/// and 540.
	/// </summary>
	void zurich_bmx_05_Load_Challenge()
	{
		string[] descriptions = { "360 ", "540 ", "360 ", "540 " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		_currentChallenge = new TrickChallenge ("Zurich BMX 5", takeOffTricks, airTricks, airTricks, false, 2, 25);
	}
	
	/// <summary>
	/// A 540 spin-only entry between two grabs.
	/// </summary>
	void zurich_bmx_06_Load_Challenge()
	{
		string[] descriptions = { "Turn Down ", "540 ", "Can Can " };
		FillChallengeSteps (descriptions);
		airTricks.AddLast (new MegarampTrick ("TurnDown", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		airTricks.AddLast (new MegarampTrick ("CanCan", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		_currentChallenge = new TrickChallenge ("Zurich BMX 6", takeOffTricks, airTricks, airTricks, false, 1, 25);
	}
	
	/// <summary>
	/// Five unlabeled spin rows. The first two are positive, and the last three are negative,
	/// including the 180.
	/// </summary>
	void zurich_bmx_07_Load_Challenge()
	{
		string[] descriptions = { "360", "540", "360", "540", "180" };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, 540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -360, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{2}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -540, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{3}));
		takeOffTricks.AddLast (new MegarampTrick (string.Empty, -180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{4}));
		_currentChallenge = new TrickChallenge ("Zurich BMX 5", takeOffTricks, airTricks, airTricks, false, 2, 50);
	}
	
	/// <summary>
	/// A bike frontflip in takeOffTricks and a no-hander in airTricks.
	/// </summary>
	void zurich_bmx_08_Load_Challenge()
	{
		string[] descriptions = { "Frontflip ", "Turn Back No Hander " };
		FillChallengeSteps (descriptions);
		takeOffTricks.AddLast (new MegarampTrick ("Frontflip_Bike_edited", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{0}));
		airTricks.AddLast (new MegarampTrick ("TurnBack_NoHander", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new int[]{1}));
		_currentChallenge = new TrickChallenge ("Zurich BMX 8", takeOffTricks, airTricks, airTricks, false, 1, 50);
	}
	
	/// <summary>
	/// Points challenge; its single row is clamped to 17.
	/// </summary>
	void zurich_bmx_09_Load_Challenge()
	{
		string[] descriptions = { "100k total. 35k in one run." };
		FillChallengeSteps (descriptions);
		_currentChallenge = new PointsChallenge ("Zurich Bmx 9", 4, 35000, 100000, 50);
	}
}
