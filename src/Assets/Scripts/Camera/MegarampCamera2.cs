/*
 * Drives the gameplay camera each frame. It can chase one object with a position offset and ease
 * its aim toward another. When animated settings are on, it sets the speed of the camera's "Run"
 * animation from how far the player is ahead, and pulls the field of view in as the player
 * accelerates. Offsets, damping and the target field of view come from the MegarampCameraSettings
 * chosen through LoadSettings, while LoadAnimation plays the camera animation for each phase.
 * PerformAirSwitch queues air switches, and OnPostRender carries them out by flipping the player
 * and choosing the mirrored or plain air idle animation.
 */
using UnityEngine;
using System.Collections;

public class MegarampCamera2 : MonoBehaviour {
	
	public bool useAnimatedCameraSettings;
	
	public bool shouldFollow;
	public bool shouldLookAt;
	public bool useSlerp;
	
	public GameObject targetToFollow;
	public GameObject targetToLookAt;
	public GameObject bailLookAt;
	
	Vector3 _myTarget;
	
	public Vector3 axisToFollowRotation = new Vector3(1,1,1);
	
	private Vector3 _auxPos;
	private Vector3 _auxLookAt;
	/// <summary>
	/// Assigning through this property also snaps the eased look point to the new target, so the
	/// camera turns at once instead of easing across.
	/// </summary>
	public GameObject TargetToLookAt{
		set{
			targetToLookAt = value;
			_myTarget = targetToLookAt.transform.position;
		}
	}
	
	private float _auxLookAtDamp;
	private float _auxPositionDamp;
	
	public E_CAMERA_PHASE cinematicCameraPhase;
	public E_CAMERA_PHASE initialCameraPhase;
	
	public MegarampCameraSettings[] cameraSettings;
	public MegarampAnimationSettings[] cameraAnimations;
	
	public AnimatedCameraSettings animatedCameraSettings;
	
	private MegarampCameraSettings _currentSettings;
	private int _currentSettingsIdx;
	
	private Camera _camera;
	
	private string _debug;
	
	void Start () {
		_currentSettingsIdx = 0;
		_currentSettings = cameraSettings[_currentSettingsIdx];
		
		_myTarget = targetToLookAt.transform.position;
		_camera = gameObject.GetComponent<Camera>();
		// Start turns this flag on whatever the inspector holds, and GoIntoFollowPlayerMode may
		// change it later.
		animatedCameraSettings.shouldNotPassPassPlayer = true;
	}

	void Update () {
		
		if(shouldFollow)
		{
			_auxPos = targetToFollow.transform.position;
			_auxPos += _currentSettings.positionOffset;
			
			if(useSlerp)
				gameObject.transform.position = Vector3.Slerp(gameObject.transform.position, _auxPos, Time.deltaTime * _currentSettings.positionDamp);
			else
				gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, _auxPos, Time.deltaTime * _currentSettings.positionDamp);
		}
		
		if(shouldLookAt)
		{
			_auxLookAt = targetToLookAt.transform.position;
			_auxLookAt += _currentSettings.lookAtOffset;
			
			// Multiplying per axis lets a zero component pin that world coordinate of the look
			// point to 0. The default (1,1,1) leaves it unchanged.
			_auxLookAt.x *= axisToFollowRotation.x;
			_auxLookAt.y *= axisToFollowRotation.y;
			_auxLookAt.z *= axisToFollowRotation.z;
			
			if(useSlerp)
				_myTarget = Vector3.Slerp(_myTarget, _auxLookAt, Time.deltaTime * _currentSettings.lookAtDamp);
			else
				_myTarget = Vector3.Lerp(_myTarget, _auxLookAt, Time.deltaTime * _currentSettings.lookAtDamp);
			
			transform.LookAt(_myTarget);
		}
		
		
		if(useAnimatedCameraSettings)
		{
			// Distance is how far the player's physics body is ahead of the look target along z,
			// and a negative value clamps to 0.
			float distance = PhysicsManager.instance.characterPhysics.transform.position.z - targetToLookAt.transform.position.z;
			
			distance = Mathf.Clamp(distance, 0, animatedCameraSettings.maxDistance);
			
			// Speed scales linearly with distance. With maxDistance 10 and maxCameraSpeed 2, a 5
			// unit lead gives 1, and the clamp then raises it to at least minCameraSpeed.
			float cameraSpeed = (distance * animatedCameraSettings.maxCameraSpeed) / animatedCameraSettings.maxDistance;
			cameraSpeed = Mathf.Clamp(cameraSpeed, animatedCameraSettings.minCameraSpeed, animatedCameraSettings.maxCameraSpeed); 
			
			if(animatedCameraSettings.shouldNotPassPassPlayer)
				cameraSpeed = targetToFollow.transform.position.z + animatedCameraSettings.bailDistanceOffset > PhysicsManager.instance.characterModel.transform.position.z ? 0 : cameraSpeed;
			
			AnimationManager.instance.cameraAnimation["Run"].speed = cameraSpeed;
			
			float acceleration = PhysicsManager.instance.characterPhysics.rigidbody.velocity.z / Time.time;
			acceleration = Mathf.Clamp(acceleration, 0, animatedCameraSettings.maxAcc);
			
			// Maps acceleration 0..maxAcc linearly onto maxFov..maxFov/2. For example, maxFov 60
			// and maxAcc 4 with acceleration 2 gives 60 - 2*30/4 = 45.
			float targetFov = animatedCameraSettings.maxFov - (acceleration * (animatedCameraSettings.maxFov / 2) / animatedCameraSettings.maxAcc);
			
			// Writes into the selected settings object itself, which is the same reference held in
			// the cameraSettings array. It eases by a fixed 2.5% per frame rather than per second.
			_currentSettings.fieldOfView = Mathf.Lerp(_currentSettings.fieldOfView, targetFov, 0.025f);
			
			_debug = " speed: " + cameraSpeed;
		}
		
