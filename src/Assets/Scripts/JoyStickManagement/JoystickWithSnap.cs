/*
 * A touch-driven on-screen joystick for Unity that tracks one finger, keeps the knob inside a
 * circle of radius maxDistanceFromCenter, and reports when the knob enters the range of one of
 * eight snap points arranged clockwise from north. Update sorts each touch by phase. A new touch
 * on the knob starts following, a touch on the frontside or backside button starts a timed
 * rotation repeat, and a touch on a tweak button raises an event. Releasing the knob resets state
 * and recenters it after half a second. A snap uses JoystickManager to put the other joystick into
 * frontside/backside or tweak mode, depending on game phase. Each rotation tick lights slices,
 * steps the counters and pushes RotationAngle to JoystickManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class JoystickWithSnap : MonoBehaviour
{
	/// <summary>
	/// CW has byte value 0, which RotationAngle and RotationButtonGotTouched test through a byte
	/// cast instead of the enum name.
	/// </summary>
	public enum E_ROTATION : byte
	{
		CW,
		CCW,
		NULL
	}

	/// <summary>
	/// The byte values 0 to 7 index slices and the eight-entry direction rings used for neighbour
	/// lookups; NULL (8) appears only as a placeholder in the trick table.
	/// </summary>
	public enum E_DIRECTIONS : byte
	{
		N,
		NE,
		E,
		SE,
		S,
		SW,
		W,
		NW,
		NULL
	}

	public delegate void ResetDelegate();
	public delegate void JoystickTouched(string name);
	public delegate void JoystickReleased(string name);
	public delegate void JoystickSnapped(E_DIRECTIONS dir, string joyStickName);
	public delegate void TweakButtonTouched(string name);

	public GameObject background;
	public GameObject frontSideButton;
	public GameObject backSideButton;
	public GameObject clockwiseWheel;
	public GameObject counterClockwiseWheel;
	public GameObject tweakButtons;
	public GameObject tweakUp;
	public GameObject tweakDown;
	public GameObject tweakLeft;
	public GameObject tweakRight;
	public PackedSprite rotationAnimation;
	public float followSpeed;
	public float updateRotationWindow;
	public float snapDistance;
	public float maxDistanceFromCenter;
	public int rotationCap;
	public bool showDebug;
	public Vector2 debugPos;
	public Camera guiCamera;
	public Color initColor;
	public Color endColor;
	public GameObject highlight;
	public Slice sliceFaded;
	public Slice[] slices;// going from 0 to 360 degrees (starting at north, going clockwise)
	/// <summary>
	/// Offsets from _joystickCenter. The first eight pair with N..NW in SnapDescription, and
	/// snapPositionsDistance[i] is the capture radius of snapPositions[i].
	/// </summary>
	public Vector3[] snapPositions;
	public float[] snapPositionsDistance;
	public bool shouldHighlight;
	public bool generateDirectionsForTrick;
	public bool shouldFollowFinger;
	public bool shouldRecognizeSnap;

	/// <summary>
	/// Captured in Start; every snap offset, the follow clamp and the reset position are relative
	/// to it.
	/// </summary>
	Vector3 _joystickCenter;
	/// <summary>
	/// Target point the knob lerps towards in FollowFinger.
	/// </summary>
	Vector3 _pos;
	/// <summary>
	/// Zero means nothing is held, and Update routes new touches only then; it is 1 while the knob
	/// is held, and button hits increment it.
	/// </summary>
	int _touchCounter;
	/// <summary>
	/// Next slice index, always used modulo snapPositions.Length.
	/// </summary>
	int _sliceCounter;
	/// <summary>
	/// Signed count of rotation ticks: increments for CW and decrements for CCW.
	/// </summary>
	int _rotationCounter;
	bool _shouldFollow;
	bool _frontsideAndBacksideMode;
	bool _tweakMode;
	bool _spinning;
	Dictionary<Vector3, E_DIRECTIONS> _snapDescription;
	Dictionary<E_DIRECTIONS, List<E_DIRECTIONS>> _validDirectionsForTricks;
	Vector3 _lastDirection;
	Vector3 _currentDirection;
	E_ROTATION _rotation;
	/// <summary>
	/// Empty means no snap has happened since the last Reset, and SnapActions acts only in that
	/// state.
	/// </summary>
	LinkedList<E_DIRECTIONS> _validDirections;
	Touch _touch;
	Touch _touchRotate;

	float _interpolateCounter;
	float _sliceFadedXScale;
	bool _shouldUpdateRotation;
	float _updateRotationTime;
	int _maxSlices;
	GameObject[] _tweakButtons;
	string _debug;
	
	public ResetDelegate ShouldReset;
	public JoystickTouched JoystickGotTouched;
	public JoystickReleased JoystickGotReleased;
	public JoystickSnapped JoystickDidSnap;
	public TweakButtonTouched TweakButtonGotTouched;

	/// <summary>
	/// The sign comes from _rotation (CW gives -1, anything else +1), the magnitude is
	/// (|_rotationCounter| + 1) * 45, and the result is clamped to half the cap. Example: counter
	/// 2, CW, cap 360 gives -135; counter 5 gives -270, clamped to -180.
	/// </summary>
	public float RotationAngle
	{ 
		get
		{
			int sign = (byte)_rotation == 0 ? -1 : 1;
			float rotationAngle = sign * (Mathf.Abs(_rotationCounter) + 1) * 45f;
			return Mathf.Clamp(rotationAngle, -(rotationCap/2f), rotationCap/2f);
		}
	}

	/// <summary>
	/// Built lazily from the first eight snapPositions with exact Vector3 keys, so lookups must
	/// pass those same stored vectors. Two equal positions make Add throw, and fewer than eight
	/// throw an index error.
	/// </summary>
	Dictionary<Vector3, E_DIRECTIONS> SnapDescription
	{
		get
		{
			if(_snapDescription == null)
			{
				E_DIRECTIONS[] dirs = {E_DIRECTIONS.N, E_DIRECTIONS.NE, E_DIRECTIONS.E, E_DIRECTIONS.SE, E_DIRECTIONS.S, E_DIRECTIONS.SW, E_DIRECTIONS.W, E_DIRECTIONS.NW};
				_snapDescription = new Dictionary<Vector3, E_DIRECTIONS>();

				for(int i = 0; i < dirs.Length; ++i)
				{
					_snapDescription.Add(snapPositions[i], dirs[i]);
				}
			}

			return _snapDescription;
		}
	}

	/// <summary>
	/// Shortens with the tick count: 0.25 s for counts 0 to 2, about 0.167 s for 3 to 4, and 0.125
	/// s otherwise, including any negative (CCW) count.
	/// </summary>
	float UpdateRotationwindow
	{
		get
		{
			if(_rotationCounter >= 0 && _rotationCounter < 3)
			{
				return 0.250f;
			}
			else if(_rotationCounter >= 3 && _rotationCounter < 5)
			{
				return 0.250f / 1.50f;
			}
			else
			{
				return 0.250f / 2.00f;
			}
		}
	}
	
	/// <summary>
	/// The Fire helpers invoke their delegates directly, so each delegate needs a subscriber before
	/// it is raised, or a NullReferenceException is thrown.
	/// </summary>
	void FireReset()
	{
		ShouldReset();
	}

	void FireJoystickGotTouched(string name)
	{
		JoystickGotTouched(name);
	}

	void FireJoystickGotReleased(string name)
	{
		JoystickGotReleased(name);
	}

	void FireJoystickDidSnap(E_DIRECTIONS dir, string joyStickName)
	{
		MyDebug.Log(joyStickName + " snapped at " + dir);
		JoystickDidSnap(dir, joyStickName);
	}

	void FireTweakButtonGotTouched(string name)
	{
		TweakButtonGotTouched(name);
	}

	/// <summary>
	/// _validDirections must exist before Reset, which clears it. The trick table lists, for each
	/// snap direction, the directions allowed next when generateDirectionsForTrick is set. The
	/// method finishes by hiding the parts and deactivating this object.
	/// </summary>
	void Start ()
	{
		_joystickCenter = transform.position;
		_sliceFadedXScale = sliceFaded.obj.transform.localScale.x;
		_validDirections = new LinkedList<E_DIRECTIONS>();
		_validDirectionsForTricks = new Dictionary<E_DIRECTIONS, List<E_DIRECTIONS>>()
		{
			{E_DIRECTIONS.N, new List<E_DIRECTIONS>{E_DIRECTIONS.NULL}},
			{E_DIRECTIONS.NE, new List<E_DIRECTIONS>{E_DIRECTIONS.NULL}},
			{E_DIRECTIONS.E, new List<E_DIRECTIONS>{E_DIRECTIONS.NULL}},
			{E_DIRECTIONS.SE, new List<E_DIRECTIONS>{E_DIRECTIONS.NW}},
			{E_DIRECTIONS.S, new List<E_DIRECTIONS>{E_DIRECTIONS.NULL}},
			{E_DIRECTIONS.SW, new List<E_DIRECTIONS>{E_DIRECTIONS.E, E_DIRECTIONS.NE}},
			{E_DIRECTIONS.W, new List<E_DIRECTIONS>{E_DIRECTIONS.NULL}},
			{E_DIRECTIONS.NW, new List<E_DIRECTIONS>{E_DIRECTIONS.NULL}}
		};
		_tweakButtons = new GameObject[]{tweakLeft, tweakUp, tweakRight, tweakDown};
		Reset();
		background.active = false;
		frontSideButton.active = false;
		backSideButton.active = false;
		clockwiseWheel.active = false;
		counterClockwiseWheel.active = false;
		gameObject.active = false;
	}
	
	/// <summary>
	/// Began touches are routed only while _touchCounter is zero, in the order knob, frontside,
	/// backside, tweak. Moved touches are matched to _touch by fingerId.
	/// </summary>
	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began && _touchCounter == 0)
			{
				if(TouchingJoystick(touch.position))
				{
					_touch = touch;
					TriggerJoystickTouch();
				}
				else if(FrontsideButtonGotTouched(touch.position))
				{
					StartUpdatingRotation(E_ROTATION.CW);
					_touchRotate = touch;
				}
				else if(BacksideButtonGotTouched(touch.position))
				{
					StartUpdatingRotation(E_ROTATION.CCW);
					_touchRotate = touch;
				}
				else 
				{
					string tweakButton = TweaksButtonGotTouched(touch.position);
					if(tweakButton.Length > 0)
					{
						FireTweakButtonGotTouched(tweakButton);
					}
				}
			}
			else if(touch.phase == TouchPhase.Moved)
			{
				if(touch.fingerId == _touch.fingerId)
				{
					Vector3 pos = guiCamera.ScreenToWorldPoint(touch.position);
					pos.z = _joystickCenter.z;
					MoveJoystickTo(pos);
				}
			}
			else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				// Lifting the knob finger outside frontside/backside mode resets this stick and
				// takes the other joystick out of its frontside/backside and tweak modes.
				if(touch.fingerId == _touch.fingerId && !_frontsideAndBacksideMode)
				{
					ReleaseJoystick();
					JoystickManager.instance.GetJoyStickThatDoesntHaveThisName(transform.name).GoIntoFrontsideAndBacksideMode(false);
					JoystickManager.instance.GetJoyStickThatDoesntHaveThisName(transform.name).DeactivateTweakMode();
					StopUpdatingRotation();
				}
				else if(touch.fingerId == _touchRotate.fingerId && _frontsideAndBacksideMode)
				{
					// A lifted rotation-button finger only stops the repeat during TAKE_OFF or
					// PRE_QUARTER.
					if(GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF || GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER)
					{
						_touchCounter = 0;
						StopUpdatingRotation();
					}
				}
			}
		}

		if(_shouldFollow)
		{
			FollowFinger();
		}

		// The first tick fires updateRotationWindow seconds after StartUpdatingRotation and then
		// once per window, measured in real time so timeScale has no effect.
		if(_shouldUpdateRotation)
		{
			if(Time.realtimeSinceStartup >= _updateRotationTime)
			{
				RotationButtonGotTouched(_rotation);
				_updateRotationTime = Time.realtimeSinceStartup + updateRotationWindow;
			}
		}
	}

	void OnGUI()
	{
	}

	void OnDrawGizmosSelected()
	{
		for(int i = 0; i < snapPositions.Length; ++i)
		{
			Gizmos.DrawSphere(_joystickCenter + snapPositions[i], snapPositionsDistance[i]);
		}
	}

	/// <summary>
	/// While the knob is held, the first snap point in array order whose radius contains the knob
	/// triggers SnapActions. The knob then lerps towards _pos, with the speed divided by timeScale
	/// so slow motion does not slow it, and is put back on a circle at the clamped distance.
	/// </summary>
	void FollowFinger()
	{
		if(_touchCounter == 1)
		{
			for(int i = 0 ; i < snapPositions.Length; ++i)
			{
				if(Vector3.Distance(transform.position, _joystickCenter + snapPositions[i]) < snapPositionsDistance[i])
				{
					SnapActions(snapPositions[i]);
					break;
				}
			}
		}

		Vector3 pos = Vector3.Lerp(transform.position, _pos, Time.deltaTime * followSpeed / Time.timeScale);
		float distance = Vector3.Distance(_joystickCenter, pos);
		float distanceFromCenter = Mathf.Clamp(distance, 0, maxDistanceFromCenter);
		float x = pos.x - _joystickCenter.x;
		float y = pos.y - _joystickCenter.y;
		// Acos yields 0 to π, so points below the center are mirrored to 2π minus the angle.
		// Example: x = 0, y = -1 gives π/2, which becomes 3π/2.
		float angle = Mathf.Acos(x/Vector3.Distance(_joystickCenter, pos));
			
		if(y < 0)
		{
			angle = 2 * Mathf.PI - angle;
		}

		float calcX = Mathf.Cos(angle) * distanceFromCenter + _joystickCenter.x;
		float calcY = Mathf.Sin(angle) * distanceFromCenter + _joystickCenter.y;
		pos.x = calcX;
		pos.y = calcY;

		// When pos equals the center, the division is 0/0 and gives NaN, so the position is left
		// unchanged.
		if(!float.IsNaN(pos.x) && !float.IsNaN(pos.y))
		{
			transform.position = pos;
		}
	}

	/// <summary>
	/// Ignored when the snap is the current one, when recognition is off, or in either mode. Only
	/// the first snap after a Reset, while _validDirections is empty, fires the event and moves the
	/// target onto the snap point.
	/// </summary>
	void SnapActions(Vector3 snapPos)
	{
		if(snapPos.Equals(_currentDirection) || !shouldRecognizeSnap || _frontsideAndBacksideMode || _tweakMode)
		{
			return;
		}

		MyDebug.Log("Snapped at "+snapPos);
		
		if(_validDirections.Count == 0)
		{
			FireJoystickDidSnap(SnapDescription[snapPos], transform.name);
			_currentDirection = snapPos;
			// The next allowed directions come either from the trick table or from the two ring
			// neighbours.
			_validDirections = generateDirectionsForTrick ? GenerateValidDirectionsForTrick(SnapDescription[snapPos]) : GenerateValidDirections(SnapDescription[snapPos]);
			_pos = snapPos + _joystickCenter;
			_debug = string.Empty;

			foreach(E_DIRECTIONS dir in _validDirections)
			{
				_debug += dir + " ";
			}

			// In TAKE_OFF or PRE_QUARTER with a trick under way, the other stick shows the
			// frontside/backside buttons; in GAP or QUARTER it gets tweak buttons instead.
			if(GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF || GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER)
			{
				if(GamePlayManager.instance.PerformingTrick)
				{
					JoystickManager.instance.GetJoyStickThatDoesntHaveThisName(transform.name).GoIntoFrontsideAndBacksideMode(true);
				}
			}
			else if(GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP || GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER)
			{
				JoystickManager.instance.GetJoyStickThatDoesntHaveThisName(transform.name).ActivateTweakMode();
			}
		}
	}

	/// <summary>
	/// Compares enum order, with a special case for the N/NW wrap. Example: NE to E gives CW, and N
	/// to NW gives CCW.
	/// </summary>
	E_ROTATION GetRotation(Vector3 a, Vector3 b)
	{
		E_DIRECTIONS n1 = SnapDescription[a];
		E_DIRECTIONS n2 = SnapDescription[b];

		if(n1 == E_DIRECTIONS.N && n2 == E_DIRECTIONS.NW)
		{
			return E_ROTATION.CCW;
		}
		else if(n1 == E_DIRECTIONS.NW && n2 == E_DIRECTIONS.N)
		{
			return E_ROTATION.CW;
		}
		else
		{
			return n1 < n2 ? E_ROTATION.CW : E_ROTATION.CCW;
		}
	}

	bool IsValidSnapPosition(Vector3 snapPos)
	{
		E_DIRECTIONS snapDir = SnapDescription[snapPos];

		foreach(E_DIRECTIONS dir in _validDirections)
		{
			if(dir == snapDir)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Limited by _maxSlices, which is rotationCap / 90; a cap of 360 allows four lit slices.
	/// </summary>
	void HighlightSlice(Vector3 snapPos)
	{
		if(shouldHighlight && Mathf.Abs(_rotationCounter) < _maxSlices)
		{
			Slice slice = GetSlice(snapPos);
			slice.obj.active = true;
			highlight.active = false;
			InterpolateColor(slice.obj);
		}
	}

	void HighlightSliceFaded(Vector3 pos)
	{
		if(shouldHighlight && Mathf.Abs(_rotationCounter) < _maxSlices)
		{
			Slice slice = GetSlice(pos);
			sliceFaded.obj.transform.rotation = slice.obj.transform.rotation;
			Vector3 currScale = sliceFaded.obj.transform.localScale;
			currScale.x = _rotation == E_ROTATION.CCW ? _sliceFadedXScale : _sliceFadedXScale;
			sliceFaded.obj.transform.localScale = currScale;
			InterpolateColor(sliceFaded.obj);
			highlight.active = false;
			sliceFaded.obj.active = true;
		}
	}

	/// <summary>
	/// Indexes slices by the direction's byte value, so slices must hold at least eight entries in
	/// N..NW order.
	/// </summary>
	Slice GetSlice(Vector3 pos)
	{
		E_DIRECTIONS dir = SnapDescription[pos];
		return slices[(byte)dir];
	}
	
	/// <summary>
	/// Returns all eight directions in clockwise order from N.
	/// </summary>
	public LinkedList<E_DIRECTIONS> GenerateValidDirections()
	{
		return GenerateValidDirectionsAux();
	}

	LinkedList<E_DIRECTIONS> GenerateValidDirectionsAux()
	{
		E_DIRECTIONS[] d1 = new E_DIRECTIONS[]{E_DIRECTIONS.N, E_DIRECTIONS.NE, E_DIRECTIONS.E, E_DIRECTIONS.SE, E_DIRECTIONS.S, E_DIRECTIONS.SW, E_DIRECTIONS.W, E_DIRECTIONS.NW};
		LinkedList<E_DIRECTIONS> directions = new LinkedList<E_DIRECTIONS>();

		foreach(E_DIRECTIONS dir in d1)
		{
			directions.AddLast(dir);
		}

		return directions;
	}

	/// <summary>
	/// Starts from the two neighbours [counter-clockwise, clockwise]. CW drops the clockwise one
	/// and CCW drops the other; NULL keeps both. Example: E with CW leaves only NE.
	/// </summary>
	LinkedList<E_DIRECTIONS> GenerateValidDirections(E_DIRECTIONS currentDir)
	{
		LinkedList<E_DIRECTIONS> directions = GenerateValidDirectionsAux(currentDir);

		if(_rotation == E_ROTATION.CW)
		{
			directions.RemoveLast();
		}
		else if(_rotation == E_ROTATION.CCW)
		{
			directions.RemoveFirst();
		}

		return directions;
	}

	LinkedList<E_DIRECTIONS> GenerateValidDirectionsForTrick(E_DIRECTIONS currentDir)
	{
		LinkedList<E_DIRECTIONS> directions = new LinkedList<E_DIRECTIONS>();
		
		foreach(E_DIRECTIONS dir in _validDirectionsForTricks[currentDir])
		{
			directions.AddLast(dir);
		}

		return directions;
	}

	/// <summary>
	/// Wraps around the ring: N (0) gets NW as its left neighbour, and NW (7) gets N as its right
	/// neighbour.
	/// </summary>
	LinkedList<E_DIRECTIONS> GenerateValidDirectionsAux(E_DIRECTIONS currentDir)
	{
		E_DIRECTIONS[] d1 = new E_DIRECTIONS[]{E_DIRECTIONS.N, E_DIRECTIONS.NE, E_DIRECTIONS.E, E_DIRECTIONS.SE, E_DIRECTIONS.S, E_DIRECTIONS.SW, E_DIRECTIONS.W, E_DIRECTIONS.NW};

		LinkedList<E_DIRECTIONS> directions = new LinkedList<E_DIRECTIONS>();
		int left = (byte)currentDir - 1;
		if(left < 0)
		{
			left = d1.Length - 1;
		}
		else if(left >= d1.Length)
		{
			left = 0;
		}
		int right = (byte)currentDir + 1;
		if(right < 0)
		{
			right = d1.Length - 1;
		}
		else if(right >= d1.Length)
		{
			right = 0;
		}
		
		E_DIRECTIONS dir1 = d1[left];
		E_DIRECTIONS dir2 = d1[right];
		directions.AddLast(dir1);
		directions.AddLast(dir2);
		
		return directions;
	}

	/// <summary>
	/// Uses the same wrapped neighbour calculation; returns true only when e2 sits directly on
	/// either side of e1.
	/// </summary>
	bool DirectionsAreAdjacent(E_DIRECTIONS e1, E_DIRECTIONS e2)
	{
		E_DIRECTIONS[] dirs = {E_DIRECTIONS.N, E_DIRECTIONS.NE, E_DIRECTIONS.E, E_DIRECTIONS.SE, E_DIRECTIONS.S, E_DIRECTIONS.SW, E_DIRECTIONS.W, E_DIRECTIONS.NW};
		
		int left = (byte)e1 - 1;
		if(left < 0)
		{
			left = dirs.Length - 1;
		}
		else if(left >= dirs.Length)
		{
			left = 0;
		}
		int right = (byte)e1 + 1;
		if(right < 0)
		{
			right = dirs.Length - 1;
		}
		else if(right >= dirs.Length)
		{
			right = 0;
		}

		E_DIRECTIONS leftDir = dirs[left];
		E_DIRECTIONS rightDir = dirs[right];

		return (e2 == leftDir || e2 == rightDir);
	}

	/// <summary>
	/// Casts a ray up to 100 units from guiCamera and matches the hit by object name only.
	/// </summary>
	bool TouchingJoystick(Vector3 pos)
	{
		Ray ray = guiCamera.ScreenPointToRay(pos);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100f))
		{
			string gameObjectName = hit.transform.name;
			if(gameObjectName.Equals(transform.name))
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Does nothing in GAP or QUARTER. The first call shows the animation (clip 0 for CW, 1
	/// otherwise) and the matching wheel.
	/// </summary>
	void RotationButtonGotTouched(E_ROTATION rot)
	{
		if(GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP || GamePlayManager.instance.GamePhase == E_GAME_PHASE.QUARTER)
		{
			return;
		}

		if(!_spinning)
		{
			rotationAnimation.Hide(false);
			rotationAnimation.PlayAnim((byte)rot == 0 ? 0 : 1);
			clockwiseWheel.active = (rot == E_ROTATION.CW);
			counterClockwiseWheel.active = (rot == E_ROTATION.CCW);
			_spinning = true;
		}

		// CCW from 0 jumps to snapPositions.Length, so index 8 % 8 = 0 lights N and the counter
		// then steps down to NW. The first CW tick from 0 only fades slice 0 and advances the
		// slice counter, without counting a rotation.
		if(rot == E_ROTATION.CCW && _sliceCounter == 0)
		{
			_sliceCounter = snapPositions.Length;
		}
		else if((byte)rot == 0 && _sliceCounter == 0)//CW
		{
			HighlightSliceFaded(snapPositions[_sliceCounter++ % snapPositions.Length]);
			return;
		}

		shouldHighlight = true;
		_sliceCounter = _sliceCounter < 0 ? 0 : _sliceCounter;
		HighlightSlice(snapPositions[_sliceCounter % snapPositions.Length]);
		HighlightSliceFaded(snapPositions[_sliceCounter % snapPositions.Length]);
		
		// The angle reaches JoystickManager only once it meets the game's minimum rotation.
		if(Mathf.Abs(RotationAngle) >= GamePlayManager.instance.MinimumRotation)
		{
			JoystickManager.instance.UpdateRotation(RotationAngle);
		}

		_sliceCounter = rot == E_ROTATION.CCW ? (_sliceCounter - 1) : (_sliceCounter + 1);
		_rotationCounter = rot == E_ROTATION.CCW ? (_rotationCounter - 1) : (_rotationCounter + 1);
	}

	/// <summary>
	/// Any hit whose name contains "Tweak" counts. It bumps _touchCounter, which blocks new Began
	/// touches until the counter is cleared again.
	/// </summary>
	string TweaksButtonGotTouched(Vector3 pos)
	{
		Ray ray = guiCamera.ScreenPointToRay(pos);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100f))
		{
			string gameObjectName = hit.transform.name;
			if(gameObjectName.Contains("Tweak"))
			{
				++_touchCounter;
				return gameObjectName;
			}
		}

		return string.Empty;
	}
	
	/// <summary>
	/// A hit counts by name match and raises _touchCounter, which keeps Update from routing other
	/// new touches.
	/// </summary>
	bool FrontsideButtonGotTouched(Vector3 pos)
	{
		Ray ray = guiCamera.ScreenPointToRay(pos);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100f))
		{
			string gameObjectName = hit.transform.name;
			if(gameObjectName.Equals(frontSideButton.transform.name))
			{
				++_touchCounter;
				return true;
			}
		}
		
		return false;
	}

	bool BacksideButtonGotTouched(Vector3 pos)
	{
		Ray ray = guiCamera.ScreenPointToRay(pos);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100f))
		{
			string gameObjectName = hit.transform.name;
			if(gameObjectName.Equals(backSideButton.transform.name))
			{
				++_touchCounter;
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Moves the target only while a touch is counted and following is enabled.
	/// </summary>
	void MoveJoystickTo(Vector3 pos)
	{
		if(_touchCounter > 0 && shouldFollowFinger)
		{
			_pos = pos;
			_shouldFollow = true;
		}
	}

	void TriggerJoystickTouch()
	{
		if(_touchCounter < 1)
		{
			_touchCounter = 1;
			highlight.active = true;
			FireJoystickGotTouched(transform.name);
		}
	}

	/// <summary>
	/// Hides the other stick's tweak buttons, points the target at the center, resets, and after
	/// 0.5 s snaps the knob home unless it has been touched again.
	/// </summary>
	void ReleaseJoystick()
	{
		JoystickManager.instance.GetJoyStickThatDoesntHaveThisName(transform.name).tweakButtons.SetActiveRecursively(false);
		_touchCounter = 0;
		_pos = _joystickCenter;
		_shouldFollow = true;
		Reset();
		Invoke("ResetJoystickPosition", 0.5f);
		FireJoystickGotReleased(transform.name);
	}

	/// <summary>
	/// Skips the snap if a new touch has started during the delay.
	/// </summary>
	void ResetJoystickPosition()
	{
		if(_touchCounter <= 0)
		{
			_shouldFollow = false;
			transform.position = _joystickCenter;
		}
	}

	/// <summary>
	/// Recomputes _maxSlices and returns every counter, slice and button to its idle state.
	/// </summary>
	public void Reset()
	{
		tweakButtons.SetActiveRecursively(false);
		rotationAnimation.StopAnim();
		rotationAnimation.Hide(true);
		clockwiseWheel.active = false;
		counterClockwiseWheel.active = false;
		shouldHighlight = true;
		_spinning = false;
		_interpolateCounter = 0;
		_touchCounter = 0;
		_sliceCounter = 0;
		_rotationCounter = 0;
		_maxSlices = rotationCap / 90;
		_currentDirection = Vector3.zero;
		_validDirections.Clear();
		_rotation = E_ROTATION.NULL;
		
		foreach(Slice slice in slices)
		{
			slice.obj.active = false;
		}

		sliceFaded.obj.active = false;
		highlight.active = false;
		StopUpdatingRotation();
		ResetJoystickPosition();
	}

	/// <summary>
	/// Writes one colour to every vertex, blended from initColor to endColor, then advances the
	/// blend by 1 / (1.5 * slices.Length). With 8 slices each step is 1/12, and Lerp clamps, so
	/// after 12 calls the colour stays at endColor until Reset.
	/// </summary>
	void InterpolateColor(GameObject obj)
	{
		Mesh mesh = (obj.GetComponent(typeof(MeshFilter)) as MeshFilter).mesh;
		Color[] colors = mesh.colors;

		for(int i = 0; i < colors.Length; ++i)
		{
			Vector3 vec1 = new Vector3(initColor.r, initColor.g, initColor.b);
			Vector3 vec2 = new Vector3(endColor.r, endColor.g, endColor.b);
			vec2 = Vector3.Lerp(vec1, vec2, _interpolateCounter);
			Color newColor = new Color(vec2.x, vec2.y, vec2.z, 1f);
			colors[i] = newColor;
		}

		mesh.colors = colors;
		_interpolateCounter += 1f / (slices.Length + slices.Length/2f);
	}

	/// <summary>
	/// Brings the knob's renderer and collider back.
	/// </summary>
	public void DeactivateTweakMode()
	{
		tweakButtons.SetActiveRecursively(false);
		gameObject.renderer.enabled = true;
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	public void ActivateTweakMode()
	{
		StartCoroutine(ActivateTweakModeAux());
	}

	/// <summary>
	/// Polls every 0.01 s until Grab is non-empty. Then, only if the stick is not being held, it
	/// shows the tweak buttons whose names match and hides the knob.
	/// </summary>
	IEnumerator ActivateTweakModeAux()
	{
		string[] tweakButtonsToActivate = TrickManager.GetTweakButtonsToActivate(GamePlayManager.instance.Grab);

		while(GamePlayManager.instance.Grab == null || GamePlayManager.instance.Grab.Length == 0)
		{
			yield return new WaitForSeconds(0.01f);
			tweakButtonsToActivate = TrickManager.GetTweakButtonsToActivate(GamePlayManager.instance.Grab);
		}

		if(_touchCounter <= 0)
		{
			if(tweakButtonsToActivate != null && tweakButtonsToActivate.Length > 0)
			{
				_tweakMode = true;
				tweakButtons.gameObject.active = true;
				foreach(string button in tweakButtonsToActivate)
				{
					foreach(GameObject tb in _tweakButtons)
					{
						if(tb.name.Equals(button))
						{
							tb.active = true;
							break;
						}
					}
				}
				gameObject.renderer.enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
			}
		}
		
		yield return new WaitForSeconds(0f);
	}

	/// <summary>
	/// Refused while the stick is held; otherwise it swaps the knob for the two rotation buttons,
	/// or back again.
	/// </summary>
	public void GoIntoFrontsideAndBacksideMode(bool active)
	{
		if(_touchCounter > 0)
		{
			return;
		}

		_frontsideAndBacksideMode = active;
		gameObject.renderer.enabled = !active;
		gameObject.GetComponent<BoxCollider>().enabled = !active;
		frontSideButton.active = active;
		backSideButton.active = active;
	}

	/// <summary>
	/// Records the direction and arms the first tick one window from now.
	/// </summary>
	public void StartUpdatingRotation(E_ROTATION rot)
	{
		_rotation = rot;
		_updateRotationTime = Time.realtimeSinceStartup + updateRotationWindow;
		_shouldUpdateRotation = true;
	}

	/// <summary>
	/// Also leaves frontside/backside mode and restores the knob.
	/// </summary>
	public void StopUpdatingRotation()
	{
		_shouldUpdateRotation = false;
		_frontsideAndBacksideMode = false;
		gameObject.renderer.enabled = true;
		gameObject.GetComponent<BoxCollider>().enabled = true;
		frontSideButton.active = false;
		backSideButton.active = false;
		_shouldUpdateRotation = false;
	}

	public void SwitchPlaceOfBacksideAndFrontsideButtons()
	{
		Vector3 temp = new Vector3(frontSideButton.transform.position.x, frontSideButton.transform.position.y, frontSideButton.transform.position.z);
		frontSideButton.transform.position = backSideButton.transform.position;
		backSideButton.transform.position = temp;
	}

	/// <summary>
	/// Integer division: a cap of 270 gives 3 slices.
	/// </summary>
	public void UpdateRotationCap(int cap)
	{
		rotationCap = cap;
		_maxSlices = rotationCap / 90;
	}
}
