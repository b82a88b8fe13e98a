// Stands in, on a ramp scene, for what Unity's physics, the ramp's shape and the riders' animation clips would do
// (no game script does this; the host plays it, driven by frames only):
// - the rider's physics body ("Player") rides the ramp's profile (Surface): on the ramp it keeps to the surface and its
//   velocity to the slope (gravity and the game's pushes act through the stand-in's fixed step), it flies off the
//   kicker's and the quarter's lips and comes down where its path meets the surface again;
// - the contacts Unity's colliders would report: the body crossing a trigger at a lip (JumpManager, CollisionEvent),
//   the rider's "Root" touching down on a valid landing (PlayerActions), a short jump hitting the gap's floor
//   (BailOnCollision); loose bodies (a bailed rider, the board or bike) lie where they fall;
// - Animation.playAutomatically: the rider's default clip ("Idle") plays when the rider is made;
// - the clips' events that PlayerActions receives (DropInPush, RollInPush, GoToRollDropInPosition,
//   StopCurrentAnimation, StartRotating, TakeoffTrickFinished, BikeTrickFinished), with the clips the run plays;
// - the frames of a sprite drawn as their names (SpriteLabel), as the blank art has no pictures.
using System.Collections.Generic;
using UnityEngine;

public class RampRide : MonoBehaviour
{
	// the profile along z: deck, roll-in, flat, kicker, gap, knuckle and landing, bottom, quarter pipe
	public const float DeckHeight = 30f, RollInEnd = 40f, KickerStart = 80f, KickerLip = 90f, KickerHeight = 3f;
	public const float LandingStart = 110f, Knuckle = 115f, BottomStart = 175f, BottomHeight = -20f;
	public const float QuarterStart = 215f, QuarterLip = 225f, QuarterHeight = -12f;

	/// <summary>
	/// Worked values: z = 20 gives 30 * 0.5² = 7.5; z = 85 gives 3 * 0.25 = 0.75; z = 145 gives 3 +
	/// (-23) * 0.5 = -8.5. The height steps from 3 to 0 at KickerLip and from 0 to 3 at
	/// LandingStart, and between them lies the gap floor at 0.
	/// </summary>
	public static float Surface(float z)
	{
		if (z < 0f)
			return DeckHeight;
		if (z < RollInEnd)
			return DeckHeight * Square(1f - z / RollInEnd);
		if (z < KickerStart)
			return 0f;
		if (z < KickerLip)
			return KickerHeight * Square((z - KickerStart) / (KickerLip - KickerStart));
		if (z < LandingStart)
			return 0f;
		if (z < Knuckle)
			return KickerHeight;
		if (z < BottomStart)
			return KickerHeight + (BottomHeight - KickerHeight) * (z - Knuckle) / (BottomStart - Knuckle);
		if (z < QuarterStart)
			return BottomHeight;
		if (z < QuarterLip)
			return BottomHeight + (QuarterHeight - BottomHeight) * Square((z - QuarterStart) / (QuarterLip - QuarterStart));
		return QuarterHeight;
	}

	static float Square(float x) { return x * x; }

	// the way along the surface, towards +z
	static Vector3 Tangent(float z)
	{
		// A central difference that straddles one of the steps gives a slope near ±150. In that
		// case only z and the stretch behind it are used.
		float slope = (Surface(z + 0.01f) - Surface(z - 0.01f)) / 0.02f;
		if (Mathf.Abs(slope) > 50f)
			slope = (Surface(z) - Surface(z - 0.02f)) / 0.02f;
		float length = (float)System.Math.Sqrt(1f + slope * slope);
		// This is a unit vector in the y-z plane with no x part.
		return new Vector3(0f, slope / length, 1f / length);
	}

	RampScene.RampParts _ramp;
	Collider[] _triggers;
	bool _airborne;
	float _lastZ;
	bool _idleStarted;
	readonly HashSet<Rigidbody> _lying = new HashSet<Rigidbody>();

	public void Set(RampScene.RampParts ramp)
	{
		_ramp = ramp;
		_triggers = new Collider[] { ramp.kicker.GetComponent<Collider>(), ramp.quarterLip.GetComponent<Collider>(), ramp.bmxQuarter.GetComponent<Collider>() };
	}

	void Update()
	{
		GameObject rider = PhysicsManager.instance.character;
		if (!_idleStarted && rider != null)
		{
			_idleStarted = true;
			Mount(rider);
		}
	}