		// Every frame the real field of view eases toward the current settings, whether or not
		// animated settings are on.
		_camera.fov = Mathf.Lerp(_camera.fov, _currentSettings.fieldOfView, _currentSettings.fovDamp * Time.deltaTime);
	}
	
	void OnGUI()
	{
	}
	public E_CAMERA_PHASE CurrentCameraPhase{
		get { return _currentCameraPhase; }
	}
	private E_CAMERA_PHASE _currentCameraPhase;
	
	private bool _performAirSwitch;
	
	void OnPostRender()
	{		
		// Runs after the camera renders and clears the flag at the end, so each queued request
		// acts only once.
		if(_performAirSwitch)
		{
			if(GamePlayManager.instance.MirrorAnimations)
			{
				// With mirroring on, a gap phase or an IsShuveIt take-off ends mirroring and plays
				// the mirrored switch idle, flipping the player only outside the quarter phase.
				// Any other case flips the player to 0 and plays the mirrored idle.
				if(GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP || TrickManagerV2.IsShuveIt(GamePlayManager.instance.nameOfTakeOffTrickPerformed))
				{
					string newIdleAnimation = "Air_Idle_switch_edited_mirror";
					
					if(GamePlayManager.instance.GamePhase != E_GAME_PHASE.QUARTER)
						PhysicsManager.instance.FlipPlayer(0);
					
					AnimationManager.instance.PlayAnimation(newIdleAnimation);
					GamePlayManager.instance.MirrorAnimations = false;
				}
				else
				{
					PhysicsManager.instance.FlipPlayer(0);
					AnimationManager.instance.PlayAnimation("Air_Idle_mirror");
				}
			}
			else
			{
				// Without mirroring, an IsShuveIt take-off keeps the player's facing and toggles
				// mirroring. Otherwise the player is flipped to 180, and only in the gap phase
				// does mirroring toggle along with the switch idle.
				if(TrickManagerV2.IsShuveIt(GamePlayManager.instance.nameOfTakeOffTrickPerformed))
				{
					AnimationManager.instance.PlayAnimation("Air_Idle_switch_edited");
					GamePlayManager.instance.MirrorAnimations = !GamePlayManager.instance.MirrorAnimations;							//Toggle mirrorAnimations
				}
				else
				{
					PhysicsManager.instance.FlipPlayer(180);
					if(GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP)
					{
						AnimationManager.instance.PlayAnimation("Air_Idle_switch_edited");
						GamePlayManager.instance.MirrorAnimations = !GamePlayManager.instance.MirrorAnimations;
					}
					else
						AnimationManager.instance.PlayAnimation("Air_Idle");
				}
			}
			
			_performAirSwitch = false;
		}
	}
	
	public void PerformAirSwitch(float delay, bool shouldStopAnimations)
	{
		if(shouldStopAnimations)
			AnimationManager.instance.StopAllAnimations(0);
		
		// A non-positive delay queues the switch for the next OnPostRender. Only the delayed path
		// also sets canPerformGrab.
		if(delay <= 0)
			_performAirSwitch = true;
		else
			StartCoroutine(PerformAirSwitchAux(delay));
	}
	
	IEnumerator PerformAirSwitchAux(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		MyDebug.Log("Performing air switch...");
		
		_performAirSwitch = true;
		GamePlayManager.instance.canPerformGrab = true;
		yield return new WaitForSeconds(0.1f);
	}
	
	public void LoadSettings(MegarampCameraSettings settings)
	{
		_currentSettings = settings;
	}
	
	public void LoadSettings(string settingsName)
	{
		foreach(MegarampCameraSettings settings in cameraSettings)
		{
			// The first settings with a matching name win, and an unknown name leaves the current
			// settings in place.
			if(settings.settingsName.Equals(settingsName))
			{
				_currentSettings = settings;
				return;
			}
		}
	}
	
	public void LoadAnimation(E_CAMERA_PHASE phase)
	{
		
		int index = (int)phase;
		// On a bike the RUN phase uses the entry right after RUN's own, so cameraAnimations needs
		// that extra slot after RUN.
		if(GamePlayManager.instance.PlayingWithBike && phase == E_CAMERA_PHASE.RUN)
			index++;
		
		// An out-of-range index logs an error and returns before _currentCameraPhase changes.
		if(index < 0 || index >= cameraAnimations.Length)
		{
			MyDebug.LogError("Camera animation is not valid or not defined!");
			return;
		}
		
		MegarampAnimationSettings animationSettings = cameraAnimations[index];
		
		// Strips " BMX" and " Skate" from the stored name so that both variants play the same
		// camera clip.
		AnimationManager.instance.PlayCameraAnimation(animationSettings.animationName.Replace(" BMX", string.Empty).Replace(" Skate", string.Empty), animationSettings.animationSpeed, animationSettings.animationDelay);
		
		_debug = animationSettings.animationName;
		
		_currentCameraPhase = phase;
		
	}
	
	public void GoIntoFollowPlayerMode(float delay, bool shouldNotPassPlayer)
	{
		StartCoroutine(GoIntoFollowPlayerModeAux(delay, shouldNotPassPlayer));
	}
	
	IEnumerator GoIntoFollowPlayerModeAux(float delay, bool shouldNotPassPlayer)
	{
		yield return new WaitForSeconds(delay);
		
		animatedCameraSettings.shouldNotPassPassPlayer = shouldNotPassPlayer;
		animatedCameraSettings.bailDistanceOffset = 10;
		// Assigns the field rather than the TargetToLookAt property, so the look point eases over
		// from the old target instead of snapping.
		targetToLookAt = bailLookAt;
	}
}
