/*
 * Turns raw touches into presses of the on-screen skate buttons, joystick and rotation wheel. Each
 * new touch is raycast through guiCamera and routed by the name of the object it hits. The touch
 * is then stored in _buttonTouches under that name, so its later Ended, Canceled or Moved events
 * can be matched back by fingerId. _buttonCounter tracks held buttons; the joystick only responds
 * while exactly one is held, and every handler also checks the game phase. After four seconds
 * without touches in phase NONE the script goes idle, and the next touch only returns the camera
 * to its idle animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerGameInput : MonoBehaviour {
	
	// left in inspector
	public Camera guiCamera;
	public SkateButton[] buttons;
	public JoystickButton joystick;
	public MegaRampWheel wheel;
	
	/// <summary>
	/// One touch list per control, keyed by transform name; Start fills it for buttons 0 to 3, the
	/// joystick and the wheel.
	/// </summary>
	Dictionary<string, LinkedList<Touch>> _buttonTouches;
	/// <summary>
	/// Number of buttons held; a press only registers at zero and a release only at one or more, so
	/// it stays at 0 or 1.
	/// </summary>
	int _buttonCounter;
	
	bool _idleMode;
	/// <summary>
	/// Seconds without touches before idle mode; set to 4 in Start.
	/// </summary>
	float _idleTimeWindow;
	float _idleStartTime;
	
	void Start()
	{
		_buttonTouches = new Dictionary<string, LinkedList<Touch>>
		{
			{buttons[0].transform.name, new LinkedList<Touch>()},
			{buttons[1].transform.name, new LinkedList<Touch>()},
			{buttons[2].transform.name, new LinkedList<Touch>()},
			{buttons[3].transform.name, new LinkedList<Touch>()},
			{joystick.transform.name, new LinkedList<Touch>()},
			{wheel.transform.name, new LinkedList<Touch>()},
		};
		
		_idleTimeWindow = 4f;
		_idleStartTime = Time.realtimeSinceStartup;
		_idleMode = false;
	}
	
	public void OnGUI() {
	}

	void Update () {
		// Each handler's return leaves Update entirely, so at most one began, ended or canceled
		// touch is acted on per frame and CheckIdle is skipped that frame.
		foreach (Touch touch in Input.touches) {
			// if touching
			if (touch.phase == TouchPhase.Began)
			{
				// While idle, a touch only leaves idle mode and reaches no control.
				if (_idleMode) {
					_idleMode = false;
					GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(E_CAMERA_PHASE.IDLE);
				} else
				{
				
					Ray ray = guiCamera.ScreenPointToRay(touch.position);
					RaycastHit hit;
				
					// Raycasts up to 100 units; a miss or an unknown object is ignored.
					if (Physics.Raycast(ray, out hit, 100)){
						string touchedName = hit.transform.name;
						MyDebug.Log(touchedName + " got touched!");
						if (IsButton(touchedName)) {
							HandleButtonTouch(hit.transform.gameObject.GetComponent<SkateButton>(), touch);
							return;
						} else if (IsJoystick(touchedName)) {
							HandleJoystickTouch(touch);
							return;
						} else if (IsWheel(touchedName)) {
							HandleWheelTouch(touch);
							return;
						}
					}
				}
			}
			else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && !_idleMode)
			{
			// Any release outside idle restarts the idle timer, even one that matches no control.
			_idleStartTime = Time.realtimeSinceStartup;
			foreach (string key in _buttonTouches.Keys)
			{
				foreach (Touch t in _buttonTouches[key]) {
					// Matched by fingerId, since each stored Touch is a struct copy from the frame
					// it began.
					if (t.fingerId == touch.fingerId) {
						if (IsButton(key)) {
							// released the pushing button save that
							
							HandleButtonRelease(key);
							return;
						}
						else if (IsJoystick(key)) {
							HandleJoystickRelease(touch.position, key);
							return;
						}
						else if (IsWheel(key)) {
							HandleWheelRelease();
							return;
						}
					}
				}
			}
			} else if (touch.phase == TouchPhase.Moved && !_idleMode) {
				foreach (Touch t in _buttonTouches[joystick.transform.name]) {
					// Joystick drags are passed on in world space only while exactly one button is
					// held.
					if (touch.fingerId == t.fingerId && _buttonCounter == 1) joystick.Moved(guiCamera.ScreenToWorldPoint(touch.position));
				}
			}
		}

		// check if the game is in idle state
		CheckIdle();
	}
	
	void CheckIdle() {
		// Idle needs no held button, no touches, phase NONE and more than _idleTimeWindow seconds
		// of real time since the last release or Start.
		if (!_idleMode && _buttonCounter == 0 && Input.touchCount == 0 && GamePlayManager.instance.GamePhase == E_GAME_PHASE.NONE && Time.realtimeSinceStartup > _idleTimeWindow + _idleStartTime) {
			_idleMode = true;
		}
	}

	bool IsButton(string name) {
		foreach (SkateButton button in buttons) {
			if (button.transform.name.Equals(name)) return true;
		}
		return false;
	}

	void HandleButtonTouch(SkateButton button, Touch touch) {
		// A second press is ignored while a button is held, and presses only count in NONE,
		// TAKE_OFF, GAP, PRE_QUARTER and QUARTER.
		if (_buttonCounter >= 1 || (GamePlayManager.instance.GamePhase != E_GAME_PHASE.NONE &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.TAKE_OFF &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.GAP &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.PRE_QUARTER &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.QUARTER)) return;
		
		// move joystick up
		Vector3 joystickPos = joystick.transform.localPosition;
		// Joystick and its centre shift by -6 on z while a button is held; HandleButtonRelease
		// adds the 6 back, so presses and releases must pair up.
		joystickPos.z -= 6f;
		joystick.transform.localPosition = joystickPos;
			
		joystick.joyStickCenter.z -= 6f;
		
		button.Press();
		if (_buttonTouches[button.transform.name].Count > 0) _buttonTouches[button.transform.name].Clear();
		
		_buttonTouches[button.transform.name].AddFirst(touch);
		
		// Outside phase NONE, joystick directions gathered so far are dropped when a button is
		// pressed.
		if (GamePlayManager.instance.GamePhase != E_GAME_PHASE.NONE) {
			joystick.directions.Clear();
		}
		_buttonCounter++;
	}

	void HandleButtonRelease(string buttonName) {
		// Releases also count in PRE_TAKEOFF, where presses do not, so a button pressed earlier
		// can still be released after the phase moves there.
		if (_buttonCounter <= 0 || (GamePlayManager.instance.GamePhase != E_GAME_PHASE.NONE &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.PRE_TAKEOFF &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.TAKE_OFF &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.GAP &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.PRE_QUARTER &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.QUARTER)) return;
		
		// return joystick to normal pos
		Vector3 joystickPos = joystick.transform.localPosition;
		joystickPos.z += 6f;
		joystick.transform.localPosition = joystickPos;
		
		joystick.joyStickCenter.z += 6f;
		
		foreach (SkateButton button in buttons)	{
			if (button.transform.name.Equals(buttonName))
			{
				button.Release();
				// Releasing in GAP or QUARTER ends slow motion.
				if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP ||
								 GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER) {
									 GamePlayManager.instance.EndSlowMotion();
				}
				_buttonTouches[buttonName].Clear();
				_buttonCounter--;
				break;
			}
		}
	}

	void HandleJoystickTouch(Touch touch)
	{
		// Joystick touches need exactly one held button and phase GAP, TAKE_OFF or QUARTER.
		if (_buttonCounter != 1 || (
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.GAP &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.TAKE_OFF &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.QUARTER)) return;
		
		joystick.Touched();
		_buttonTouches[joystick.transform.name].AddLast(touch);
		
	}

	void HandleJoystickRelease(Vector2 pos, string key) {
		if (_buttonCounter != 1 || (GamePlayManager.instance.GamePhase != E_GAME_PHASE.GAP &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.TAKE_OFF &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.QUARTER)) return;
		
		joystick.Released(guiCamera.ScreenToWorldPoint(pos));
		StartCoroutine(HandleJoystickReleaseAux(key));
	}
	
	/// <summary>
	/// The first joystick release of a jump marks the takeoff, extends the jump time, and dims and
	/// locks the wheel; later releases only clear the joystick directions. The zero-second yield
	/// only makes this a coroutine.
	/// </summary>
	IEnumerator HandleJoystickReleaseAux(string key) {
		if (!GamePlayManager.instance.takeoffPerformed) {
			GamePlayManager.instance.takeoffPerformed = true;
			GamePlayManager.instance.ExtendCurrentJumpTime();
			wheel.ActivateGlow(false);
			wheel.LockOuterWheel();
		} else {
			// clear joystick input list
			joystick.directions.Clear();
		}
		
		_buttonTouches[key].Clear();
		yield return new WaitForSeconds(0f);
	}

	void HandleWheelTouch(Touch touch)
	{
		// Only one wheel touch is tracked at a time.
		if (_buttonTouches[wheel.transform.name].Count >= 1 || (GamePlayManager.instance.GamePhase != E_GAME_PHASE.PRE_TAKEOFF &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.PRE_QUARTER &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.GAP &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.QUARTER)) return;
		
		// save the touch and cause the mesh to glow
		_buttonTouches[wheel.transform.name].AddLast(touch);
		wheel.ActivateGlow(true);
		wheel.UnlockOuterWheel();
		
		if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP || GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER || GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER) {
			// When the outer wheel is already past 45 degrees either way in GAP, PRE_QUARTER or
			// QUARTER, touching it plays the matching 360 end animation: negative angles
			// frontside, positive backside.
			if (wheel.outerWheel.AngleInDegrees < 0 && Mathf.Abs(wheel.outerWheel.AngleInDegrees) > 45f) AnimationManager.instance.CrossFadeAnimation("frontside_360_end");
			else if (wheel.outerWheel.AngleInDegrees > 0 && Mathf.Abs(wheel.outerWheel.AngleInDegrees) > 45f) AnimationManager.instance.CrossFadeAnimation("backside_360_end");
		}
	}

	void HandleWheelRelease()
	{
		if (_buttonTouches[wheel.transform.name].Count <= 0 || (GamePlayManager.instance.GamePhase != E_GAME_PHASE.PRE_TAKEOFF &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.TAKE_OFF &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.PRE_QUARTER &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.GAP &&
				GamePlayManager.instance.GamePhase != E_GAME_PHASE.QUARTER)) return;
		
		//empty the wheel and cause the mesh to stop glowing
		wheel.ActivateGlow(false);
		
		wheel.LockOuterWheel();
		
		_buttonTouches[wheel.transform.name].Clear();
		MyDebug.Log("Wheel got released with angle " + wheel.outerWheel.AngleInDegrees);
		wheel.LockOuterWheel();
	}

	bool IsJoystick(string name) {
		return joystick.transform.name.Equals(name);
	}

	bool IsWheel(string name) {
		// The object named Outer Shadow also counts as the wheel, so hits on it go to the wheel
		// handlers.
		return (wheel.transform.name.Equals(name) || name.Equals("Outer Shadow"));
	}
	
	/// <summary>
	/// Clears joystick directions and resets every button, but leaves _buttonTouches and
	/// _buttonCounter as they are.
	/// </summary>
	public void ClearInput () 
	{
		joystick.directions.Clear();
		foreach (SkateButton button in buttons) {
			button.Reset();
		}
	}
}