	void FixedUpdate()
	{
		GameObject player = PhysicsManager.instance.characterPhysics;
		Rigidbody body = player.rigidbody;
		Vector3 p = player.transform.position;
		// A kinematic body gets no contacts and is not ridden. _lastZ still follows it, so a move
		// made while kinematic never counts as a crossing later.
		if (!body.isKinematic)
		{
			foreach (Collider trigger in _triggers)
				if (Live(trigger) && Crossed(trigger.transform.position.z, p.z))
					Engine.Contact(player.GetComponent<Collider>(), trigger);
			Ride(body, p);
		}
		_lastZ = player.transform.position.z;
		// Loose bodies are settled every step, even while the player body is kinematic.
		Lie();
	}

	void Ride(Rigidbody body, Vector3 p)
	{
		Vector3 v = body.velocity;
		if (!_airborne)
		{
			// The flight starts at KickerLip, which is 0.5 past the kicker's trigger. At the
			// quarter it starts at QuarterLip - 0.5, the same z as that trigger.
			bool lip = Crossed(KickerLip, p.z) || Crossed(QuarterLip - 0.5f, p.z);
			if (lip)
			{
				_airborne = true;
				// Returning without snapping keeps the velocity the body had on the ramp for its
				// flight.
				return;
			}
		}
		else if (p.y > Surface(p.z) || v.y > 0f)
			return;
		else
		{
			_airborne = false;
			TouchDown(p.z);
		}
		Vector3 t = Tangent(p.z);
		Vector3 w = body.velocity;
		// This keeps only the part of the velocity along the slope. On the flat, where t = (0, 0,
		// 1), a velocity of (0, -5, 10) becomes (0, 0, 10). The x part is always dropped.
		body.velocity = t * (w.x * t.x + w.y * t.y + w.z * t.z);
		body.transform.position = new Vector3(p.x, Surface(p.z), p.z);
	}

	// the body passed z along the ramp since the last step
	bool Crossed(float z, float now)
	{
		// The test uses a strict < before and >= after, so one forward pass counts once; moving
		// back past z never counts.
		return _lastZ < z && now >= z;
	}

	// the rider's body comes down: on a landing the rider's Root touches it, in the gap the body hits the floor
	void TouchDown(float z)
	{
		// Just short of LandingStart, both this contact and a landing contact can fire, because
		// LandingAt allows one unit of slack.
		if (z > KickerLip && z < LandingStart && Live(_ramp.gapFloor.GetComponent<Collider>()))
			Engine.Contact(PhysicsManager.instance.characterPhysics.GetComponent<Collider>(), _ramp.gapFloor.GetComponent<Collider>());
		Collider landing = LandingAt(z);
		Collider root = PhysicsManager.instance.characterModel.GetComponent<BoxCollider>();
		// There is no landing contact when the Root has no BoxCollider or it is disabled.
		if (landing != null && root != null && root.enabled)
			Engine.Contact(root, landing);
	}

	Collider LandingAt(float z)
	{
		// The landing is tested before the quarter. With the pieces built in RampScene they cover
		// z 109 to 176 and 214 to 226.
		foreach (GameObject surface in new[] { _ramp.landingSurface, _ramp.quarterSurface })
		{
			BoxCollider box = surface.GetComponent<BoxCollider>();
			float half = box.size.z / 2f, at = surface.transform.position.z;
			// A surface is matched only while live, so the landing and quarter groups count only
			// once the game turns them on.
			if (Live(box) && z >= at - half - 1f && z <= at + half + 1f)
				return box;
		}
		return null;
	}

	// loose bodies lie where they reach the ramp; the bailed rider's Root touches the landing it falls on
	void Lie()
	{
		GameObject model = PhysicsManager.instance.characterModel;
		if (model == null)
			return;
		foreach (Rigidbody body in PhysicsManager.instance.character.GetComponentsInChildren<Rigidbody>())
		{
			Vector3 p = body.transform.position;
			if (body.isKinematic || p.y > Surface(p.z))
			{
				// Dropping the body from the set lets its next fall count as a new one.
				_lying.Remove(body);
				continue;
			}
			body.transform.position = new Vector3(p.x, Surface(p.z), p.z);
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
			// Add returns true only on the first step a body lies, so the model's landing contact
			// is sent once per fall.
			if (_lying.Add(body) && body.gameObject == model)
			{
				Collider landing = LandingAt(p.z);
				if (landing != null)
					Engine.Contact(model.GetComponent<BoxCollider>(), landing);
			}
		}
	}

