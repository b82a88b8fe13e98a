/*
 * Turns one- and two-finger touches on a GUI camera into the game's run actions: starting the
 * drop, pumping for a boost, choosing takeoff tricks, drawing curved rotations, and swiping grabs
 * and tweaks in the air. Update forwards every touch to HandleInputBegin, HandleInputMove or
 * HandleInputEnd, and each of these dispatches on GamePlayManager's current game phase to a
 * per-phase handler. All handlers share per-finger arrays indexed 0 and 1 (begin, current and end
 * positions, swipe directions), a running touch count, and a set of once-per-run flags. Reset
 * rebuilds that state and must run before any touch is handled, because it fetches the trail
 * renderers and the trick lookup object that later handlers use.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameInputManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for the static accessor; the constructor stores each new instance here.
    /// </summary>
    private static GameInputManager _instance = null;

    public static GameInputManager instance
    {
        get
        {
            if (_instance == null)
            {
                // Reached only if no instance has been constructed yet.
                _instance = new GameInputManager();
            }

            return _instance;
        }
    }

    public GameInputManager()
    {
        // The most recently constructed instance becomes the one that the static property returns.
        _instance = this;
    }

    public bool dontAcceptInput;
    public Camera guiCamera;
    public float rayCastDistance;
    public GameObject detectFingerTouch;

    /// <summary>
    /// These four thresholds are in screen pixels, and Reset rescales them to the screen width, so
    /// the inspector values here are overwritten at startup.
    /// </summary>
    public float minXDist = 90f;
    public float minYDist = 90f;
    public float minDistanceForGrab = 140;
    public float minDistanceForRotation = 200;

    /// <summary>
    /// Written by every GetSwipeDirection call: begin minus end, so a negative value means the
    /// finger moved toward larger screen coordinates.
    /// </summary>
    public float xDist;
    public float yDist;

    public float grabTimeWindow;

    public GameObject rotateLeft;
    public GameObject rotateRight;
    public GameObject[] trailObjects;
    public GameObject[] fingerCursors;
    /// <summary>
    /// Number of fingers currently down that passed the id check, kept within 0..2. Drop, landing,
    /// takeoff and tweak decisions compare it with 0 or 2.
    /// </summary>
    public int _touchCounter;

    private TrailRenderer[] _trailRenderers;
    private float _trailSize = 0f;
    /// <summary>
    /// Per-finger arrays indexed by finger id. Reset reallocates them.
    /// </summary>
    private Vector2[] _fingerBeginPos = new Vector2[2];
    private Vector2[] _fingerCurrentPos = new Vector2[2];
    private Vector2[] _fingerEndPos = new Vector2[2];
    private E_SWIPE_DIRECTION[] _fingerDirections = new E_SWIPE_DIRECTION[2];
    private float[] _beganTouchTimes = new float[2];
    private TrickManagerV2 _trickManager;
    private bool _alreadyDropped;
    private bool _alreadyGrabbed;
    private bool _alreadyTweaked;
    private bool _alreadyUpdatedRotation;
    private bool _idleMode;
    private float _idleTimeWindow;
    private float _idleStartTime;
    private bool _shouldStartCheckingIdleMode;
    /// <summary>
    /// Direction chosen for the current rotation, either by a rotate button or by the first curve
    /// that HandleRotationInput reads.
    /// </summary>
    private TrickManagerV2.E_ROTATION_DIRECTION _rotationDirection = TrickManagerV2.E_ROTATION_DIRECTION.NONE;
    /// <summary>
    /// Latches the first curve direction; later curves in the opposite direction are ignored until
    /// Reset.
    /// </summary>
    private TrickManagerV2.E_ROTATION_DIRECTION _previousRotationDirection = TrickManagerV2.E_ROTATION_DIRECTION.NONE;
    private bool _preparingRotation;
    private bool _updatingRotation;
    private bool _definedStartingRotation;
    private float _rotationUpdateBegin;
    private float _playerRotation;

    public float PlayerRotation
    {
        // Signed degrees of committed rotation, clamped to three full turns either way for
        // callers.
        get { return Mathf.Clamp(_playerRotation, -1080f, 1080f); }
    }

    /// <summary>
    /// Upper bound on the absolute rotation that UpdateRotation can commit. It is set by
    /// PerformTrick, by the pre-quarter handler and by SetRotationCap.
    /// </summary>
    private float _rotationCap;
    
    /// <summary>
    /// Vertical texture offset of the rotation bar mask. 0.9 shows an empty bar, and lower values
    /// reveal more.
    /// </summary>
    private float _revealOffset;
    private float _rotationUpdateSpeed;
    private float _rotationIncrement;
    /// <summary>
    /// Running target rotation that curve gestures add to in ±180 steps before UpdateRotation
    /// clamps it.
    /// </summary>
    private float _currentRot = 0f;
    private string _grabName = string.Empty;
    private bool _canPerformTweak;
    private string _trickName;
    /// <summary>
    /// One-shot flags that let the first full gesture of a phase pass without effect. Each becomes
    /// true only once the last finger has lifted.
    /// </summary>
    private bool _ignoredFirstInputEndOnPreQuarter;
    private bool _ignoredFirstInputEndOnSecondTakeoff;
    /// <summary>
    /// True only while a finger that began during GAP or QUARTER is down. Swipes count as air
    /// tricks only when these are set.
    /// </summary>
    private bool _inputBeganOnGap;
    private bool _inputBeganOnQuarter;
    private bool _allowRotation;
    private float _beganLandingTime;
    private int _pointCounter;
    /// <summary>
    /// First qualifying sample of a curve gesture; HandleRotationInput compares the start, this
    /// point and the next sample.
    /// </summary>
    private Vector2 _midPointOfCurve;
    private string _debug;

    /// <summary>
    /// Swipe classes produced by GetSwipeDirection. HOLD means the movement stayed under both
    /// thresholds, and NONE marks a cleared slot.
    /// </summary>
    private enum E_SWIPE_DIRECTION : byte
    {
        N = 0,
        NE = 1,
        E = 2,
        SE = 3,
        S = 4,
        SW = 5,
        W = 6,
        NW = 7,
        NONE = 8,
        HOLD = 9
    }

    void Start()
    {
        // Input stays off until another component calls AcceptInput(true).
        dontAcceptInput = true;
        Reset();
    }

    public int TouchCounter
    {
        get { return _touchCounter; }
    }

    void Update()
    {
        // While input is off, touch ends are never seen, which is why AcceptInput(false) also
        // zeroes the touch counter.
        if (dontAcceptInput) return;

        HandleTouchInput();

        // The idle check runs only in DROP, and only after StartIdleTimer has armed it.
        if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.DROP && _shouldStartCheckingIdleMode)
        {
            CheckIdle();
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_TAKEOFF)
        {
            UpdateOnPreTakeOff();
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF)
        {
            UpdateOnTakeoff();
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.SECOND_TAKEOFF)
        {
            UpdateOnTakeoff();
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP)
        {
            UpdateOnGap();
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER)
        {
            UpdateOnPreQuarter();
        }
    }

    void OnGUI()
    {
    }

    void HandleMouseInput()
    {
        // Uses button 0 while it is held or released this frame, otherwise button 1 under the same
        // test, otherwise 0. The chosen button then stands in for the finger id.
        int triggerButton = Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)
                                ? 0
                                : Input.GetMouseButton(1) || Input.GetMouseButtonUp(1) ? 1 : 0;

        if (Input.GetMouseButtonDown(triggerButton))
        {
            Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // Each event is handled only if the ray hits a collider within rayCastDistance; events
            // that hit nothing are dropped.
            if (Physics.Raycast(ray, out hit, rayCastDistance))
            {
                HandleInputBegin(triggerButton, Input.mousePosition, hit);
            }
        }
        else if (Input.GetMouseButton(triggerButton))
        {
            Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, rayCastDistance))
            {
                HandleInputMove(triggerButton, Input.mousePosition, hit);
            }
        }
        else if (Input.GetMouseButtonUp(triggerButton))
        {
            Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, rayCastDistance))
            {
                HandleInputEnd(triggerButton, Input.mousePosition, hit);
            }
        }
    }

    void HandleTouchInput()
    {
        // Each touch in this frame is raycast from the GUI camera, and its fingerId is used as the
        // slot index.
        foreach (Touch touch in Input.touches)
        {
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    {
                        Ray ray = guiCamera.ScreenPointToRay(touch.position);
                        RaycastHit hit;

                        if (Physics.Raycast(ray, out hit, rayCastDistance))
                        {
                            HandleInputBegin(touch.fingerId, touch.position, hit);
                        }

                        break;
                    }
                case TouchPhase.Moved:
                    {
                        Ray ray = guiCamera.ScreenPointToRay(touch.position);
                        RaycastHit hit;

                        if (Physics.Raycast(ray, out hit, rayCastDistance))
                        {
                            HandleInputMove(touch.fingerId, touch.position, hit);
                        }

                        break;
                    }
                case TouchPhase.Ended:
                // A cancelled touch is treated exactly like a lifted one, so the counter still
                // goes down.
                case TouchPhase.Canceled:
                    {
                        Ray ray = guiCamera.ScreenPointToRay(touch.position);
                        RaycastHit hit;

                        if (Physics.Raycast(ray, out hit, rayCastDistance))
                        {
                            HandleInputEnd(touch.fingerId, touch.position, hit);
                        }

                        break;
                    }
            }
        }
    }

    void HandleInputBegin(int id, Vector2 pos, RaycastHit hit)
    {
        // Only finger ids 0 and 1 have slots in the per-finger arrays; a third finger is ignored
        // completely.
        if (id < 0 || id > 1)
            return;

        // The count rises before the target check, so a finger that lands off the touch surface
        // still counts toward two-finger checks such as the drop.
        _touchCounter++;
        _touchCounter = Mathf.Clamp(_touchCounter, 0, 2);

        //0 = left
        //1 = right

        if (hit.transform == null || !hit.transform.name.Equals(detectFingerTouch.transform.name))
        {
            return;
        }

        // A no-op after the range check above.
        id = Mathf.Clamp(id, 0, 1);

        Vector3 trailPos = trailObjects[id].transform.position;
        Vector3 convertedPos = guiCamera.ScreenToWorldPoint(pos);

        // Only x and y come from the touch, and the trail object's own z is kept, so the cursor
        // stays on its layer.
        trailPos.x = convertedPos.x;
        trailPos.y = convertedPos.y;
        fingerCursors[id].transform.position = trailPos;
        // The cursor is shown for any phase, including phases with no handler below.
        fingerCursors[id].active = true;

        if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.DROP)
        {
            HandleInputBeginOnDrop();
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_TAKEOFF)
        {
            Debug.Log("Touch Began on pre takeoff");
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF)
        {
            HandleInputBeginOnTakeoff(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.SECOND_TAKEOFF)
        {
            HandleInputBeginOnTakeoff(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP)
        {
            HandleInputBeginOnGap(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER)
        {
            HandleInputBeginOnPreQuarter(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER)
        {
            HandleInputBeginOnQuarter(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.LANDING)
        {
            HandleInputBeginOnLanding();
        }
    }

    void HandleInputMove(int id, Vector2 pos, RaycastHit hit)
    {
        if (id < 0 || id > 1)
            return;

        // Moves may also land on the rotate buttons, so a drag that starts on the surface keeps
        // updating when it slides over them.
        if (hit.transform == null ||
            !(hit.transform.name.Equals(detectFingerTouch.transform.name) ||
              TouchedRotateLeftButton(hit) || TouchedRotateRightButton(hit)))
        {
            return;
        }

        id = Mathf.Clamp(id, 0, 1);

        Vector3 trailPos = trailObjects[id].transform.position;
        Vector3 convertedPos = guiCamera.ScreenToWorldPoint(pos);

        trailPos.x = convertedPos.x;
        trailPos.y = convertedPos.y;
        fingerCursors[id].transform.position = trailPos;

        // The trail follows the finger and the current position is recorded only in these phases.
        // Outside them, _fingerCurrentPos keeps its last value.
        if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF
            || GamePlayManager.instance.GamePhase == E_GAME_PHASE.SECOND_TAKEOFF
            || GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER
            || GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP
            || GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER
            )
        {
            trailObjects[id].transform.position = trailPos;
            _fingerCurrentPos[id] = pos;
        }

        // Drawn rotations are read only after a takeoff trick has been chosen, which sets
        // _allowRotation.
        if (_allowRotation)
        {
            if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF
                || GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER
                || GamePlayManager.instance.GamePhase == E_GAME_PHASE.SECOND_TAKEOFF)
            {
                HandleRotationInput(id);
            }
        }

        // Air-trick swipes need the finger to have started in the same phase, so a finger carried
        // over from takeoff cannot grab.
        if ((GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP && _inputBeganOnGap)
            || (GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER && _inputBeganOnQuarter))
        {
            HandleInputForAirTricks(id);
        }
    }

    void HandleRotationInput(int id)
    {
        // Besides covering enough distance, the finger must have moved more than 20 pixels
        // horizontally; mostly vertical strokes never count as curves.
        float xToExceed = 20f;

        if (Vector3.Distance(_fingerCurrentPos[id], _fingerBeginPos[id]) > minDistanceForRotation &&
            Mathf.Abs(_fingerCurrentPos[id].x - _fingerBeginPos[id].x) > xToExceed)
        {
            // Two qualifying samples make one half-turn. The first is stored as the curve's
            // midpoint, and the second decides the direction and applies ±180.
            _pointCounter++;

            if (_pointCounter < 2)
            {
                _midPointOfCurve = _fingerCurrentPos[id];
            }
            else
            {
                TrickManagerV2.E_ROTATION_DIRECTION rotationDir = DetermineRotationDirection(_fingerBeginPos[id],
                                                                                             _midPointOfCurve,
                                                                                             _fingerCurrentPos[id]);

                // The first decided curve fixes the direction and the step sign. Example: a CW
                // curve sets the increment to 180 and _currentRot goes from 0 to 180, and a second
                // CW curve takes it to 360.
                if (_previousRotationDirection == TrickManagerV2.E_ROTATION_DIRECTION.NONE)
                {
                    _rotationDirection = rotationDir;
                    _previousRotationDirection = _rotationDirection;
                    _rotationIncrement = _rotationDirection == TrickManagerV2.E_ROTATION_DIRECTION.CW ? 180f : -180f;

                    _currentRot += _rotationIncrement;
                    UpdateRotation(_currentRot);
                }
                else
                {
                    // A curve in the opposite direction still resets the sample count and the
                    // start point below, but adds no rotation.
                    if (_previousRotationDirection == rotationDir)
                    {
                        _currentRot += _rotationIncrement;
                        UpdateRotation(_currentRot);
                    }
                }

                _pointCounter = 0;
                // The next curve is measured from here, so continuous circling keeps adding
                // half-turns.
                _fingerBeginPos[id] = _fingerCurrentPos[id];
            }
        }
    }

    /// <summary>
    /// Classifies a stroke as CW or CCW from where the end lies relative to the start and where the
    /// midpoint lies relative to the start. Example: begin (100,100), mid (150,200), end (200,100)
    /// matches the first test (end to the right, mid above) and gives CW. If no test matches, for
    /// example when all points share an x and a y, the result stays CW.
    /// </summary>
    private TrickManagerV2.E_ROTATION_DIRECTION DetermineRotationDirection(Vector2 beginPos, Vector2 midPos, Vector2 endPos)
    {
        TrickManagerV2.E_ROTATION_DIRECTION rotationDir = TrickManagerV2.E_ROTATION_DIRECTION.CW;

        if (beginPos.x < endPos.x && beginPos.y < midPos.y)
        {
            rotationDir = TrickManagerV2.E_ROTATION_DIRECTION.CW;
        }
        else if (beginPos.x > endPos.x && beginPos.y < midPos.y)
        {
            rotationDir = TrickManagerV2.E_ROTATION_DIRECTION.CCW;
        }
        else if (beginPos.y > endPos.y && beginPos.x < midPos.x)
        {
            return TrickManagerV2.E_ROTATION_DIRECTION.CW;
        }
        else if (beginPos.y < endPos.y && beginPos.x < midPos.x)
        {
            rotationDir = TrickManagerV2.E_ROTATION_DIRECTION.CCW;
        }
        else if (beginPos.x < endPos.x && beginPos.y > midPos.y)
        {
            rotationDir = TrickManagerV2.E_ROTATION_DIRECTION.CCW;
        }
        else if (beginPos.x > endPos.x && beginPos.y > midPos.y)
        {
            rotationDir = TrickManagerV2.E_ROTATION_DIRECTION.CW;
        }
        else if (beginPos.y < endPos.y && beginPos.x > midPos.x)
        {
            rotationDir = TrickManagerV2.E_ROTATION_DIRECTION.CW;
        }
        else if (beginPos.y > endPos.y && beginPos.x > midPos.x)
        {
            rotationDir = TrickManagerV2.E_ROTATION_DIRECTION.CCW;
        }

        Debug.LogError("Returning rotation direction: " + rotationDir);
        return rotationDir;
    }

    void HandleInputForAirTricks(int id)
    {
        // Distance is measured from where the finger went down in this air phase, in screen
        // pixels.
        float distFromStart = Vector3.Distance(_fingerCurrentPos[id], _fingerBeginPos[id]);
        _debug = "" + distFromStart + " " + _grabName;

        // Nothing happens until the swipe passes the width-scaled grab distance. Example: on a
        // 1536-wide screen this needs more than 280 pixels.
        if (distFromStart > minDistanceForGrab)
        {
            if (!_alreadyGrabbed)
            {
                _fingerDirections[id] = GetSwipeDirection(_fingerBeginPos[id], _fingerCurrentPos[id]);

                // With two fingers down, a finger still classed HOLD blocks the grab. For BMX the
                // key needs both directions, so the code waits until both fingers have swiped.
                if (_touchCounter >= 2 &&
                    (_fingerDirections[0] == E_SWIPE_DIRECTION.HOLD || _fingerDirections[1] == E_SWIPE_DIRECTION.HOLD))
                {
                    return;
                }

                // BMX keys combine both fingers, as in "N S". Skate keys use only this finger's
                // direction, formatted as its enum name.
                string grabName = GamePlayManager.instance.PlayingWithBike
                                      ? _trickManager.GetBmxGrabTrickName(_fingerDirections[0] + " " + _fingerDirections[1])
                                      : _trickManager.GetSkateGrabTrickName(_fingerDirections[id] + string.Empty);

                // An empty name means no trick matched, so the swipe leaves _alreadyGrabbed false
                // and a later, longer move can still grab.
                if (grabName.Length > 0)
                {
                    _grabName = grabName;
                    _alreadyGrabbed = true;
                    DisplayTricksManager.instance.DisplayTrick(_grabName, _rotationDirection, _playerRotation);
                    GamePlayManager.instance.PerformGrab(_grabName);

                    // Both directions are cleared, so a tweak or a later lookup does not reuse
                    // this swipe.
                    _fingerDirections[0] = E_SWIPE_DIRECTION.NONE;
                    _fingerDirections[1] = E_SWIPE_DIRECTION.NONE;
                }
                else
                {
                    MyDebug.LogError("Grab with direction " + _fingerDirections[0] + " " + _fingerDirections[1] +
                                     " not found!");
                }
            }
            else if (!_alreadyTweaked && _canPerformTweak)
            {
                E_SWIPE_DIRECTION tweakDirection = GetSwipeDirection(_fingerBeginPos[id], _fingerCurrentPos[id]);

                // The tweak key is the current grab name with the swipe's enum name appended, with
                // no separator.
                string grabTweakName = GamePlayManager.instance.PlayingWithBike
                                           ? _trickManager.GetBmxTweakTrickName(_grabName + tweakDirection)
                                           : _trickManager.GetSkateTweakTrickName(_grabName + tweakDirection);

                if (grabTweakName.Length > 0)
                {
                    // This tweak is rejected while any rotation is committed, and _alreadyTweaked
                    // stays false.
                    if (grabTweakName.Contains("Mute_Body_Varial") && instance.PlayerRotation != 0) return;
                    _grabName = grabTweakName;
                    _alreadyTweaked = true;
                    DisplayTricksManager.instance.DisplayTrick(_grabName, _rotationDirection, _playerRotation);
                    GamePlayManager.instance.PerformTweak(_grabName);

                    _fingerDirections[0] = E_SWIPE_DIRECTION.NONE;
                    _fingerDirections[1] = E_SWIPE_DIRECTION.NONE;
                }
            }
        }
    }

    void HandleInputEnd(int id, Vector2 pos, RaycastHit hit)
    {
        if (id < 0 || id > 1) return;

        // Lowered before the target check, mirroring HandleInputBegin, so the count stays balanced
        // even for lifts off the surface.
        _touchCounter--;
        _touchCounter = Mathf.Clamp(_touchCounter, 0, 2);

        // Hidden before the target check, so lifting anywhere removes the cursor.
        fingerCursors[id].active = false;

        if (hit.transform == null || !hit.transform.name.Equals(detectFingerTouch.transform.name))
        {
            return;
        }

        id = Mathf.Clamp(id, 0, 1);

        if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.CINEMATIC)
        {
            HandleInputEndOnCinematic();
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.DROP)
        {
            HandleInputEndOnDrop(hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_TAKEOFF)
        {
            HandleInputEndOnPreTakeoff();
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF)
        {
            HandleInputEndOnTakeOff(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.SECOND_TAKEOFF)
        {
            HandleInputEndOnSecondTakeOff(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP)
        {
            HandleInputEndOnGap(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER)
        {
            HandleInputEndOnPreQuarter(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER)
        {
            HandleInputEndOnQuarter(id, pos, hit);
        }
        else if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.END)
        {
            HandleInputEndOnEndRun(id, pos, hit);
        }

        // Once no finger is down, both slots are cleared so the next gesture starts fresh.
        if (_touchCounter <= 0)
        {
            for (int i = 0; i < _fingerDirections.Length; i++)
            {
                _fingerDirections[i] = E_SWIPE_DIRECTION.NONE;
            }
        }
    }

    void HandleInputEndOnSecondTakeOff(int id, Vector2 pos, RaycastHit hit)
    {
        // The whole first gesture of the second takeoff passes without effect. With two fingers,
        // the first lift leaves the flag false (counter 1), and the second lift sets it (counter
        // 0) but still returns.
        if (!_ignoredFirstInputEndOnSecondTakeoff)
        {
            _ignoredFirstInputEndOnSecondTakeoff = (_touchCounter == 0);
            return;
        }
        HandleInputEndOnTakeOff(id, pos, hit);
    }

    void HandleInputEndOnTakeOff(int id, Vector2 pos, RaycastHit hit)
    {
        // Each finger's direction is recorded as it lifts, but the trick is looked up only when
        // the last finger leaves.
        _fingerEndPos[id] = pos;

        E_SWIPE_DIRECTION fingerDir = GetSwipeDirection(_fingerBeginPos[id], _fingerEndPos[id]);
        _fingerDirections[id] = fingerDir;

        // A takeoff trick is chosen only once per takeoff: after this, _allowRotation is true and
        // later lifts skip the lookup.
        if (_touchCounter == 0 && !_allowRotation && !GamePlayManager.instance.PerformingTrick)
        {
            string trickName = GamePlayManager.instance.PlayingWithBike
                                  ? _trickManager.GetGapBmxTakeOffTrickName(_fingerDirections[0] + " " +
                                                                                _fingerDirections[1])
                                  : _trickManager.GetGapSkateTakeOffTrickName(_fingerDirections[0] + " " +
                                                                                  _fingerDirections[1]);
            // An empty name means no trick matched the two directions. No animation starts, but
            // the directions are still cleared and rotation is still enabled.
            if (trickName.Length > 0)
            {
                AnimationManager.instance.StopAllAnimations(0f);
                PerformTrick(trickName);
            }

            _fingerDirections[0] = E_SWIPE_DIRECTION.NONE;
            _fingerDirections[1] = E_SWIPE_DIRECTION.NONE;

            // This overrides the value PerformTrick sets from the rotation cap, so drawn rotation
            // is allowed even for a trick whose cap is 0. UpdateRotation still clamps to that cap.
            _allowRotation = true;
        }
    }

    /// <summary>
    /// Starts a takeoff trick by name. It swaps the speed bar for the rotation bar, starts the
    /// animation and records whether it started, then takes the rotation cap for the current phase
    /// and direction from the trick manager.
    /// </summary>
    public void PerformTrick(string trickName)
    {
        _trickName = trickName;

        GamePlayManager.instance.guiManager.ShowSpeedbar(false);
        GamePlayManager.instance.guiManager.ShowRotationBar(true);
        // Only these challenge indices show a rotate icon, on the left when animations are
        // mirrored.
        if (Global.CHALLENGE_IDX == 2 || Global.CHALLENGE_IDX == 3 || Global.CHALLENGE_IDX == 16)
        {
            instance.ShowRotationIcon(true, GamePlayManager.instance.MirrorAnimations);
        }
        GamePlayManager.instance.PerformingTrick = AnimationManager.instance.PlayTakeoffTrick(_trickName);
        _rotationCap = _trickManager.GetTrickCapRotation(GamePlayManager.instance.GamePhase, trickName, false,
                                                             _rotationDirection);
        _allowRotation = _rotationCap > 0f;
    }

    private void HandleInputEndOnPreQuarter(int id, Vector2 pos, RaycastHit hit)
    {
        // On HARDCORE the first full gesture in PRE_QUARTER is ignored, in the same way as the
        // second takeoff.
        if (!_ignoredFirstInputEndOnPreQuarter && Global.GAME_DIFFICULTY == Global.E_GAME_DIFFICULTY.HARDCORE)
        {
            _ignoredFirstInputEndOnPreQuarter = (_touchCounter == 0);
            return;
        }

        // Guarantees a cap of at least 180 before the ±180 base rotation below. Otherwise
        // UpdateRotation would clamp that half-turn to 0.
        if (_rotationCap <= 0f)
        {
            _rotationCap = 180f;
        }

        _fingerEndPos[id] = pos;

        E_SWIPE_DIRECTION fingerDir = GetSwipeDirection(_fingerBeginPos[id], _fingerEndPos[id]);
        _fingerDirections[id] = fingerDir;

        if (_touchCounter == 0 && !_allowRotation && !GamePlayManager.instance.PerformingTrick)
        {
            string trickName = GamePlayManager.instance.PlayingWithBike
                                  ? _trickManager.GetQuarterBmxTakeOffTrickName(_fingerDirections[0] + " " +
                                                                                    _fingerDirections[1])
                                  : _trickManager.GetQuarterSkateTakeOffTrickName(_fingerDirections[0] + " " +
                                                                                      _fingerDirections[1]);
            _trickName = trickName;

            // PerformingTrick is checked again here, though the enclosing condition already
            // required it to be false.
            if (trickName.Length > 0 && !GamePlayManager.instance.PerformingTrick)
            {
                GamePlayManager.instance.PerformingTrick = AnimationManager.instance.PlayTakeoffTrick(_trickName);

                // Except for varial and shove-it tricks, a quarter takeoff begins with a half-turn
                // already committed: -180 for the named trick or when mirrored, +180 otherwise.
                if (!TrickManagerV2.IsVarial(trickName) &&
                    !TrickManagerV2.IsShuveIt(trickName))
                {
                    _currentRot = trickName.Equals("Flair_edited") || GamePlayManager.instance.MirrorAnimations
                                      ? -180f
                                      : 180f;
                    UpdateRotation(_currentRot);
                }

                // The cap is replaced only after the base half-turn has been applied under the
                // temporary cap.
                _rotationCap = _trickManager.GetTrickCapRotation(GamePlayManager.instance.GamePhase, trickName, false,
                                                                     _rotationDirection);
            }

            _fingerDirections[0] = E_SWIPE_DIRECTION.NONE;
            _fingerDirections[1] = E_SWIPE_DIRECTION.NONE;

            _allowRotation = true;
        }
    }

    void HandleInputEndOnCinematic()
    {
        _idleMode = false;
        // Any lift on the touch surface during the cinematic skips to DROP with the idle camera.
        GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(E_CAMERA_PHASE.IDLE);
        GamePlayManager.instance.GoToGamePhase(E_GAME_PHASE.DROP);
    }

    public void HandleInputBeginOnLanding()
    {
        // Only the moment the second finger lands is timed; a single finger does nothing here.
        bool bothHold = _touchCounter == 2;
        if (bothHold)
        {
            _beganLandingTime = Time.time;
        }
    }

    private void HandleInputBeginOnDrop()
    {
        bool bothHold = (_touchCounter == 2);

        // Dropping needs two fingers on the surface, happens once per Reset, and only when the
        // challenge allows it. Idle checking stops so the orbital camera cannot start mid-run.
        if (bothHold && !_alreadyDropped && ChallengeManager.instance.allowDrop)
        {
            Debug.Log("Performing drop.");

            _shouldStartCheckingIdleMode = false;

            GamePlayManager.instance.PerformDrop();
            _alreadyDropped = true;
        }
    }

    void HandleInputBeginOnGap(int id, Vector2 pos, RaycastHit hit)
    {
        // Marks that this finger began in GAP, which enables air-trick swipes on move and the end
        // handling on lift.
        _inputBeganOnGap = true;

        Vector3 trailPos = trailObjects[id].transform.position;
        Vector3 convertedPos = guiCamera.ScreenToWorldPoint(pos);

        trailPos.x = convertedPos.x;
        trailPos.y = convertedPos.y;
        trailObjects[id].transform.position = trailPos;

        // The trail is re-enabled with the length captured in Reset.
        _trailRenderers[id].enabled = true;
        _trailRenderers[id].time = _trailSize;

        _fingerBeginPos[id] = pos;
        _beganTouchTimes[id] = Time.realtimeSinceStartup;
        // A fresh finger counts as HOLD until it swipes far enough, which the BMX two-finger grab
        // test relies on.
        _fingerDirections[id] = E_SWIPE_DIRECTION.HOLD;
        fingerCursors[id].transform.position = trailPos;

        // The time is recorded when the second finger lands here, as in HandleInputBeginOnLanding.
        bool bothHold = _touchCounter == 2;
        if (bothHold)
        {
            _beganLandingTime = Time.time;
        }
    }

    void HandleInputBeginOnQuarter(int id, Vector2 pos, RaycastHit hit)
    {
        // Same setup as the gap version, except that the direction is not set to HOLD. Quarter
        // fingers keep whatever direction the slot already had.
        _inputBeganOnQuarter = true;

        Vector3 trailPos = trailObjects[id].transform.position;
        Vector3 convertedPos = guiCamera.ScreenToWorldPoint(pos);

        trailPos.x = convertedPos.x;
        trailPos.y = convertedPos.y;
        trailObjects[id].transform.position = trailPos;

        _trailRenderers[id].enabled = true;
        _trailRenderers[id].time = _trailSize;

        _fingerBeginPos[id] = pos;
        _beganTouchTimes[id] = Time.realtimeSinceStartup;
        fingerCursors[id].transform.position = trailPos;
    }

    void HandleInputEndOnDrop(RaycastHit hit)
    {
        // A lift while idle restores the idle camera (unless the run camera is active) and
        // restarts the 4-second idle countdown.
        if (_idleMode)
        {
            _idleMode = false;
            _idleStartTime = Time.time;
            if (GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().CurrentCameraPhase !=
                E_CAMERA_PHASE.RUN)
            {
                GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(E_CAMERA_PHASE.IDLE);
            }
        }
    }

    void HandleInputEndOnPreTakeoff()
    {
        // The boost is pumped once, when the last finger lifts, and only if it has not already
        // been applied. The rotation speed is read from the speed bar before pumping.
        if (GamePlayManager.instance.AlreadyAppliedBoost) return;
        if (_touchCounter == 0)
        {
            _rotationUpdateSpeed = GamePlayManager.instance.guiManager.speedBar.GetRotationSpeedBonusWithSkate();
            GamePlayManager.instance.PumpingBoost();
        }
    }

    void HandleInputBeginOnTakeoff(int id, Vector2 pos, RaycastHit hit)
    {
        // The rotate buttons begin a button-driven rotation: they set the direction and a ±90 step
        // and hide the opposite button. Any other touch starts trail tracking like a normal swipe.
        if (TouchedRotateLeftButton(hit))
        {
            _rotationDirection = TrickManagerV2.E_ROTATION_DIRECTION.CCW;
            _rotationUpdateBegin = Time.realtimeSinceStartup;
            _rotationIncrement = -90f;
            rotateRight.active = false;
            _updatingRotation = true;
        }
        else if (TouchedRotateRightButton(hit))
        {
            _rotationDirection = TrickManagerV2.E_ROTATION_DIRECTION.CW;
            _rotationUpdateBegin = Time.realtimeSinceStartup;
            _rotationIncrement = 90f;
            rotateLeft.active = false;
            _updatingRotation = true;
        }
        else
        {
            Vector3 trailPos = trailObjects[id].transform.position;
            Vector3 convertedPos = guiCamera.ScreenToWorldPoint(pos);

            trailPos.x = convertedPos.x;
            trailPos.y = convertedPos.y;
            trailObjects[id].transform.position = trailPos;

            _trailRenderers[id].enabled = true;
            _trailRenderers[id].time = _trailSize;

            // The start point for both swipe classification on lift and curve detection on move.
            _fingerBeginPos[id] = pos;
            _beganTouchTimes[id] = Time.realtimeSinceStartup;
            fingerCursors[id].transform.position = trailPos;
        }
    }

    void HandleInputBeginOnPreQuarter(int id, Vector2 pos, RaycastHit hit)
    {
        // Same button and trail handling as during takeoff.
        if (TouchedRotateLeftButton(hit))
        {
            _rotationDirection = TrickManagerV2.E_ROTATION_DIRECTION.CCW;
            _rotationUpdateBegin = Time.realtimeSinceStartup;
            _rotationIncrement = -90f;
            rotateRight.active = false;
            _updatingRotation = true;
        }
        else if (TouchedRotateRightButton(hit))
        {
            _rotationDirection = TrickManagerV2.E_ROTATION_DIRECTION.CW;
            _rotationUpdateBegin = Time.realtimeSinceStartup;
            _rotationIncrement = 90f;
            rotateLeft.active = false;
            _updatingRotation = true;
        }
        else
        {
            Vector3 trailPos = trailObjects[id].transform.position;
            Vector3 convertedPos = guiCamera.ScreenToWorldPoint(pos);

            trailPos.x = convertedPos.x;
            trailPos.y = convertedPos.y;
            trailObjects[id].transform.position = trailPos;

            _trailRenderers[id].enabled = true;
            _trailRenderers[id].time = _trailSize;

            _fingerBeginPos[id] = pos;
            _beganTouchTimes[id] = Time.realtimeSinceStartup;
            fingerCursors[id].transform.position = trailPos;
        }
    }

    private void UpdateOnTakeoff()
    {
    }

    private void UpdateOnPreQuarter()
    {
    }

    private void UpdateOnPreTakeOff()
    {
    }

    void HandleInputEndOnGap(int id, Vector2 pos, RaycastHit hit)
    {
        //do nothing if you're not holding input.
        if (!_inputBeganOnGap) return;
        _inputBeganOnGap = false;

        // A tweak is possible only after a grab that has not been tweaked. EndGrab ends the grab a
        // quarter second later unless exactly one finger is down then.
        _canPerformTweak = _alreadyGrabbed && !_alreadyTweaked;
        // The delay is scaled by Time.timeScale.
        Invoke("EndGrab", 0.25f * Time.timeScale);
    }

    void HandleInputEndOnQuarter(int id, Vector2 pos, RaycastHit hit)
    {
        //do nothing if you're not holding input.
        if (!_inputBeganOnQuarter) return;
        _inputBeganOnQuarter = false;

        _canPerformTweak = _alreadyGrabbed && !_alreadyTweaked;
        Invoke("EndGrab", 0.25f * Time.timeScale);
    }

    void HandleInputEndOnEndRun(int id, Vector2 pos, RaycastHit hit)
    {
    }

    void EndGrab()
    {
        // Runs only with no fingers or two fingers down, so one finger still held keeps the grab
        // alive. Clearing the grab name means a later tweak key starts from an empty name.
        if (_touchCounter <= 0 || _touchCounter >= 2)
        {
            _grabName = string.Empty;
            _canPerformTweak = false;
            GamePlayManager.instance.InitiateAirIdleSequence();
        }
    }

    void UpdateOnGap()
    {
    }

    /// <summary>
    /// Classifies a drag against the width-scaled thresholds. Example with 90-pixel thresholds:
    /// begin (100,100), end (110,300) gives xDist -10 and yDist -200 and returns N, and end
    /// (300,300) returns NE. A drag under both thresholds returns HOLD.
    /// </summary>
    E_SWIPE_DIRECTION GetSwipeDirection(Vector2 beginPos, Vector2 endPos)
    {
        xDist = (beginPos.x) - (endPos.x);
        yDist = (beginPos.y) - (endPos.y);

        float absX = Mathf.Abs(xDist);
        float absY = Mathf.Abs(yDist);
        E_SWIPE_DIRECTION resultDir = E_SWIPE_DIRECTION.HOLD;

        // The eight flags are mutually exclusive. A drag passing both thresholds is diagonal, and
        // one passing only one threshold is straight.
        bool isN = absY >= minYDist && absX < minXDist && yDist < 0;
        bool isNW = absY >= minYDist && absX >= minXDist && yDist < 0 && xDist < 0;
        bool isW = absX >= minXDist && absY < minYDist && xDist < 0;
        bool isSW = absY >= minYDist && absX >= minXDist && yDist > 0 && xDist < 0;
        bool isS = absY >= minYDist && absX < minXDist && yDist > 0;
        bool isSE = absY >= minYDist && absX >= minXDist && yDist > 0 && xDist > 0;
        bool isE = absX >= minXDist && absY < minYDist && xDist > 0;
        bool isNE = absY >= minYDist && absX >= minXDist && yDist < 0 && xDist > 0;

        // Diagonals are tested before straight directions. Each flag maps to the result written in
        // its branch, not to the direction in the flag's name.
        if (isNW)
        {
            resultDir = E_SWIPE_DIRECTION.NE;
        }
        else if (isNE)
        {
            resultDir = E_SWIPE_DIRECTION.NW;
        }
        else if (isSW)
        {
            resultDir = E_SWIPE_DIRECTION.SE;
        }
        else if (isSE)
        {
            resultDir = E_SWIPE_DIRECTION.SW;
        }
        else if (isN)
        {
            resultDir = E_SWIPE_DIRECTION.N;
        }
        else if (isS)
        {
            resultDir = E_SWIPE_DIRECTION.S;
        }
        else if (isE)
        {
            resultDir = E_SWIPE_DIRECTION.E;
        }
        else if (isW)
        {
            resultDir = E_SWIPE_DIRECTION.W;
        }

        return resultDir;
    }

    private bool TouchedRotateLeftButton(RaycastHit hit)
    {
        // Matches by object name, so any collider whose name equals the button's counts as a
        // press.
        return hit.transform.name.Equals(rotateLeft.transform.name);
    }

    private bool TouchedRotateRightButton(RaycastHit hit)
    {
        return hit.transform.name.Equals(rotateRight.transform.name);
    }

    public void Reset()
    {
        // Thresholds are tuned for a 768-pixel-wide screen. Example: a 1536-wide screen gives
        // factor 2, so grab needs 280, swipes need 180, and rotation curves need 400 pixels.
        float widthFactor = Screen.width / 768f;

        minDistanceForGrab = 140 * widthFactor;
        minXDist = 90f * widthFactor;
        minYDist = 90f * widthFactor;

        minDistanceForRotation = 200 * widthFactor;

        _revealOffset = 0.9f;
        _trickName = string.Empty;
        _grabName = string.Empty;
        _canPerformTweak = false;
        _inputBeganOnGap = false;
        _inputBeganOnQuarter = false;
        _alreadyDropped = false;
        _alreadyGrabbed = false;
        _alreadyTweaked = false;
        _alreadyUpdatedRotation = false;
        _ignoredFirstInputEndOnPreQuarter = false;
        _ignoredFirstInputEndOnSecondTakeoff = false;
        _rotationDirection = TrickManagerV2.E_ROTATION_DIRECTION.NONE;
        _preparingRotation = false;
        _playerRotation = 0f;
        _currentRot = 0f;
        rotateLeft.active = false;
        rotateRight.active = false;
        _updatingRotation = false;

        // Both trail objects must carry a TrailRenderer. The first one's time becomes the trail
        // length restored on every touch.
        _trailRenderers = new TrailRenderer[2];
        _trailRenderers[0] = trailObjects[0].GetComponent<TrailRenderer>();
        _trailRenderers[1] = trailObjects[1].GetComponent<TrailRenderer>();
        _trailSize = _trailRenderers[0].time;

        _fingerBeginPos = new Vector2[2];
        _fingerCurrentPos = new Vector2[2];
        _fingerEndPos = new Vector2[2];
        _fingerDirections = new E_SWIPE_DIRECTION[2];
        _fingerDirections[0] = E_SWIPE_DIRECTION.NONE;
        _fingerDirections[1] = E_SWIPE_DIRECTION.NONE;
        _beganTouchTimes = new float[2];
        // float.MaxValue marks a slot with no recorded touch time yet.
        _beganTouchTimes[0] = float.MaxValue;
        _beganTouchTimes[1] = float.MaxValue;

        // A fresh trick lookup object is created on each Reset.
        _trickManager = new TrickManagerV2();

        foreach (GameObject finger in fingerCursors)
        {
            finger.active = false;
        }

        _previousRotationDirection = TrickManagerV2.E_ROTATION_DIRECTION.NONE;
        _allowRotation = false;
    }

    private void CheckIdle()
    {
        // Enters idle only when armed, not already idle, no finger is counted or physically on the
        // screen, and the idle window has passed since the last restart.
        if (_shouldStartCheckingIdleMode
            && !_idleMode
            && _touchCounter == 0
            && Input.touchCount == 0
            && Time.time > _idleTimeWindow + _idleStartTime)
        {
            _idleMode = true;
            GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().LoadAnimation(E_CAMERA_PHASE.ORBITAL);
        }
    }

    public void StartIdleTimer()
    {
        _shouldStartCheckingIdleMode = true;
        // Idle begins 4 seconds after this call if nothing touches the screen.
        _idleTimeWindow = 4f;
        _idleStartTime = Time.time;
        _idleMode = false;
    }

    public void UpdateRotation(float rotation)
    {
        // The minimum rotation serves both as the smallest rotation that counts and as the step
        // size that skate and BMX takeoff rotations must be a multiple of.
        float minDif = GamePlayManager.instance.MinimumRotation;
        float updateVal = GamePlayManager.instance.MinimumRotation;

        float tempVal = Mathf.Abs(rotation);
        // The absolute value is clamped to the cap. Example: a cap of 540 turns a requested -720
        // into 540, committed as -540 if the step test passes.
        tempVal = Mathf.Clamp(tempVal, 0f, _rotationCap);

        // BMX outside the takeoff phases accepts only multiples of 180 below 1080 other than 360
        // and 720, so 180, 540 and 900 pass. Every other case needs a multiple of the minimum
        // rotation.
        bool readyForTrick = GamePlayManager.instance.PlayingWithBike
                                 ? GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF || GamePlayManager.instance.GamePhase == E_GAME_PHASE.SECOND_TAKEOFF
                                       ? tempVal % updateVal == 0
                                       : tempVal % 180f == 0 && tempVal != 360 && tempVal != 720 && tempVal < 1080f
                                 : tempVal % updateVal == 0;

        // A value that fails these tests leaves _playerRotation unchanged, so the previous
        // committed rotation stands.
        if (tempVal >= minDif || tempVal == 0)
        {
            if (readyForTrick)
            {
                _playerRotation = rotation > 0 ? tempVal : -tempVal;
                MyDebug.Log("updating rotation with " + _playerRotation + " min: " + minDif + " max: " + _rotationCap);
            }
        }

        // While the committed rotation is within ±minimum, the upper-body rotation pose plays it;
        // otherwise a single 0 call ends it.
        bool withinMinimumRotation = _playerRotation >= -minDif && _playerRotation <= minDif;

        if (!_preparingRotation || withinMinimumRotation)
        {
            _preparingRotation = withinMinimumRotation;
            AnimationManager.instance.PlayUpperBodyRotation(_preparingRotation ? _playerRotation : 0f,
                                                            GamePlayManager.instance.MirrorAnimations);
        }
        else
        {
            MyDebug.LogError("Already played starting rotation animation!");
        }

        // The bar is refreshed only below the cap. Example: tempVal 540 gives an offset of 0.9 -
        // 0.5 = 0.4; 1080 or more would clamp to 0.
        if (tempVal < _rotationCap)
        {
            _revealOffset = 0.9f - (tempVal / 1080);
            _revealOffset = Mathf.Clamp(_revealOffset, 0f, 0.9f);
            GamePlayManager.instance.guiManager.rotationBarFill.renderer.material.SetTextureOffset("_Mask",
                                                                                                   new Vector2(0,
                                                                                                               _revealOffset));
        }
    }

    public bool TryToPerformTrick()
    {
        bool success = false;
        // Fires the stored takeoff trick once per takeoff, only in the three takeoff-style phases,
        // and resets the rotation preparation and bar offset afterward.
        if (!GamePlayManager.instance.takeoffPerformed)
        {
            if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF
                || GamePlayManager.instance.GamePhase == E_GAME_PHASE.SECOND_TAKEOFF
                || GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER)
            {
                success = PerformTrick();
                _preparingRotation = false;
                _revealOffset = 0.9f;
            }
        }

        return success;
    }

    private bool PerformTrick()
    {
        // The display uses the current name, direction and committed rotation; success is whatever
        // GamePlayManager reports.
        DisplayTricksManager.instance.DisplayTrick(_trickName, _rotationDirection, _playerRotation);
        return GamePlayManager.instance.PerformTrick(_trickName, _playerRotation);
    }

    public void ShowRotationIcon(bool show, bool showLeft)
    {
        // At most one icon shows: the left one when showLeft is true, otherwise the right one.
        // Passing show false hides both.
        ShowLeftRotationIcon(show && showLeft);
        ShowRightRotationIcon(show && !showLeft);
    }

    public void ShowRightRotationIcon(bool show)
    {
        rotateRight.active = show;
    }

    public void ShowLeftRotationIcon(bool show)
    {
        rotateLeft.active = show;
    }

    void HandleKeyboardInput()
    {
    }

    public void AcceptInput(bool accept)
    {
        dontAcceptInput = !accept;
        if (!accept)
        {
            // Zeroed because touch ends that arrive while input is off are never processed.
            _touchCounter = 0;
        }
    }

    /// <summary>
    /// Coroutine that switches input on or off after a delay in seconds.
    /// </summary>
    IEnumerator DelayedAcceptInput(bool accept, float delay)
    {
        yield return new WaitForSeconds(delay);
        AcceptInput(accept);
    }

    public void SetTakeoffTrickName(string takeoffTrickName)
    {
        _trickName = takeoffTrickName;
    }

    public void UpdateRotationSpeed(float newSpeed)
    {
        _rotationUpdateSpeed = newSpeed;
    }

    public float GetQuarterSpeedBonus()
    {
        // The bonus is read before ReleasedOnTimeWithSkate is called on the speed bar.
        float speedBonus = GamePlayManager.instance.guiManager.speedBar.GetRotationSpeedBonusWithSkate();

        float quarterSpeedBonus = 1f;

        GamePlayManager.instance.guiManager.speedBar.ReleasedOnTimeWithSkate();

        // Exact float matches pick a tier. 0.05 with no rotation gives the best bonus, and 0.15
        // with at most one full turn gives the medium bonus. Anything else, such as 0.15 with 540
        // degrees, falls to the worst.
        if (speedBonus == 0.05f && _playerRotation == 0f)
        {
            quarterSpeedBonus = GamePlayManager.instance.bestQuarterSpeedBonus;
        }
        else if (speedBonus == 0.15f && Mathf.Abs(_playerRotation) <= 360f)
        {
            quarterSpeedBonus = GamePlayManager.instance.mediumQuarterSpeedBonus;
        }
        else
        {
            quarterSpeedBonus = GamePlayManager.instance.worstQuarterSpeedBonus;
        }

        MyDebug.Log("Quarter speed boost is: " + quarterSpeedBonus + " " + speedBonus);
        return quarterSpeedBonus;
    }

    public void SetRotationCap(float newRotationCap)
    {
        // Overrides the cap that PerformTrick or the pre-quarter handler set; UpdateRotation
        // clamps to it on its next call.
        _rotationCap = newRotationCap;
    }
}
