/*
 * Spawns the rider prefab for the saved or default gender, wires its named children into the
 * camera, animation and sound managers, applies the saved outfit and skin, and shows either the
 * bike or the skate model. It also offers helpers that push, rotate, clamp, shake and scale
 * GameObjects through their rigidbodies and transforms. Start does the setup once: SetGender, then
 * UpdatePlayerAspect, then it freezes the ragdoll bodies until ActivateRagdoll releases them.
 * FixedUpdate runs the gradual speed-up and the timed velocity effects started by LerpVelocity and
 * SetForwardSpeed. Those two share _target, _startTime and _duration, so calling either one
 * restarts the window for both. The other timed effects run as coroutines, and most of them
 * measure time with Time.realtimeSinceStartup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PhysicsManager : MonoBehaviour 
{
	/// <summary>
	/// Chooses which vehicle model ActivateBikeOrSkate shows.
	/// </summary>
	public enum E_BIKE_OR_SKATE : byte
	{
		BIKE,
		SKATE
	}

    public string debug;

	/// <summary>
	/// Per-axis velocity limit applied during the gradual speed-up; forward (z) speed is clamped to
	/// 0..speedCap, so the speed-up can never push the rider backwards.
	/// </summary>
	public float		speedCap;

	public	GameObject	male;
	public	GameObject	female;

	/// <summary>
	/// SetGender fills character, characterModel, both physics roots and both models from the
	/// spawned prefab. characterPhysics, characterToFollow and rampColliders are read here but
	/// never assigned by this class.
	/// </summary>
	public	GameObject	character;
	public	GameObject	characterModel;
	public	GameObject	characterPhysics;
	public	GameObject	characterToFollow;
	public	GameObject	skatePhysics;

	public	GameObject	bikePhysics;
	public	GameObject	rampColliders;

	public	GameObject	skateModel;
	public	GameObject	bikeModel;

	/// <summary>
	/// Amount that StartRotation adds; OnCompleteRotation resets it to zero.
	/// </summary>
	public	Vector3		targetEulerAngles;

	/// <summary>
	/// Target orientation and object of the current tween, kept so OnCompleteRotation can snap to
	/// exact angles when the tween ends.
	/// </summary>
	private Vector3 _tempEuler;
	private GameObject _tempObject;
	public bool _shouldSpeedUp;

	private PlayerPreferencesRevamp _playerPreferences;

	/// <summary>
	/// State of the FixedUpdate velocity effects. A new LerpVelocity or SetForwardSpeed call
	/// overwrites the previous target and window.
	/// </summary>
	private float _startTime;
	private GameObject _target;
	private Vector3 _newVelocity;
	private float _newForwardSpeed;
	private float _lerpSpeed;
	private float _duration;
	public bool _shouldLerpSpeed;
	public bool _shouldSetForwardSpeed;

	private static PhysicsManager _instance = null;
	/// <summary>
	/// Returns the instance that the constructor registered, so the most recently constructed
	/// component wins.
	/// </summary>
	public static PhysicsManager instance
	{
		get
		{
			if(_instance==null)
			{
				_instance = new PhysicsManager();
			}
			
			return _instance;
		}
	}

	private bool _playingAsMale;
	public bool PlayingAsMale
	{
		get{ return _playingAsMale;}
	}
	
	/// <summary>
	/// Registers this component as the shared instance as soon as it is constructed.
	/// </summary>
	public PhysicsManager()
	{
		_instance = this;
	}

	#region MonoBehaviour

	// Use this for initialization
	void Start ()
	{
		_playerPreferences = Global.playerPrefsRevamp;

		// Without saved preferences the gender falls back to the debug constant, and no outfit or
		// skin is applied.
		if(_playerPreferences != null)
		{
			_playerPreferences.Load();
			SetGender(_playerPreferences.isMale);
			string[] savedCharacter = GetSavedCharacter(_playerPreferences);
			UpdatePlayerAspect(savedCharacter, _playerPreferences.isMale);
		}
		else
		{
			SetGender(Global.DEBUG_START_WITH_MALE);
		}

		// Makes every ragdoll body kinematic so it follows the animation until ActivateRagdoll
		// turns it loose.
		ChangeAllRigidbodiesState(characterModel, true, true);

		foreach(Rigidbody body in characterModel.GetComponentsInChildren<Rigidbody>())
		{
			body.mass = 0.001f;
			body.angularDrag = 0;
		}

		// Disables all limb colliders first; the next step re-enables the root BoxCollider,
		// because GetComponentsInChildren includes the root itself. This leaves the root box as
		// the only active collider.
		foreach(Collider col in PhysicsManager.instance.characterModel.GetComponentsInChildren<Collider>())
		{
			col.enabled = false;
		}

		characterModel.GetComponent<BoxCollider>().enabled = true;

		// Applied after SetGender, because the bike and skate models only exist once the prefab is
		// spawned.
		ActivateBikeOrSkate(GamePlayManager.instance.PlayingWithBike ? E_BIKE_OR_SKATE.BIKE : E_BIKE_OR_SKATE.SKATE);
	}
	
	void FixedUpdate ()
	{
		if(_shouldSpeedUp && !characterPhysics.rigidbody.isKinematic)
		{
			// In PRE_QUARTER the multiplier is 1, so the lerp holds velocity unchanged. Otherwise,
			// with fixedDeltaTime 0.02, the factor is 0.1, so a z speed of 10 becomes 10 + 0.1 ×
			// (10.6 − 10) = 10.06 per step until speedCap.
			float velocityMultiplier = GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_QUARTER ? 1f : 1.06f; // velocity multiplier
			float lerpSpeed = 5; 

			Vector3 finalSpeed = Vector3.Lerp(characterPhysics.rigidbody.velocity, velocityMultiplier * characterPhysics.rigidbody.velocity, lerpSpeed * Time.fixedDeltaTime);

			finalSpeed.x = Mathf.Clamp(finalSpeed.x, -speedCap, speedCap);
			finalSpeed.y = Mathf.Clamp(finalSpeed.y, -speedCap, speedCap);
			finalSpeed.z = Mathf.Clamp(finalSpeed.z, 0, speedCap);

			characterPhysics.rigidbody.velocity = finalSpeed;
		}

		// Only time is checked here, not whether the target is still valid. Kinematic bodies are
		// skipped inside the loop.
		if(_shouldLerpSpeed && Time.realtimeSinceStartup < _startTime + _duration)
		{
			foreach(Rigidbody body in _target.transform.GetComponentsInChildren<Rigidbody>())
			{
				if(!body.isKinematic)
				{
					body.velocity = Vector3.Lerp(body.velocity, _newVelocity, _lerpSpeed * Time.fixedDeltaTime);
				}
			}
		}

		// Only y and z move toward speed × forward, and x is left alone. The fixed factor of 0.01
		// ignores the step length: at speed 20 facing (0,0,1), a z of 10 becomes 10.1.
		if(_shouldSetForwardSpeed && Time.realtimeSinceStartup < _startTime + _duration && !_target.transform.rigidbody.isKinematic)
		{
			Vector3 dir = _target.transform.forward;
			Vector3 newSpeed = _target.transform.rigidbody.velocity;
			newSpeed.y = Mathf.Lerp(newSpeed.y, _newForwardSpeed * dir.y, 0.01f);
			newSpeed.z = Mathf.Lerp(newSpeed.z, _newForwardSpeed * dir.z, 0.01f);
			_target.rigidbody.velocity = newSpeed;
		}

		// Clears both flags once the window has passed. Because _startTime and _duration start at
		// zero, this already runs on the first step.
		if(Time.realtimeSinceStartup > _startTime + _duration)
		{
			_shouldLerpSpeed = false;
			_shouldSetForwardSpeed = false;
		}
	}

	void OnGUI()
	{
	}
	#endregion

	#region Others
	/// <summary>
	/// The prefab must contain children with exactly these names. GetChildWithName returns null for
	/// a missing one, and the chained .transform or GetComponent calls then throw.
	/// </summary>
	private void SetGender(bool playingAsMale)
	{
		GameObject tempCharacter = playingAsMale ? (GameObject)Instantiate(Resources.Load("Character Male")) : 
			(GameObject)Instantiate(Resources.Load("Character Female"));

		character = tempCharacter;
		characterModel = GetChildWithName(character, "Root");

		// Exact-name matching keeps "Physics_Root 1" (skate) apart from "Physics_Root" (bike).
		skatePhysics = GetChildWithName(character, "Physics_Root 1");
		bikePhysics = GetChildWithName(character, "Physics_Root");

		bikeModel = GetChildWithName(character, "BMX_CTRL");
		skateModel = GetChildWithName(character, "Skateboard_CTRL");

		GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().bailLookAt = GetChildWithName(character, "Hips");

		GamePlayManager.instance.blobShadowProjector = GetChildWithName(character, "Blob Shadow Projector").GetComponent<Projector>();

		// The arrays are rebuilt on every call, so the animation manager always points at the
		// newest spawned character.
		AnimationManager.instance.playerUpperBody = new Transform[3];
		AnimationManager.instance.playerUpperBody[0] = GetChildWithName(character, "Spine").transform;
		AnimationManager.instance.playerUpperBody[1] = GetChildWithName(character, "LeftUpLegWind").transform;
		AnimationManager.instance.playerUpperBody[2] = GetChildWithName(character, "RightUpLegWind").transform;

		AnimationManager.instance.playerLowerBody = new Transform[2];
		AnimationManager.instance.playerLowerBody[0] = GetChildWithName(character, "Hips").transform;
		AnimationManager.instance.playerLowerBody[1] = GetChildWithName(character, "Skateboard_CTRL").transform;

		AnimationManager.instance.playerAnimation = tempCharacter.GetComponent<Animation>();

		// UpdatePlayerAspect reads this field rather than its own parameter, so SetGender must run
		// first.
		_playingAsMale = playingAsMale;

		SoundManager.instance.SetParent(characterModel);
	}

	/// <summary>
	/// Builds the eight outfit part names from preferences. For non-male riders the hair preference
	/// is left out of the list.
	/// </summary>
	private string[] GetSavedCharacter(PlayerPreferencesRevamp playerPreferences)
	{
		string[] aspect = new string[8];
		aspect[0] = playerPreferences.face;
		aspect[1] = playerPreferences.eyes;
		aspect[2] = playerPreferences.isMale ? playerPreferences.hair : string.Empty;
		aspect[3] = playerPreferences.shoes;
		aspect[4] = playerPreferences.torso;
		aspect[5] = playerPreferences.helmet;
		aspect[6] = playerPreferences.pants;
		aspect[7] = playerPreferences.hairHelmet;

		return aspect;
	}

	/// <summary>
	/// Each attire name is checked against the saved parts: a matching child is shown, any other is
	/// hidden, and names the prefab lacks are skipped. Hidden children are then invisible to
	/// GetChildWithName, because it does not search inactive objects.
	/// </summary>
	private void UpdatePlayerAspect(string[] aspect, bool playingAsMale)
	{
		string[] attireNames = new string[]{"face01", "face02", "face03", 
			"hair01", "hair03", 
			"helmet_01", "helmet_02",
			"legs_01", "legs02", "legs03",
			"shoes_01",
			"torso01",  "torso02",  "torso03",  "torso04", "torso05",
			"eyes01",  	"eyes02",	"eyes03",
			"helmet01", "helmet02",
			"Hair01", 	"Hair02", 	"Hair03",
			"Hair01Helmet01", "Hair01Helmet02", 
			"Hair02Helmet01", "Hair02Helmet02", 
			"Hair03Helmet01","Hair03Helmet02",
			"legs01", "legs02", "legs03",
			"eyes04", "eyes05", "eyes06",
			"shoes"};

		bool use = false;
		foreach(string attireName in attireNames)
		{
			use = false;
			foreach(string name in aspect)
			{
				if(attireName.Equals(name))
				{
					use = true;
					break;
				}
			}

			GameObject foundChild = GetChildWithName(character, attireName);
			if(foundChild != null)
			{
				foundChild.SetActive(use);
			}
		}


		// Transform.Find with a plain name searches only direct children, so pants and torso must
		// sit directly under the character.
		Transform pants = character.transform.Find(_playerPreferences.pants);
		Transform torso = character.transform.Find(_playerPreferences.torso);

		Dictionary<string, string> skinsDictionary = new Dictionary<string, string>()
		{
			{"malecaucasian", "rider_boy_body_01"},
			{"maleblack", "rider_boy_body_02"},
			{"maleasian", "rider_boy_body_03"},
			{"femalecaucasian", "rider_girl_body_01"},
			{"femaleblack", "rider_girl_body_02"},
			{"femaleasian", "rider_girl_body_03"}
		};

		// The key joins gender and charType, for example male + "asian" gives "maleasian" and
		// texture rider_boy_body_03. A charType outside the three listed values makes the
		// dictionary indexer throw.
		string keyGender = _playingAsMale ? "male" + _playerPreferences.charType : "female" + _playerPreferences.charType;

		Material[] materials = pants.GetComponent<SkinnedMeshRenderer>().materials;
		// Only the first material whose name contains "body" gets the skin texture, on each
		// renderer.
		for(int i = 0; i < materials.Length; i++)
		{
			if(materials[i].name.Contains("body"))
			{
				materials[i].mainTexture = (Texture)Resources.Load(skinsDictionary[keyGender]);
				break;
			}
		}

		materials = torso.GetComponent<SkinnedMeshRenderer>().materials;
		for(int i = 0; i < materials.Length; i++)
		{
			if(materials[i].name.Contains("body"))
			{
				materials[i].mainTexture = (Texture)Resources.Load(skinsDictionary[keyGender]);
				break;
			}
		}
	}

	/// <summary>
	/// A zero rotation is ignored. Otherwise the y and z spin of characterPhysics is removed, so
	/// only x spin survives, and follow damping is raised to 16 until OnCompleteRotation restores
	/// 8.
	/// </summary>
	public void AddRotationToObject(GameObject obj, Vector3 rotation, float duration)
	{
		MyDebug.LogError("Adding rotation of " + rotation + " with duration of " + duration);

		if(rotation == Vector3.zero)
			return;

		if(characterPhysics.rigidbody != null && !characterPhysics.rigidbody.isKinematic)
		{
			Vector3 angVel = characterPhysics.rigidbody.angularVelocity;
			angVel.y = 0;
			angVel.z = 0;
			characterPhysics.rigidbody.angularVelocity = angVel;
		}
		characterModel.GetComponent<MySmoothFollow>().rotationDamp = 16;
		_tempObject = obj;
		// The final local Euler angles are stored so the end of the tween can snap to them.
		_tempEuler = _tempObject.transform.localRotation.eulerAngles + rotation;
		GamePlayManager.instance.CharacterIsRotating = true;

		// iTween calls back by method name on this GameObject, so renaming OnCompleteRotation
		// breaks the callback silently.
		iTween.RotateAdd(obj, iTween.Hash("amount", rotation, "time", 
				duration, 
				"oncompletetarget", this.gameObject, 
				"oncomplete", "OnCompleteRotation", 
				"space", Space.Self));

		// CharacterIsRotating clears halfway through: with duration 3 the flag drops at 1.5 s
		// while the tween runs until 3 s. Invoke counts scaled time.
		Invoke ("OnCompleteRotationAux", Mathf.Clamp(duration / 2, 0, duration));
	}

	/// <summary>
	/// Snaps to the stored angles to remove tween drift, then clears the pending rotation.
	/// </summary>
	private void OnCompleteRotation()
	{
		characterModel.GetComponent<MySmoothFollow>().rotationDamp = 8;

		Quaternion targetRotation = _tempObject.transform.localRotation;
		targetRotation.eulerAngles = _tempEuler;
		_tempObject.transform.localRotation = targetRotation;
		_tempEuler = Vector3.zero;
		targetEulerAngles = Vector3.zero;

		// In the GAP phase, while rotation input is still held, this queues a 0.5 s correction
		// toward gapXRotation. DeltaAngle gives the shortest signed turn, so x 350 with a target
		// of 10 gives +20, not −340.
		if(GamePlayManager.instance.GamePhase == E_GAME_PHASE.GAP && GameInputManager.instance.PlayerRotation != 0)
		{
			Vector3 rot = Vector3.zero;
			rot.x = Mathf.DeltaAngle(characterPhysics.transform.rotation.eulerAngles.x, GamePlayManager.instance.gapXRotation);
			PhysicsManager.instance.AddRotationToObject(PhysicsManager.instance.characterPhysics, rot, 0.5f);
		}
	}

	private void OnCompleteRotationAux()
	{
		GamePlayManager.instance.CharacterIsRotating = false;		
	}

	/// <summary>
	/// Adds the Euler offset at once in local or world space. The read-back angles are in 0..360,
	/// so (0,350,0) + (0,20,0) becomes yaw 370, which is the same as 10.
	/// </summary>
	public void AddRotationToObjectNow(GameObject obj, Vector3 targetEuler, bool useLocalRotation)
	{
		Quaternion rotation = useLocalRotation ? obj.transform.localRotation : obj.transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler += targetEuler;
		rotation.eulerAngles = euler;

		if(useLocalRotation)
		{
			obj.transform.localRotation = rotation;
		}
		else
		{
			obj.transform.rotation = rotation;
		}
	}

	/// <summary>
	/// Overwrites the orientation instead of adding to it.
	/// </summary>
	public void SetRotationOfObjectTo(GameObject obj, Vector3 targetEuler, bool useLocalRotation)
	{
		Quaternion rotation = useLocalRotation ? obj.transform.localRotation : obj.transform.rotation;
		rotation.eulerAngles = targetEuler;

		if(useLocalRotation)
		{
			obj.transform.localRotation = rotation;
		}
		else
		{
			obj.transform.rotation = rotation;
		}
	}

	/// <summary>
	/// This overload is chosen by the float third argument. It starts a linear tween that ignores
	/// time scale and finishes through the same OnCompleteRotation, using the object's current
	/// world Euler angles as _tempEuler.
	/// </summary>
	private void SetRotationOfObjectTo(GameObject obj, Vector3 rotation, float duration)
	{
		if(rotation == Vector3.zero)
			return;
		
		MyDebug.LogError("Setting rotation of " + rotation + " with duration of " + duration);
		
		if(characterPhysics.rigidbody != null && !characterPhysics.rigidbody.isKinematic)
		{
			Vector3 angVel = characterPhysics.rigidbody.angularVelocity;
			angVel.y = 0;
			angVel.z = 0;
			characterPhysics.rigidbody.angularVelocity = angVel;
		}
		characterModel.GetComponent<MySmoothFollow>().rotationDamp = 16;
		_tempObject = obj;
		_tempEuler = obj.transform.rotation.eulerAngles;
		
		iTween.RotateTo(obj, iTween.Hash("amount", 
				rotation, "time", 
				duration, 
				"oncompletetarget", 
				this.gameObject, "oncomplete", 
				"OnCompleteRotation", 
				"space", 
				Space.Self, 
				"ignoretimescale", 
				true, 
				"easetype", 
				iTween.EaseType.linear));
	}

	/// <summary>
	/// Like the helpers below, this touches only non-kinematic bodies in obj and its descendants;
	/// kinematic ones are skipped silently.
	/// </summary>
	public void AddForceTo(GameObject obj, Vector3 forceToAdd)
	{
		foreach(Rigidbody r in obj.GetComponentsInChildren<Rigidbody>())
		{
			if(!r.isKinematic)
			{
				r.AddForce(forceToAdd);
			}
		}
	}

	public void AddAngularVelocityTo(GameObject obj, Vector3 velocityToAdd)
	{
		MyDebug.Log("Added angular velocity of " + velocityToAdd + " to " + obj.transform.name);
		foreach(Rigidbody r in obj.GetComponentsInChildren<Rigidbody>())
		{
			if(!r.isKinematic)
			{
				r.angularVelocity += velocityToAdd;
			}
		}
	}

	public void SetVelocity(GameObject obj, Vector3 newVelocity)
	{
		foreach(Rigidbody r in obj.GetComponentsInChildren<Rigidbody>())
		{
			if(!r.isKinematic)
			{
				r.velocity = newVelocity;
			}
		}
	}

	public void SetAngularVelocity(GameObject obj, Vector3 newVelocity)
	{
		foreach(Rigidbody r in obj.GetComponentsInChildren<Rigidbody>())
		{
			if(!r.isKinematic)
			{
				r.angularVelocity = newVelocity;
			}
		}
	}

	/// <summary>
	/// Only stores the parameters; FixedUpdate does the work. With lerpSpeed 5 and step 0.02, each
	/// step closes 10% of the remaining gap.
	/// </summary>
	public void LerpVelocity(GameObject obj, Vector3 newVelocity, float lerpSpeed, float duration)
	{
		MyDebug.Log("Lerping velocity of " + obj.transform.name + " to " + 
			newVelocity + " for " + duration);		

		_startTime = Time.realtimeSinceStartup;
		_target = obj;
		_newVelocity = newVelocity;
		_lerpSpeed = lerpSpeed;
		_duration = duration;
		_shouldLerpSpeed = true;
	}

	/// <summary>
	/// Applies to every body, kinematic or not.
	/// </summary>
	public void SetConstraints(GameObject obj, RigidbodyConstraints constraints)
	{
		foreach(Rigidbody r in obj.GetComponentsInChildren<Rigidbody>())
		{
			r.constraints = constraints;
		}
	}

	public void ActivateRagdoll(float delay)
	{
		// Invoke by name resolves to the parameterless overload below.
		Invoke("ActivateRagdoll", delay);
	}

	/// <summary>
	/// Reverses Start's setup: limb colliders on, the root box off, and bodies made dynamic with
	/// continuous collision. Setting the velocity of characterPhysics last lets the ragdoll keep
	/// the rider's momentum.
	/// </summary>
	public void ActivateRagdoll()
	{
		Debug.Log("Ragdoll activated!");
		AnimationManager.instance.StopAllAnimations(0f);
		
		foreach(Collider col in characterModel.GetComponentsInChildren<Collider>())
		{
			col.enabled = true;
		}

		instance.characterModel.GetComponent<BoxCollider>().isTrigger = true;
		instance.characterModel.GetComponent<BoxCollider>().enabled = false;

		foreach(Rigidbody body in characterModel.GetComponentsInChildren<Rigidbody>())
		{
			body.mass = 0.1f;
			body.isKinematic = false;
			body.useGravity = true;
			body.collisionDetectionMode = CollisionDetectionMode.Continuous;
		}
		PhysicsManager.instance.SetVelocity(characterModel, characterPhysics.rigidbody.velocity);
	}

	public void ActivateLandingActions()
	{
		characterModel.GetComponent<PlayerActions>().shouldTrigger = true;
	}

	/// <summary>
	/// state sets isKinematic, so true freezes the bodies.
	/// </summary>
	public void ChangeAllRigidbodiesState(GameObject obj, bool state, bool useGravity)
	{
		Rigidbody[] bodies = obj.GetComponentsInChildren<Rigidbody>();
		MyDebug.Log("Changing the state of " + bodies.Length + " rigidbodies of " + obj.transform.name + " to " + state);
		
		foreach(Rigidbody body in bodies)
		{
			body.isKinematic = state;
			body.useGravity = useGravity;
		}
	}

	/// <summary>
	/// With targetEulerAngles still zero, AddRotationToObject returns at once.
	/// </summary>
	public void StartRotation()
	{
		MyDebug.Log("Starting rotation... Player defined");
		AddRotationToObject(characterToFollow, targetEulerAngles, 3);
	}

	public void ActivateGradualSpeedUp(bool activate)
	{
		MyDebug.Log("Gradual speed up is active? " + activate);
		_shouldSpeedUp = activate;
	}

	/// <summary>
	/// Enumerating a Transform yields only direct children, so only those children of rampColliders
	/// count. The match is by name only.
	/// </summary>
	public bool CollidedWithRamp(Collider col)
	{
		foreach(Transform t in rampColliders.GetComponent<Transform>())
		{
			if(t.name.Equals(col.name))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Overload for collision callbacks, which receive a Collision instead of a Collider.
	/// </summary>
	public bool CollidedWithRamp(Collision col)
	{
		foreach(Transform t in rampColliders.GetComponent<Transform>())
		{
			if(t.name.Equals(col.transform.name))
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Null objects and objects without a rigidbody are logged and ignored, because the coroutine
	/// reads the rigidbody every tick.
	/// </summary>
	public void ClampAngularVelocity(GameObject obj, float clampValue, float clampDuration)
	{
		if(obj == null || obj.transform.rigidbody == null)
		{
			MyDebug.LogError("Angular velocity of " + (obj == null ? "null" : obj.transform.name) + " could not be clamped!");
			return;
		}

		StartCoroutine(ClampAngularVelocityAux(obj, clampValue, clampDuration));
	}
	
	/// <summary>
	/// Clamps each axis to ±clampValue until the time runs out or the body becomes kinematic.
	/// Scaling the wait by timeScale keeps the ticks near 0.01 real seconds: at 0.5 it waits 0.005
	/// game seconds.
	/// </summary>
	private IEnumerator ClampAngularVelocityAux (GameObject obj, float clampValue, float clampDuration)
	{		
		float startTime = Time.realtimeSinceStartup;
		
		while(Time.realtimeSinceStartup < startTime + clampDuration && !obj.transform.rigidbody.isKinematic)
		{
			Vector3 angVel = obj.transform.rigidbody.angularVelocity;
			angVel.x = Mathf.Clamp(angVel.x, -clampValue, clampValue);
			angVel.y = Mathf.Clamp(angVel.y, -clampValue, clampValue);
			angVel.z = Mathf.Clamp(angVel.z, -clampValue, clampValue);
			obj.transform.rigidbody.angularVelocity = angVel;
			
			yield return new WaitForSeconds(0.01f * Time.timeScale);
		}
		
		yield return 1;
	}

	public void ClampXRotation(GameObject obj, float clampValueMin, float clampValueMax, float clampDuration)
	{
		if(obj == null)
		{
			MyDebug.LogError("Rotation of null could not be clamped!");
			return;
		}
		
		StartCoroutine(ClampXRotationAux(obj, clampValueMin, clampValueMax, clampDuration));
	}

	/// <summary>
	/// eulerAngles.x is read in 0..360, so the limits must use that range. With limits of −30..30,
	/// a tilt of 350 (−10) clamps to 30.
	/// </summary>
	private IEnumerator ClampXRotationAux (GameObject obj, float clampValueMin, float clampValueMax, float clampDuration)
	{		
		float startTime = Time.realtimeSinceStartup;
		
		while(Time.realtimeSinceStartup < startTime + clampDuration)
		{
			Vector3 rotation = obj.transform.localRotation.eulerAngles;;
			rotation.x = Mathf.Clamp(rotation.x, clampValueMin, clampValueMax);
			obj.transform.localRotation = Quaternion.Euler(rotation);
			
			yield return new WaitForSeconds(0.01f * Time.timeScale);
		}
		
		yield return 1;
	}

	public void LockAngularVelocity(GameObject obj, Vector3 newAngularVelocity, float lockDuration)
	{
		if(obj == null || obj.transform.rigidbody == null)
		{
			MyDebug.LogError("Angular velocity of " + (obj == null ? "null" : obj.transform.name) + " could not be locked!");
			return;
		}
		
		StartCoroutine(LockAngularVelocityAux(obj, newAngularVelocity, lockDuration));
	}
	
	/// <summary>
	/// Rewrites the same angular velocity every tick, overriding collisions and forces until time
	/// ends or the body turns kinematic.
	/// </summary>
	private IEnumerator LockAngularVelocityAux (GameObject obj, Vector3 newAngularVelocity, float lockDuration)
	{		
		float startTime = Time.realtimeSinceStartup;
		
		while(Time.realtimeSinceStartup < startTime + lockDuration && !obj.transform.rigidbody.isKinematic)
		{
			obj.transform.rigidbody.angularVelocity = newAngularVelocity;
			
			yield return new WaitForSeconds(0.01f * Time.timeScale);
		}
		
		yield return 1;
	}

	/// <summary>
	/// Searches depth-first, including obj itself, and returns the first exact match or null.
	/// Inactive children are not searched.
	/// </summary>
	private GameObject GetChildWithName(GameObject obj, string childName) 
	{
		foreach (Transform child in obj.GetComponentsInChildren<Transform>())
		{
			if(child.name.Equals(childName))
				return child.gameObject;
		}
		
		return null;
	}
	
	/// <summary>
	/// The window is fixed at 2.5 s and shares _target and _startTime with LerpVelocity.
	/// </summary>
	public void SetForwardSpeed(GameObject obj, float newForwardSpeed)
	{
		MyDebug.Log("New forward speed: " + newForwardSpeed);
		_target = obj;
		_newForwardSpeed = newForwardSpeed;
		_shouldSetForwardSpeed = true;
		_duration = 2.5f;
		_startTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// A coroutine form of the forward-speed step, timed in game time rather than real time.
	/// </summary>
	private IEnumerator SetForwardSpeedAux (GameObject obj, float newForwardSpeed)
	{		
		float duration = 2.5f;
		float startTime = Time.time;
		while(Time.time < startTime + duration)
		{
			Vector3 dir = obj.transform.forward;
			Vector3 newSpeed = obj.transform.rigidbody.velocity;
			newSpeed.y = Mathf.Lerp(newSpeed.y, newForwardSpeed * dir.y, 0.01f);
			newSpeed.z = Mathf.Lerp(newSpeed.z, newForwardSpeed * dir.z, 0.01f);
			obj.rigidbody.velocity = newSpeed;

			yield return new WaitForSeconds(0.01f * Time.timeScale);
		}
		
		yield return 1;
	}

	/// <summary>
	/// SetActiveRecursively switches each model together with all of its children.
	/// </summary>
	public void ActivateBikeOrSkate(E_BIKE_OR_SKATE bikeOrSkate)
	{
		if(bikeOrSkate == E_BIKE_OR_SKATE.BIKE)
		{
			skateModel.SetActiveRecursively(false);
			bikeModel.SetActiveRecursively(true);
		}
		else
		{
			skateModel.SetActiveRecursively(true);
			bikeModel.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Mirrors pitch and sets yaw, then gives the model the same world rotation. For example, x 20
	/// becomes −20, read back later as 340.
	/// </summary>
	public  void FlipPlayer(float yRot)
	{
		Vector3 newRot = characterToFollow.transform.rotation.eulerAngles;
		newRot.x *= -1;
		newRot.y = yRot;
		characterToFollow.transform.rotation = Quaternion.Euler(newRot);
		characterModel.transform.rotation = Quaternion.Euler(newRot);
	}

	public void LerpToPos(GameObject obj, Vector3 pos, float lerpSpeed)
	{
		StartCoroutine(LerpToPosAux(obj, pos, lerpSpeed));
	}

	/// <summary>
	/// For 0.5 s of game time, each tick moves lerpSpeed of the remaining distance: 0.2 closes 20%
	/// per tick. The total depends on the frame rate.
	/// </summary>
	private IEnumerator LerpToPosAux(GameObject obj, Vector3 pos, float lerpSpeed)
	{
		float lerpDuration = 0.5f;
		float endTime = Time.time + lerpDuration;
		while (Time.time < endTime)
		{	
			obj.transform.position = Vector3.Lerp(obj.transform.position, pos, lerpSpeed);
			yield return new WaitForSeconds(0.001f * Time.timeScale);
		}
		
		yield return 1;
	}

	/// <summary>
	/// Starting the coroutine by name allows only one argument, so the values are packed into an
	/// array.
	/// </summary>
	public void ShakeObject(GameObject obj, Vector3 direction, float duration, float interval)
	{
		object[] parameters = new object[]{obj, direction, duration, interval};
		StartCoroutine("ShakeObjectAux", parameters);
	}
	
	private IEnumerator ShakeObjectAux(object[] objects)
	{		
		GameObject obj = (GameObject)objects[0];
		Vector3 direction = (Vector3)objects[1];
		float duration = (float)objects[2];
		float interval = (float)objects[3];

		float startTime = Time.realtimeSinceStartup;
		// Absolute values keep each Random.Range minimum at or below its maximum.
		direction = new Vector3(Mathf.Abs(direction.x), Mathf.Abs(direction.y), Mathf.Abs(direction.z));
		Vector3 offset = new Vector3(Random.Range(-direction.x, direction.x), Random.Range(-direction.y, direction.y), Random.Range(-direction.z, direction.z));
		bool alreadySwitched = true;

		Vector3 originalPos = obj.transform.position;
		while(Time.realtimeSinceStartup <= startTime + duration)
		{
			yield return new WaitForSeconds(interval);

			// Ticks alternate between a fresh random offset and the saved position. Any movement
			// of the object by other code during the shake is overwritten, and the object ends at
			// its start position.
			if(alreadySwitched)
			{
				offset = new Vector3(Random.Range(-direction.x, direction.x), Random.Range(-direction.y, direction.y), Random.Range(-direction.z, direction.z));
				obj.transform.position += offset;
				alreadySwitched = false;
			}
			else
			{
				obj.transform.position = originalPos;
				alreadySwitched = true;
			}
		}

		obj.transform.position = originalPos;
	}

	public void BounceScale(GameObject obj, float bounceScale, float duration)
	{
		StartCoroutine(BounceScaleAux(obj, bounceScale, duration));
	}

	/// <summary>
	/// Grows toward bounceScale × the original scale by 5% of the gap per tick, then eases back.
	/// Each return halves the target: with original 1 and bounceScale 1.5, the targets are 1.5,
	/// then 0.75, then 0.375.
	/// </summary>
	private IEnumerator BounceScaleAux(GameObject obj, float bounceScale, float duration)
	{
		float startTime = Time.realtimeSinceStartup;
		bool alreadySwitched = true;
		Vector3 originalScale = new Vector3(obj.transform.localScale.x, obj.transform.localScale.y, obj.transform.localScale.z);
		Vector3 targetScale = originalScale * bounceScale;

		while(Time.realtimeSinceStartup <= startTime + duration)
		{
			yield return new WaitForSeconds(0.01f);

			if(alreadySwitched)
			{
				obj.transform.localScale = Vector3.Lerp(obj.transform.localScale, targetScale, 0.05f);
				// The flag stays true until the scale is within 0.01 of the target, then the
				// shrink phase begins.
				alreadySwitched = Vector3.Distance(obj.transform.localScale, targetScale) >= 0.01f;
			}
			else
			{
				obj.transform.localScale = Vector3.Lerp(obj.transform.localScale, originalScale, 0.05f);

				if(Vector3.Distance(obj.transform.localScale, originalScale) < 0.01f)
				{
					alreadySwitched = true;
					targetScale /= 2;
					obj.transform.localScale = originalScale;
				}
			}
		}

		obj.transform.localScale = originalScale;
	}

	public void FloatPosition(GameObject obj, Vector3 floatDir, float duration)
	{
		object[] parameters = new object[]{obj, floatDir, duration};
		StartCoroutine("FloatPositionAux", parameters);
	}

	/// <summary>
	/// Moves localPosition back and forth between its start and start + floatDir, turning when
	/// within 0.1. It stops early if the object is deactivated and does not restore the position.
	/// </summary>
	IEnumerator FloatPositionAux(object[] objects)
	{
		GameObject obj = (GameObject)objects[0];
		Vector3 direction = (Vector3)objects[1];
		float duration = (float)objects[2];

		float startTime = Time.realtimeSinceStartup;
		Vector3 startingPos = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z);
		Vector3 finalPos = startingPos + direction;
		bool lerpToFinalPos = true;

		while(Time.realtimeSinceStartup < startTime + duration)
		{
			yield return new WaitForSeconds(0.01f);

			if(!obj.active)
				break;

			if(lerpToFinalPos)
			{
				// 5 × fixedDeltaTime, which is 0.1 at a 0.02 step, closes 10% of the gap per tick.
				obj.transform.localPosition = Vector3.Lerp(obj.transform.localPosition, finalPos, 5 * Time.fixedDeltaTime);
				lerpToFinalPos = Vector3.Distance(obj.transform.localPosition, finalPos) > 0.1f;
			}
			else
			{
				obj.transform.localPosition = Vector3.Lerp(obj.transform.localPosition, startingPos, 5 * Time.fixedDeltaTime);
				lerpToFinalPos = Vector3.Distance(obj.transform.localPosition, startingPos) <= 0.1f;
			}
		}

		yield return 1;
	}
	#endregion
}