	static bool Live(Collider c)
	{
		if (c == null || !c.enabled)
			return false;
		// The loop walks the parents because .active is each object's own flag.
		for (Transform t = c.transform; t != null; t = t.parent)
			if (!t.gameObject.active)
				return false;
		return true;
	}

	// ---- the rider prefab's part in a run

	// takeoff tricks (TrickManagerV2's tables): "<name>_edited", and "<name>_Qtr_edited" for the quarter's
	static readonly string[] Takeoffs = { "Ollie", "Nollie", "Kickflip", "Heelflip", "PopShuveIt", "FS_PopShuveIt", "Nollie_Kickflip",
		"Nollie_Heelflip", "Treflip", "Heelflip_Varial", "Nollie_Kickflip_Varial", "Nollie_Heelflip_Varial", "Nollie_FS_ShuveIt",
		"Nollie_PopShuveIt", "Kickflip_Varial", "Frontflip", "Backflip" };
	/// <summary>
	/// Only the first 15 takeoffs have a "_Qtr_edited" version, so Frontflip and Backflip have
	/// none.
	/// </summary>
	const int QuarterTakeoffs = 15;
	static readonly string[] BikeTakeoffs = { "Takeoff_Bike_edited", "Frontflip_Bike_edited", "Backflip_Bike_edited",
		"Double_Frontflip_Bike_edited", "Double_Backflip_Bike_edited", "Flair_edited" };
	// grabs and tweaks play "_start", "_loop" and "_end"
	static readonly string[] SkateAirTricks = { "Nosegrab", "Backside_Grab", "Indy", "Tailgrab", "Stalefish", "Mute", "BS_Grab_Method",
		"BS_Grab_Melon", "Lien_crossbone", "Indy_Tuck_Knee", "Indy_Nosebone", "Mute_Body_Varial_edited", "Mute_Japan", "Mute_Stiffy",
		"Mute_Nosebone", "Tailgrab_Nosebone", "Stalefish_Tuck_Knee", "Stalefish_nosebone" };
	static readonly string[] BikeAirTricks = { "Xup", "Tobbogan", "Invert", "LookBack", "No_Footer", "TurnDown", "CanCan", "Suicide_OneHand",
		"TuckNoHander", "Nothing", "SupermanSitgrab", "Tailwhip", "Cannonball", "NacNacSeatGrab", "FrontPegGrab", "Tailwhip_OneHand",
		"CanCan_OneHand", "FrontPegGrab_OneHand", "FrontPegGrab_OneFoot", "Invert_OneHand", "Invert_OneFoot", "LookBack_OneHand",
		"LookBack_OneFoot", "NacNacSeatGrab_OneHand", "No_Footer_OneHand", "SupermanSitgrab_OneHand", "TurnDown_OneHand",
		"TuckNoHander_OneFoot", "Xup_OneHand", "Xup_OneFoot" };
	/// <summary>
	/// Each of these names also gets a "_mirror" clip; the names in Single get one clip only.
	/// </summary>
	const string Mirrored = "Idle Down Down_To_Up Up_edited Fail01 Air_Idle Air_Idle_switch_edited Landing_Gap Landing_Quarter Drop_In_edited Roll_In_edited";
	const string Single = "End_skate End_skate_mirror End_bike Down_To_Up_Bike Fail_01_Bike Air_Idle_Bike Landing_Bike frontside_360_end backside_360_end Roll_in_Bike_edited";

