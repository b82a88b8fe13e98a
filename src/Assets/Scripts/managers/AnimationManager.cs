/*
 * Plays the rider's clips and the camera rig's by name, with the mirror suffix added for the
 * switch stance. A paused clip's time and speed are saved so they can be put back later, and a
 * camera clip can be scheduled to start after a delay, which Update checks for. The upper-body
 * twist is set as a target by PlayUpperBodyRotation and eased toward it each frame. Update takes
 * the twist back before the animations pose the rider, and LateUpdate puts it on again.
 * StartCheckingRotation lets the twist go once GamePlayManager reports that the rider has stopped
 * rotating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Plays the rider's legacy Animation (set by PhysicsManager when the rider is made) and the camera rig's,
// by clip name; "_mirror" clips stand for the switch stance.
public class AnimationManager : MonoBehaviour
{
	public Animation playerAnimation;
	public GameObject cameraAnim;
	
	public Animation cameraAnimation
	{
		get { return cameraAnim.animation; }
	}
	
	public Transform[] playerUpperBody;
	public Transform[] playerLowerBody;
	
	public float upperBodyRotation = 30.0f;
	public float upperBodyRotationSpeed = 8.0f;
	
	/// <summary>
	/// Holds one entry per clip name until ClearPausedAndResumedAnimations; resumed entries stay in
	/// it, so pausing a name that was already paused does nothing until the list is cleared.
	/// </summary>
	private List<AnimationInfo> _pausedAnimations = new List<AnimationInfo>();
	
	/// <summary>
	/// _upperBodyAngle is the twist applied this frame, which Update undoes; _targetUpperBodyAngle
	/// is where LateUpdate eases it to.
	/// </summary>
	private float _upperBodyAngle;
	private float _targetUpperBodyAngle;
	private bool _checkingRotation;
	
	/// <summary>
	/// A pending camera clip; null means none is waiting. _cameraAnimationTime is a Time.time
	/// value.
	/// </summary>
	private string _cameraAnimationName;
	private float _cameraAnimationSpeed;
	private float _cameraAnimationTime;
	
	private static AnimationManager _instance = null;
	
	public static AnimationManager instance
	{
		get
		{
			if (_instance == null)
				_instance = new AnimationManager();
			
			return _instance;
		}
	}
	
	/// <summary>
	/// Every constructed instance stores itself, so the getter returns the latest one.
	/// </summary>
	public AnimationManager()
	{
		_instance = this;
	}
	
	void Update()
	{
		// Time.time is scaled, so a scheduled camera clip waits longer while the game is paused at
		// timeScale 0.
		if (_cameraAnimationName != null && Time.time >= _cameraAnimationTime)
			PlayCameraAnimationNow();
		
		// last frame's twist is taken back before the animations pose the rider again (bones no clip poses keep it)
		if (playerUpperBody != null && playerLowerBody != null && _upperBodyAngle != 0.0f)
			Twist(-_upperBodyAngle);
	}
	
	// the upper body turns against the lower body after the animations have posed the rider: the whole twist, every frame
	void LateUpdate()
	{
		// Once the spin is over, the target drops to 0 and the upper body eases back to straight.
		if (_checkingRotation && !GamePlayManager.instance.CharacterIsRotating)
		{
			_checkingRotation = false;
			_targetUpperBodyAngle = 0.0f;
		}
		
		if (playerUpperBody == null || playerLowerBody == null || (_upperBodyAngle == 0.0f && _targetUpperBodyAngle == 0.0f))
			return;
		
		// With speed 8 and a frame of 1/60 s, t is about 0.133, so a twist from 0 toward 30 goes
		// to 4.0, then about 7.5. A frame of 0.125 s or more clamps t to 1 and jumps straight to
		// the target.
		float angle = Mathf.Lerp(_upperBodyAngle, _targetUpperBodyAngle, Mathf.Clamp(upperBodyRotationSpeed * Time.deltaTime, 0.0f, 1.0f));
		
		// Lerp only shrinks the gap, so snapping within 0.1 degrees lets the angle reach 0 exactly
		// and the early return above stop the work.
		if (Mathf.Abs(_targetUpperBodyAngle - angle) < 0.1f)
			angle = _targetUpperBodyAngle;
		
		Twist(angle);
		_upperBodyAngle = angle;
	}
	
	// the upper body turns by angle, the lower body against it
	private void Twist(float angle)
	{
		foreach (Transform t in playerUpperBody)
			t.Rotate(new Vector3(0.0f, angle, 0.0f));
		
		foreach (Transform t in playerLowerBody)
			t.Rotate(new Vector3(0.0f, -angle, 0.0f));
	}
	
	private string MirrorName(string animationName, bool mirror)
	{
		return mirror ? animationName + "_mirror" : animationName;
	}
	
	private AnimationState FindAnimation(string animationName)
	{
		// The indexer gives null for an unknown name; this logs it, while GetAnimation below
		// returns null silently.
		AnimationState state = playerAnimation[animationName];
		
		if (state == null)
			MyDebug.LogError("Animation \"" + animationName + "\" not found!");
		
		return state;
	}
	
	public AnimationState GetAnimation(string animationName)
	{
		return playerAnimation[animationName];
	}
	
	public bool AnimationIsPlaying(string animationName)
	{
		return playerAnimation.IsPlaying(animationName);
	}
	
	public float GetAnimationDuration(string animationName)
	{
		AnimationState state = FindAnimation(animationName);
		
		if (state == null)
			return 0.0f;
		
		// Duration at the clip's current speed: a 2 s clip at speed 0.5 lasts 4 s, at -2 it lasts
		// 1 s, and at 0 the plain length is returned.
		return state.speed != 0.0f ? state.length / Mathf.Abs(state.speed) : state.length;
	}
	
	public void SetAnimationSpeed(float speed, string animationName)
	{
		AnimationState state = FindAnimation(animationName);
		
		if (state != null)
			state.speed = speed;
	}
	
	public void SetAnimationTime(float time, string animationName)
	{
		AnimationState state = FindAnimation(animationName);
		
		if (state != null)
			state.time = time;
	}
	
	public void ChangeAnimationLayer(string animationName, int layer)
	{
		AnimationState state = FindAnimation(animationName);
		
		if (state != null)
			state.layer = layer;
	}
	
	public void PlayAnimation(string animationName)
	{
		PlayAnimation(animationName, false);
	}
	
	public void PlayAnimation(string animationName, bool mirror)
	{
		// For example, "Jump" with mirror looks up "Jump_mirror"; a missing clip is logged and
		// nothing plays.
		if (FindAnimation(MirrorName(animationName, mirror)) != null)
			playerAnimation.Play(MirrorName(animationName, mirror));
	}
	
	public void CrossFadeAnimation(string animationName)
	{
		CrossFadeAnimation(animationName, false, false);
	}
	
	public void CrossFadeAnimation(string animationName, bool mirror)
	{
		CrossFadeAnimation(animationName, mirror, false);
	}
	
	public void CrossFadeAnimation(string animationName, bool mirror, bool stopOthers)
	{
		if (FindAnimation(MirrorName(animationName, mirror)) == null)
			return;
		
		// Stopping first means no other clip is still blended in while the new one fades in.
		if (stopOthers)
			playerAnimation.Stop();
		
		playerAnimation.CrossFade(MirrorName(animationName, mirror));
	}
	
	public void CrossFadeAnimationQueued(string animationName, float fadeLength, QueueMode queueMode, bool mirror)
	{
		if (FindAnimation(MirrorName(animationName, mirror)) != null)
			playerAnimation.CrossFadeQueued(MirrorName(animationName, mirror), fadeLength, queueMode);
	}
	
	public void StopAnimation(string animationName)
	{
		playerAnimation.Stop(animationName);
	}
	
	public void StopAllAnimations()
	{
		playerAnimation.Stop();
	}
	
	public void StopAllAnimations(float delay)
	{
		if (delay <= 0.0f)
			StopAllAnimations();
		else
			StartCoroutine(StopAllAnimationsAux(delay));
	}
	
	private IEnumerator StopAllAnimationsAux(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		StopAllAnimations();
	}
	
	// the rider's default clip is the idle it holds at the top of the ramp
	public void StopIdleAnimation()
	{
		if (playerAnimation.clip == null)
			return;
		
		playerAnimation.Stop(playerAnimation.clip.name);
		// Either stance form of the idle may be playing, so both are stopped.
		playerAnimation.Stop(MirrorName(playerAnimation.clip.name, true));
	}
	
	// a clip waits (PlayerActions.StopCurrentAnimation) until the takeoff is performed
	public void PauseAnimation(string animationName)
	{
		foreach (AnimationInfo info in _pausedAnimations)
		{
			if (info.animationName.Equals(animationName))
				return;
		}
		
		AnimationState state = FindAnimation(animationName);
		
		if (state == null)
			return;
		
		// The time and speed are saved before speed 0 freezes the clip on its current frame.
		_pausedAnimations.Add(new AnimationInfo(state.time, animationName, state.speed));
		state.speed = 0.0f;
	}
	
	public void ResumePausedAnimations()
	{
		foreach (AnimationInfo info in _pausedAnimations)
		{
			// Skipping these keeps a later resume from rewinding a clip to its saved time.
			if (info.alreadyResumed)
				continue;
			
			AnimationState state = GetAnimation(info.animationName);
			
			if (state != null)
			{
				state.time = info.animationTime;
				state.speed = info.animationSpeed;
			}
			
			info.alreadyResumed = true;
		}
	}
	
	public void ClearPausedAndResumedAnimations()
	{
		_pausedAnimations.Clear();
	}
	
	public bool PlayTakeoffTrick(string trickName)
	{
		string animationName = trickName + GamePlayManager.instance.MirrorSuffix;
		
		// The length check comes first, so an empty trick name returns false without logging.
		if (trickName.Length <= 0 || FindAnimation(animationName) == null)
			return false;
		
		return playerAnimation.Play(animationName);
	}
	
	// held under the grabs (layer 0) until the landing
	public void PlayFinalAirIdleAnimation()
	{
		// The bike idle is never played mirrored.
		bool mirror = GamePlayManager.instance.MirrorAnimations && !GamePlayManager.instance.PlayingWithBike;
		string animationName = GamePlayManager.instance.PlayingWithBike ? "Air_Idle_Bike" : "Air_Idle";
		
		ChangeAnimationLayer(MirrorName(animationName, mirror), 0);
		PlayAnimation(animationName, mirror);
	}
	
	public void PlayLandingAnimation(E_GAME_PHASE phase)
	{
		CrossFadeAnimation(phase == E_GAME_PHASE.QUARTER ? "Landing_Quarter" : "Landing_Gap", GamePlayManager.instance.MirrorAnimations);
	}
	
	// the rider winds the upper body up for the spin the player prepares (0: back to straight)
	public void PlayUpperBodyRotation(float rotation, bool mirror)
	{
		// Only the sign of rotation counts: -540 and -10 both give -30 with upperBodyRotation 30,
		// and mirror turns that into +30.
		float side = rotation > 0.0f ? 1.0f : (rotation < 0.0f ? -1.0f : 0.0f);
		
		_targetUpperBodyAngle = side * (mirror ? -upperBodyRotation : upperBodyRotation);
	}
	
	// the wind-up is let go when the spin the takeoff started is over
	public void StartCheckingRotation(float rotation)
	{
		if (rotation == 0.0f)
			_targetUpperBodyAngle = 0.0f;
		else
			_checkingRotation = true;
	}
	
	public void PlayCameraAnimation(string animationName, float speed, float delay)
	{
		_cameraAnimationName = animationName;
		_cameraAnimationSpeed = speed;
		_cameraAnimationTime = Time.time + delay;
		
		// With no delay the clip starts now rather than on the next Update.
		if (delay <= 0.0f)
			PlayCameraAnimationNow();
	}
	
	private void PlayCameraAnimationNow()
	{
		AnimationState state = cameraAnimation[_cameraAnimationName];
		
		if (state == null)
		{
			MyDebug.LogError("Camera animation \"" + _cameraAnimationName + "\" not found!");
		}
		else
		{
			state.speed = _cameraAnimationSpeed;
			cameraAnimation.CrossFade(_cameraAnimationName);
		}
		
		// The name is cleared even when the clip is missing, so Update doesn't try again every
		// frame.
		_cameraAnimationName = null;
	}
}
