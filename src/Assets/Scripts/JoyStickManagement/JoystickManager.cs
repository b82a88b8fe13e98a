/*
 * Turns touch, release and snap events from a left and a right snapping joystick into game
 * actions: counting held sticks, starting takeoff tricks, air grabs and tweaks, filling a rotation
 * bar, and idle detection. Start subscribes the same handlers to both joysticks, and each event
 * tells them apart by the joystick's transform name. Snap handling builds a space-separated
 * sequence of joystick names and directions, which it uses to look up grabs in air phases or to
 * start a trick on the ground. UpdateRotation turns a rotation in degrees into the bar fill, a
 * signed player rotation and upper-body animation. Update watches raw touches to leave idle mode
 * and skip the cinematic.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Slice
{
    public GameObject obj;
}

public class JoystickManager : MonoBehaviour 
{
    private static JoystickManager _instance = null;
    /// <summary>
    /// Returns the stored instance, creating one on first access; the constructor below also stores
    /// every newly built instance, so the most recently constructed manager is the one returned.
    /// </summary>
    public static JoystickManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new JoystickManager();
            }
            return _instance;
        }
    }

    public JoystickManager()
    {
        _instance = this;
    }

    /*********************
     * Inspector fields  *
     ********************/
    public JoystickWithSnap leftJoystick;
    public JoystickWithSnap rightJoystick;
    public Vector2 debugPos;
    public bool showDebug = false;

    /// <summary>
    /// Number of joysticks currently held as counted by the touch and release handlers; kept at 2
    /// or less during boost and pre-quarter.
    /// </summary>
    private int _touchCounter = 0; //To know when the joystick has released
    private string _joyStickThatSnapped;
    private string _trickSequence;
    private string _trickName; 
    /// <summary>
    /// Name of the joystick whose snap was last accepted; together with the last directions it
    /// filters repeated snaps.
    /// </summary>
    private string _lastSnappedJoystick;
    /// <summary>
    /// NULL means no direction has been accepted from that joystick since the last reset; a trick
    /// starts only once the relevant directions are set.
    /// </summary>
    private JoystickWithSnap.E_DIRECTIONS _lastDirRight;
    private JoystickWithSnap.E_DIRECTIONS _lastDirLeft;

    private float _playerRotation = 0;
    /// <summary>
    /// Rotation recorded when a trick's rotation first updates; the applied rotation is measured
    /// from here.
    /// </summary>
    private float _startingRotation = 0;

    private Vector3 _storedAcc = Vector3.zero;    
    /// <summary>
    /// True once the rotation has left the dead zone, so later out-of-zone updates skip the
    /// animation and starting-rotation step until it returns.
    /// </summary>
    private bool _preparingRotation = false;    
    private bool _definedStartingRotation = false;

    //Idle mode
    private bool _idleMode;
    private float _idleTimeWindow;
    private float _idleStartTime;

	/// <summary>
	/// Vertical mask offset for the rotation bar: 0.9 shows it empty and 0 shows it full.
	/// </summary>
	private float _revealOffset;
    private string _debug;
    private TrickManager _trickManager = new TrickManager();

    /*******************
     * Public getters  *
     *******************/
    public string JoystickThatSnappedFirst
    {
        get { return _joyStickThatSnapped; }
    }

    public float PlayerRotation
    {
        get {return _playerRotation;}
    }

    public int TouchCounter
    {
        get { return _touchCounter; }
    }

	void Start()
	{
		_revealOffset = 0.9f;
		// Sets the bar to empty at startup so it matches _revealOffset.
		GUIManager.instance.rotationBarFill.renderer.material.SetTextureOffset("_Mask", new Vector2(0, _revealOffset));

        //Add lsitener for joystick getting touched
        leftJoystick.JoystickGotTouched += new JoystickWithSnap.JoystickTouched(JoyStickGotTouched);
        leftJoystick.JoystickGotReleased += new JoystickWithSnap.JoystickReleased(JoyStickGotReleased);
        leftJoystick.JoystickDidSnap += new JoystickWithSnap.JoystickSnapped(JoyStickSnapped);
        leftJoystick.TweakButtonGotTouched += new JoystickWithSnap.TweakButtonTouched(TweakButtonGotTouched);

        //Add lsitener for joystick getting touched
        rightJoystick.JoystickGotTouched += new JoystickWithSnap.JoystickTouched(JoyStickGotTouched);
        rightJoystick.JoystickGotReleased += new JoystickWithSnap.JoystickReleased(JoyStickGotReleased);
        rightJoystick.JoystickDidSnap += new JoystickWithSnap.JoystickSnapped(JoyStickSnapped);
        rightJoystick.TweakButtonGotTouched += new JoystickWithSnap.TweakButtonTouched(TweakButtonGotTouched);

        // Sequence lookups and the empty-trick check in JoyStickSnapped need these strings empty
        // rather than null.
        _joyStickThatSnapped = string.Empty;
        _lastDirRight = JoystickWithSnap.E_DIRECTIONS.NULL;
        _lastDirLeft = JoystickWithSnap.E_DIRECTIONS.NULL;

        _trickName = string.Empty;
	}

	void Update()
	{
		//Handle touches to come out of idle...
		foreach (Touch touch in Input.touches)
		{
			//Deal with all began phases
			if (touch.phase == TouchPhase.Began)
			{
				// Any new touch wakes from idle and returns the camera to its idle animation.
				if (_idleMode)
				{
					_idleMode = false;
					GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(E_CAMERA_PHASE.IDLE);
				}
                // A touch during the cinematic skips straight to the boost phase.
                if(GamePlayManager.instance.GamePhase == E_GAME_PHASE.CINEMATIC)
                {
                    _idleMode = false;
                    GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(E_CAMERA_PHASE.IDLE);
                    GamePlayManager.instance.GoToGamePhase(E_GAME_PHASE.BOOST);
                }
			}
            else if (touch.phase == TouchPhase.Ended)
            {
                // Each lift-off while active restarts the idle countdown, so idle needs a stretch
                // of no touching.
                if (!_idleMode)
                {
                    _idleStartTime = Time.realtimeSinceStartup;
                }
            }
		}
        CheckIdle();
	}

    void OnGUI()
    {
        if (showDebug)
        {
        }
    }


    #region Joystick manager
    public void JoyStickGotTouched(string name)
    {
        // When no joystick is held, this touch begins a new gesture, so leftover snap state and
        // highlights are cleared even if the touch is then ignored below.
        if (_touchCounter <= 0)
        {
            CleanUp();
        }

        // Touches in these phases are not counted; a later release then finds the counter at zero
        // and is absorbed by the guard in JoyStickGotReleased.
        if(GamePlayManager.instance.GamePhase == E_GAME_PHASE.CINEMATIC 
            || GamePlayManager.instance.GamePhase == E_GAME_PHASE.END)
        {
            return;
        }

        _touchCounter++;
        // Holding both sticks in boost or pre-quarter starts gradual speed-up; clamping to 2 keeps
        // extra touch events from pushing the count past the number of joysticks.
        if (_touchCounter >= 2)
        {
            if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.BOOST
                || GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER)
            {
                _touchCounter = 2;
                PhysicsManager.instance.ActivateGradualSpeedUp(true);
            }
        }
    }

    public void JoyStickGotReleased(string joystickName)
    {
        //We need to know how many times the joysticks have popped back, and check out who left first.
        if (_touchCounter <= 0)
        {
            MyDebug.LogError("Joystick got released when there was no joystick to release...");
            _touchCounter = 0;
            _lastDirRight = JoystickWithSnap.E_DIRECTIONS.NULL;
            return;
        }
        MyDebug.Log("Joystick " + joystickName + " released at " + GamePlayManager.instance.GamePhase);
        GamePlayManager.instance.PerformingTrick = false;
        // True when this release leaves no joystick held.
        bool hasJustReleasedFirst = (_touchCounter == 1);

        // After the drop, letting go of the last joystick in pre-takeoff or boost does nothing
        // beyond the decrement below.
        if ((GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_TAKEOFF || GamePlayManager.instance.GamePhase == E_GAME_PHASE.BOOST)
            && (hasJustReleasedFirst && GamePlayManager.instance.AlreadyDropped))
        {
            //Ignore              
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP || GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER
             || GamePlayManager.instance.GamePhase == E_GAME_PHASE.END || GamePlayManager.instance.GamePhase == E_GAME_PHASE.LANDING)
        {
            // In air phases, releasing during an air trick re-highlights and resets only the
            // released joystick and starts the air idle sequence.
            if (GamePlayManager.instance.PerformingAirTrick)
            {
                JoystickWithSnap joystickRelease = GetJoyStickWithName(joystickName);
                joystickRelease.shouldHighlight = true;
                joystickRelease.Reset();
                GamePlayManager.instance.InitiateAirIdleSequence();
            }            
        }

        // Reached on every path past the guard, so each counted touch is matched by one decrement.
        _touchCounter--;
    }

    /// <summary>
    /// Only acts before takeoff has been performed and in take-off or pre-quarter; it then clears
    /// rotation preparation and resets the bar offset to empty. The result is whatever PerformTrick
    /// returns.
    /// </summary>
    public bool TryToPerformTrick()
    {
        bool didPerformTrick = false;
        if (!GamePlayManager.instance.takeoffPerformed)
        {
            if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF || GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER)
            {
                didPerformTrick = PerformTrick();

                _preparingRotation = false;

                _revealOffset = 0.9f;
            }
        }

        return didPerformTrick;
    }

    private void PerformGrab(string grabSequence)
    {       
        // Tricks are reloaded for the current phase before the lookup, so the same sequence can
        // map to different grabs per phase.
        _trickManager.LoadTricks(GamePlayManager.instance.GamePhase);
        GamePlayManager.instance.PerformGrab(_trickManager.GetTrick(grabSequence));
    }
    
    bool PerformTrick()
    {
        _lastDirRight = JoystickWithSnap.E_DIRECTIONS.NULL;
        return false;
    }
    #endregion

    #region Joystick events
    /// <summary>
    /// Re-enables highlighting on both sticks, stops them generating trick directions, and forgets
    /// the partial sequence and last directions.
    /// </summary>
    void CleanUp()
    {
        _joyStickThatSnapped = string.Empty;        
        _trickSequence = string.Empty;

        leftJoystick.shouldHighlight = true;
        leftJoystick.generateDirectionsForTrick = false;
        rightJoystick.shouldHighlight = true;
        rightJoystick.generateDirectionsForTrick = false;
        _lastDirRight = JoystickWithSnap.E_DIRECTIONS.NULL;
        _lastDirLeft = JoystickWithSnap.E_DIRECTIONS.NULL;
    }

    //This method boils down to accepting or ignoring snaps from joysticks.
    public void JoyStickSnapped(JoystickWithSnap.E_DIRECTIONS dir, string name)
    {
        // Drops a snap only when it repeats a remembered direction and comes from the same
        // joystick as the last accepted snap; the same direction from the other joystick is
        // accepted.
        if (dir == _lastDirRight || dir == _lastDirLeft)
        {
            if (_lastSnappedJoystick.Equals(name))
            {
                MyDebug.LogError("Ignored duplicate direction " + dir);
                return;
            }
        }

        MyDebug.Log("Joystick manager registered " + name + " " + dir);
        _lastSnappedJoystick = name;

        // Any name other than the right joystick's counts as the left one.
        if (name.Equals(rightJoystick.transform.name))
        {
            _lastDirRight = dir;
        }
        else
        {
            _lastDirLeft = dir;
        }

        if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP
            || GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER)
        {
            JoystickWithSnap joystickSnapped = GetJoyStickWithName(name);            
            joystickSnapped.shouldHighlight = false;            
            // In gap and quarter each snap is a grab on its own: the sequence is one entry, name,
            // space, direction, space, and it replaces any earlier sequence instead of extending
            // it.
            string grabSequence = name + " " + dir + " ";            
            _trickSequence = grabSequence;

            PerformGrab(grabSequence);
        }
        else
        {
            //Check if this is the joystick that snapped
            _joyStickThatSnapped = name;
            JoystickWithSnap joystickSnapped = GetJoyStickWithName(_joyStickThatSnapped);
            joystickSnapped.shouldHighlight = false;
            joystickSnapped.generateDirectionsForTrick = true;
            // On the ground snaps accumulate, so two snaps give two entries, each being name,
            // space, direction, space.
            _trickSequence += name + " " + dir + " ";

            //Do we have a trick?
            if (_trickName.Length == 0)
            {
                // With no trick name and both sticks having snapped, the gesture is dropped and
                // the snap state cleared so a new attempt can begin.
                if (_lastDirLeft != JoystickWithSnap.E_DIRECTIONS.NULL && _lastDirRight != JoystickWithSnap.E_DIRECTIONS.NULL)
                {
                    //No trick :(
                    _joyStickThatSnapped = string.Empty;
                    _lastSnappedJoystick = string.Empty;
                    _lastDirRight = JoystickWithSnap.E_DIRECTIONS.NULL;
                    _lastDirLeft = JoystickWithSnap.E_DIRECTIONS.NULL;
                    MyDebug.Log("Joystick manager reports no trick found. Resetting...");
                    return;
                }
            }

            //Start performing trick
            if (_touchCounter == 1 || (_touchCounter == 2 && _lastDirLeft != JoystickWithSnap.E_DIRECTIONS.NULL && _lastDirRight != JoystickWithSnap.E_DIRECTIONS.NULL))
            {
                    float restoreRotation = 0;

                    if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER)
                    {
                        // In pre-quarter the trick begins from a quarter turn, with its sign set
                        // by animation mirroring.
                        restoreRotation = GamePlayManager.instance.MirrorAnimations ? -90 : 90;
                    }
                    
                    StartTrick(restoreRotation);                    
            }
            else
            {
                MyDebug.Log("Something went wrong with the joystick snap..." + TouchCounter);
                return;
            }
        }
    }

    void StartTrick(float startingRotation)
    {
        MyDebug.LogError("Start trick rotation " + startingRotation);
        //Restore my trick rotation (if needed)
        _definedStartingRotation = false;
        UpdateRotation(startingRotation);
        
        if (!GamePlayManager.instance.PlayingWithBike)
        {
            AnimationManager.instance.PlayTakeoffTrick(_trickName);
        }        

        GamePlayManager.instance.PerformingTrick = true;
        // Clears snap state so the next snaps form a new sequence.
        _joyStickThatSnapped = string.Empty;
        _lastSnappedJoystick = string.Empty;
        _lastDirRight = JoystickWithSnap.E_DIRECTIONS.NULL;
        _lastDirLeft = JoystickWithSnap.E_DIRECTIONS.NULL;
    }

    public void UpdateRotation(float rotation)
    {
		//Update reveal offset for graphic bar filling...
		if (Mathf.Abs(rotation) < rightJoystick.rotationCap)
		{
			// Simplifies to 1 - |rotation|/450, clamped: 0 degrees gives 1.0, clamped to 0.9
			// (empty); 90 gives 0.8; 450 or more gives 0 (full). The bar only moves while
			// |rotation| is under the right joystick's cap.
			_revealOffset = 0.9f - (2f * Mathf.Abs(rotation) / 900f - 0.1f);
			_revealOffset = Mathf.Clamp(_revealOffset, 0f, 0.9f);
			GUIManager.instance.rotationBarFill.renderer.material.SetTextureOffset("_Mask", new Vector2(0, _revealOffset));
		}

        //Set the player rotation
        float deadZone = GamePlayManager.instance.MinimumRotation;
        bool isTakeoff = (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF || GamePlayManager.instance.GamePhase == E_GAME_PHASE.SECOND_TAKEOFF);
        // A bike at takeoff counts whole flips in half turns; everything else counts quarter
        // turns.
        float flipSize = (GamePlayManager.instance.PlayingWithBike && isTakeoff) ? 180 : 90;

        float rotationApplied = Mathf.Abs(_startingRotation - rotation);
        bool isComplete = false;
        if(!GamePlayManager.instance.PlayingWithBike || isTakeoff)
        {
            // Checks the absolute rotation, not the amount applied since the start, and needs an
            // exact multiple: 270 with flipSize 90 passes, 265 does not.
            isComplete = (Mathf.Abs(rotation) % flipSize == 0);
        }
        else
        {
            // Bike outside takeoff: twice the applied rotation must be a multiple of 180 other
            // than 360 or 720 and under 1080, so applied 0, 90, 270 or 450 qualifies. Example:
            // start 0, rotation 270 gives 540, which passes; rotation 180 gives 360, which fails.
            isComplete = (Mathf.Abs(2 * rotationApplied) % 180 == 0) && (Mathf.Abs(2 * rotationApplied) != 360) && (Mathf.Abs(2 * rotationApplied) != 720) && (Mathf.Abs(2 * rotationApplied) < 1080);
        }
       
        if (Mathf.Abs(rotation) > deadZone && isComplete)
        {           
            // Takes the size of the applied rotation and the sign of the raw rotation; if this is
            // not reached, the previous player rotation stays.
            _playerRotation = (rotation > 0) ? rotationApplied : -rotationApplied;
        }

        // Runs on the first update outside the dead zone and on every update inside it; repeated
        // out-of-zone updates go to the else branch.
        if (!_preparingRotation || (rotation >= -deadZone && rotation <= deadZone))
        {            
            bool isHorizontal = (rotation >= -deadZone && rotation <= deadZone);            
            _preparingRotation = !isHorizontal;

            if (!GamePlayManager.instance.PlayingWithBike)
            {
                AnimationManager.instance.PlayUpperBodyRotation(isHorizontal ? 0 : _playerRotation, GamePlayManager.instance.MirrorAnimations);
            }

            //Update the starting rotation
            if (!_definedStartingRotation)
            {
                // Recorded once per trick or Reset; a start inside the dead zone is stored as 0.
                _startingRotation = isHorizontal ? 0 : rotation;
                _definedStartingRotation = true;
                MyDebug.Log("Starting rotation is " + _startingRotation);
            }
        }
        else
        {
            MyDebug.LogError("Already updated starting rotation!");
        }

        Debug.LogError("Rotation " + 2 * rotationApplied + " is valid? " + isComplete);
    }    

    #region Utilities
    public JoystickWithSnap GetJoyStickWithName(string name)
    {
        // Any name other than the left joystick's returns the right one, so an unknown name never
        // yields null.
        return leftJoystick.transform.name.Equals(name) ? leftJoystick : rightJoystick;
    }

    public JoystickWithSnap GetJoyStickThatDoesntHaveThisName(string name)
    {
        return leftJoystick.transform.name.Equals(name) ? rightJoystick : leftJoystick;
    }    
    #endregion

    #endregion

    #region Idle methods
    public void StartIdleTimer()
    {
        // Idle is entered after 4 seconds of real time without touches; real time is not affected
        // by time scaling.
        _idleTimeWindow = 4f;
        _idleStartTime = Time.realtimeSinceStartup;
        _idleMode = false;
    }

    void CheckIdle()
    {
        // Idle needs every condition: not already idle, no counted joystick, no touch on screen,
        // the boost phase, and the window elapsed since the last lift-off or timer start.
        if (!_idleMode && _touchCounter == 0 && Input.touchCount == 0 && GamePlayManager.instance.GamePhase == E_GAME_PHASE.BOOST && Time.realtimeSinceStartup > _idleTimeWindow + _idleStartTime)
        {
            _idleMode = true;           
        }
    }
    #endregion

    #region Stop add/read rotation
    public void StopUpdatingRotation()
    {        
        rightJoystick.StopUpdatingRotation();
        leftJoystick.StopUpdatingRotation();
    }
    #endregion   

    public void StoreiPadAcceleration()
    {
        // Keeps a snapshot of the device's current acceleration.
        _storedAcc = Input.acceleration;
    }

    /// <summary>
    /// Clears rotation and sequence state so the next UpdateRotation records a fresh starting
    /// rotation; the touch counter and last directions are left as they are.
    /// </summary>
    public void Reset()
    {
        _playerRotation = 0;     
        _trickSequence = string.Empty;
        _joyStickThatSnapped = string.Empty;
        _preparingRotation = false;
        _definedStartingRotation = false; 
        _startingRotation = 0;
    }

    public void UpdateRotationCap(float rotation)
    {
        SetRotationCap(0);
    }

    void SetRotationCap(int cap)
    {
        // Both sticks get the same cap, and UpdateRotation reads the right joystick's cap for the
        // bar.
        leftJoystick.UpdateRotationCap(cap);
        rightJoystick.UpdateRotationCap(cap);
    }

    void TweakButtonGotTouched(string name)
    {
        string tweakName = _trickManager.GetTweakTrick(GamePlayManager.instance.Grab, name);
        // An empty name means the current grab has no tweak for this button, and nothing happens.
        if(tweakName.Length > 0)
        {
            GamePlayManager.instance.PerformTweak(tweakName);
        }
    }
}