	// "Character Male" and "Character Female" (Prefabs): the clips and events of a run, the idle as the default clip,
	// the clips' receiver on the Animation's object, and a body for the Root, that falls when the rider bails
	public static void PrepareRider(GameObject rider)
	{
		Animation animation = rider.animation;
		foreach (string name in Mirrored.Split(' '))
			Clips(animation, name, true);
		foreach (string name in Single.Split(' '))
			Clips(animation, name, false);
		for (int i = 0; i < Takeoffs.Length; i++)
		{
			Events(Clips(animation, Takeoffs[i] + "_edited", true), "TakeoffTrickFinished");
			if (i < QuarterTakeoffs)
				Events(Clips(animation, Takeoffs[i] + "_Qtr_edited", true), "TakeoffTrickFinished");
		}
		foreach (string name in BikeTakeoffs)
			Events(Clips(animation, name, false), "TakeoffTrickFinished");
		foreach (string name in SkateAirTricks)
			foreach (string part in new[] { "_start", "_loop", "_end" })
				Length(Clips(animation, name + part, true), 0.5f);
		foreach (string name in BikeAirTricks)
		{
			AnimationClip[] start = Clips(animation, name + "_start", false);
			Length(start, 0.6f);
			// Only the unmirrored start clip exists for bikes; this event fires 0.05 before its
			// 0.6 second end.
			start[0].AddEvent(new AnimationEvent { functionName = "BikeTrickFinished", time = 0.55f });
			Length(Clips(animation, name + "_loop", false), 0.6f);
			Length(Clips(animation, name + "_end", false), 0.6f);
		}
		// Clips hands back the same two clips already made by the Mirrored loop, so the event
		// lands on them.
		foreach (AnimationClip clip in Clips(animation, "Drop_In_edited", true))
			clip.AddEvent(new AnimationEvent { functionName = "DropInPush", time = 0.5f });
		foreach (string name in new[] { "Roll_In_edited", "Roll_In_edited_mirror", "Roll_in_Bike_edited" })
		{
			// Roll_In_edited_mirror exists only because the Mirrored loop above made it, so that
			// loop must run first.
			animation.GetClip(name).AddEvent(new AnimationEvent { functionName = "GoToRollDropInPosition", time = 0.1f });
			animation.GetClip(name).AddEvent(new AnimationEvent { functionName = "RollInPush", time = 0.5f });
		}
		foreach (AnimationState state in animation)
		{
			string name = state.name;
			// && binds tighter than ||, so "Down" clips loop except Down_To_Up and
			// Down_To_Up_Bike. frontside_360_end and backside_360_end do not start with "End_" and
			// stay unlooped.
			bool loops = name.StartsWith("Idle") || name.StartsWith("Air_Idle") || name.Contains("_loop") || name.StartsWith("Down")
				&& !name.StartsWith("Down_To_Up") || name.StartsWith("Up_edited") || name.StartsWith("End_");
			if (loops)
				state.clip.wrapMode = WrapMode.Loop;
		}
		// Mount plays this default clip once the rider is made on the ramp.
		animation.clip = animation.GetClip("Idle");
		rider.AddComponent<PlayerActions>();

		// The Root's body stays kinematic until the rider bails.
		rider.transform.FindChild("Root").gameObject.AddComponent<Rigidbody>().isKinematic = true;
	}

	// the rider made on the ramp: its Root follows the physics body and its idle plays (the room's rider stays put)
	static void Mount(GameObject rider)
	{
		// This needs a MySmoothFollow on the Root, taken as it comes with the prefab.
		MySmoothFollow follow = rider.transform.FindChild("Root").GetComponent<MySmoothFollow>();
		follow.shouldFollowPosition = follow.shouldFollowRotation = true;
		follow.followRotX = follow.followRotY = follow.followRotZ = true;
		follow.positionDamp = 30f;
		follow.rotationDamp = 8f;
		follow.rotationOffset = Vector3.zero;
		rider.animation.Play(rider.animation.clip.name);
	}

	// the clip (and its "_mirror") of that name, made if the prefab lacks it
	static AnimationClip[] Clips(Animation animation, string name, bool mirrored)
	{
		string[] names = mirrored ? new[] { name, name + "_mirror" } : new[] { name };
		AnimationClip[] clips = new AnimationClip[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// A clip is made only if missing, so the prefab's own clips and their lengths are
			// kept.
			if (animation[names[i]] == null)
				animation.AddClip(new AnimationClip { name = names[i] }, names[i]);
			clips[i] = animation.GetClip(names[i]);
		}
		return clips;
	}

	static void Length(AnimationClip[] clips, float length)
	{
		foreach (AnimationClip clip in clips)
			clip.length = length;
	}

	// a takeoff waits (StopCurrentAnimation) until the kicker, spins, and ends into the air idle
	static void Events(AnimationClip[] clips, string end)
	{
		foreach (AnimationClip clip in clips)
		{
			clip.AddEvent(new AnimationEvent { functionName = "StopCurrentAnimation", time = 0.25f });
			clip.AddEvent(new AnimationEvent { functionName = "StartRotating", time = 0.35f });
			clip.AddEvent(new AnimationEvent { functionName = end, time = 0.8f });
		}
	}

	// a sprite's frame, drawn as its name
	public class SpriteLabel : MonoBehaviour
	{
		public string[] frames;

		void LateUpdate()
		{
			int frame = GetComponent<PackedSprite>().CurAnimIndex;
			// An index outside the frames leaves the text as it was.
			if (frame >= 0 && frame < frames.Length)
				GetComponent<TextMesh>().text = frames[frame];
		}
	}
}
