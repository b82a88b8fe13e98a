// The ramp scenes "megaramp_<ramp>" (the run: GamePlayManager, GameInputManager, PhysicsManager, JumpManager,
// SlowMotionManager, SpeedBar, LaneChooser, ChallengeManager, ProRidersManager, ScoreDisplayManager,
// DisplayTricksManager, MegarampCamera2, SoundManager, GUIManager, EndRunScreen, AchievementManager,
// TrickologyGameplay, CollisionEvent, BailOnCollision): the objects, children, components and inspector values the
// scripts look for. Art is blank and every ramp has the same shape (RampRide.Surface): a deck, the roll-in, the
// kicker, the gap, the landing, the bottom and the quarter pipe along +z, two lanes along x. The GUI lies on the plane
// z = GuiZ, seen by an orthographic camera at one unit per pixel (x, y: pixels from the screen centre); what can be
// tapped has a BoxCollider, in front of the "Touch Area" that takes the fingers of the run.
using System;
using UnityEngine;

public static partial class RampScene
{
	/// <summary>
	/// The GUI plane sits far along z from the ramp, whose pieces span roughly z = -10 to 225, so
	/// GUI objects and world objects never share space; Obj places every GUI piece at GuiZ plus a
	/// small dz.
	/// </summary>
	public const float GuiZ = 5000f;
	/// <summary>
	/// Each entry is a lane's x; the array length sets the size of the aims and every LaneChooser
	/// array, and the lane index runs 0 to Length - 1 (minOffset and maxOffset).
	/// </summary>
	static readonly float[] Lanes = { 0f, 6f };

	/// <summary>
	/// The GUI camera and the "GUI" root come first because the lane chooser and the HUD, screen
	/// and control builders hang off them; RampRide is added last, once the ramp pieces it reads
	/// exist.
	/// </summary>
	public static void Build(string sceneName)
	{
		Camera gui = Scenes.GuiCamera(new Vector3(0f, 0f, GuiZ));
		Transform hud = Obj("GUI", null, 0f, 0f).transform;

		// the world: the rider's physics body, the camera rig and the ramp
		GameObject player = Scenes.Obj("Player", null, new Vector3(0f, RampRide.DeckHeight, -1f));
		// Kinematic at start, so RampRide.FixedUpdate neither fires lip triggers nor rides the
		// body until it stops being kinematic; the start point (0, DeckHeight, -1) equals lane 0's
		// startingPositionsForSkate.
		player.AddComponent<Rigidbody>().isKinematic = true;
		player.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1.6f, 1f);
		GameObject playerRotation = Scenes.Obj("Player Rotation", player.transform, player.transform.position);

		// Starts at CameraOffset(0), the same value as lane 0's cameraOffSets entry.
		GameObject rig = Scenes.Obj("Camera Rig", null, CameraOffset(0));
		Animation rigAnimation = rig.AddComponent<Animation>();
		// FlyBy lasts 4 seconds and plays once; Orbital, Idle and Run last 10 seconds and loop.
		foreach (string clip in new[] { "FlyBy", "Orbital", "Idle", "Run" })
			rigAnimation.AddClip(new AnimationClip { name = clip, length = clip == "FlyBy" ? 4f : 10f, wrapMode = clip == "FlyBy" ? WrapMode.Once : WrapMode.Loop }, clip);
		MySmoothFollow rigFollow = rig.AddComponent<MySmoothFollow>();
		rigFollow.positionDamp = 2f;
		rigFollow.rotationDamp = 2f;
		GameObject mainCamera = Scenes.Obj("Main Camera", rig.transform, rig.transform.position);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<MotionBlur>();
		MegarampCamera2 camera = mainCamera.AddComponent<MegarampCamera2>();

		GameObject[] aims = new GameObject[Lanes.Length];
		// One aim per lane at the lane's x, 5 units up, above the kicker lip at z = 90; aims[0] is
		// the camera's first look-at target.
		for (int i = 0; i < Lanes.Length; i++)
			aims[i] = Scenes.Obj("Aim " + i, null, new Vector3(Lanes[i], 5f, 90f));
		RampParts ramp = BuildRamp();

		// the managers
		GameObject managers = Scenes.Obj("Managers", null, Vector3.zero);
		GamePlayManager game = managers.AddComponent<GamePlayManager>();
		GameInputManager input = Scenes.Obj("GameInputManager", null, Vector3.zero).AddComponent<GameInputManager>();
		PhysicsManager physics = Scenes.Obj("PhysicsManager", null, Vector3.zero).AddComponent<PhysicsManager>();
		AnimationManager animations = Scenes.Obj("AnimationManager", null, Vector3.zero).AddComponent<AnimationManager>();
		Scenes.Obj("SoundManager", null, Vector3.zero).AddComponent<SoundManager>();
		Scenes.Obj("SoundPlayer", null, Vector3.zero).AddComponent<SoundPlayer>();

		physics.speedCap = 30f;
		physics.characterPhysics = player;
		physics.characterToFollow = playerRotation;
		physics.rampColliders = ramp.root;

		animations.cameraAnim = rig;

		camera.shouldFollow = true;
		camera.shouldLookAt = true;
		camera.targetToFollow = player;
		camera.targetToLookAt = aims[0];
		camera.axisToFollowRotation = Vector3.one;
		// Index 0 holds the idle view and index 1 the game view, which is wider (70 against 60
		// degrees) and sits higher and further back.
		camera.cameraSettings = new[] { CameraSettings("Idle", 60f, new Vector3(12f, 4f, -11f)), CameraSettings("Game", 70f, new Vector3(8f, 6f, -14f)) };
		camera.cameraAnimations = new[] { CameraAnimation("FlyBy"), CameraAnimation("Orbital"), CameraAnimation("Idle"), CameraAnimation("Run Skate"), CameraAnimation("Run BMX") };
		camera.animatedCameraSettings = new AnimatedCameraSettings { maxDistance = 100f, maxCameraSpeed = 1.5f, minCameraSpeed = 0.2f, maxAcc = 10f, maxFov = 70f };
		RampCameras.Build(camera, player, aims);

		game.guiCamera = gui;
		game.mainCamera = mainCamera.GetComponent<Camera>();
		game.gapRotationSpeed = 2.5f;
		game.playerTurnSpeed = 1f;
		game.landingWait = 0.5f;
		game.gapXRotation = 20f;
		game.dropInPushFactor = 100f;
		game.worstQuarterSpeedBonus = 17f;
		game.mediumQuarterSpeedBonus = 19f;
		game.bestQuarterSpeedBonus = 21f;
		game.crouchBoost = new Vector3(0f, 0f, 2f);
		game.bailMaterial = new PhysicMaterial { name = "Bail" };
		// One slot per phase up to SECOND_TAKEOFF, and slot i holds the phase whose value is i.
		game.gamePhases = new E_GAME_PHASE[(int)E_GAME_PHASE.SECOND_TAKEOFF + 1];
		for (int i = 0; i < game.gamePhases.Length; i++)
			game.gamePhases[i] = (E_GAME_PHASE)i;
		// The order matches RampParts: start, landing, quarter.
		game.rampColliders = new[] { ramp.start, ramp.landing, ramp.quarter };
		game.rampValidLanding = new[] { ramp.landingSurface, ramp.quarterSurface };
		game.phasesAfterLanding = new[] { E_GAME_PHASE.PRE_QUARTER };
		game.jumpManagers = new[] { ramp.kicker, ramp.quarterLip };
		game.slowMotionManagers = new[] { ramp.kicker.slowMotionManager, ramp.quarterLip.slowMotionManager };
		game.bmxQuarterCollisionEvent = new[] { ramp.bmxQuarter };
		// An empty array rather than null, so code looping over it finds nothing to do.
		game.bmxTakeoffCollisionEvent = new CollisionEvent[0];

		LaneChooser lanes = Obj("LaneChooser", hud, 0f, 0f).AddComponent<LaneChooser>();
		lanes.guiCamera = gui;
		lanes.minOffset = 0;
		lanes.maxOffset = Lanes.Length - 1;
		lanes.leftButton = Button("LeftArrow", lanes.transform, -330f, 0f, 80f, 80f);
		lanes.rightButton = Button("RightArrow", lanes.transform, 330f, 0f, 80f, 80f);
		lanes.cameraOffSets = new Vector3[Lanes.Length];
		lanes.firstJumpPositions = new Vector3[Lanes.Length];
		lanes.startingPositionsForSkate = new Vector3[Lanes.Length];
		lanes.dropRollInPositionsForSkate = new Vector3[Lanes.Length];
		for (int i = 0; i < Lanes.Length; i++)
		{
			lanes.cameraOffSets[i] = CameraOffset(i);
			// The first jump point sits on the kicker trigger's plane at z = KickerLip - 0.5, for
			// example lane 1 gives (6, 3, 89.5).
			lanes.firstJumpPositions[i] = new Vector3(Lanes[i], RampRide.KickerHeight, RampRide.KickerLip - 0.5f);
			// Both z values are below 0, where RampRide.Surface returns DeckHeight, so the rider
			// starts on the flat deck; the roll-in start is 0.8 closer to the edge.
			lanes.startingPositionsForSkate[i] = new Vector3(Lanes[i], RampRide.DeckHeight, -1f);
			lanes.dropRollInPositionsForSkate[i] = new Vector3(Lanes[i], RampRide.DeckHeight, -0.2f);
		}
		// The BMX arrays are the same array objects as the skate ones, so a change to one set
		// shows in the other.
		lanes.startingPositionsForBmx = lanes.startingPositionsForSkate;
		lanes.dropRollInPositionsForBmx = lanes.dropRollInPositionsForSkate;
		lanes.aimsToLookAt = aims;
		lanes.typeOfAnimation = new[] { LaneChooser.E_DROP_TYPE.DROP_IN, LaneChooser.E_DROP_TYPE.ROLL_IN };
		// A drop in pushes harder along +z than a roll in (300 against 200).
		lanes.dropInPush = new Vector3(0f, 0f, 300f);
		lanes.rollInPush = new Vector3(0f, 0f, 200f);

		BuildHud(hud, gui, game, input);
		BuildScreens(hud, gui, game);
		BuildControls(hud, gui);
		// Runs after the HUD, screens and controls exist, since it is handed the GUI manager and
		// the lane chooser.
		FitToScreen(gui, game.guiManager, lanes);

		// Set runs straight after AddComponent, before any FixedUpdate, so RampRide has its
		// trigger list before its first step.
		Scenes.Obj("Ride", null, Vector3.zero).AddComponent<RampRide>().Set(ramp);
	}

	static Vector3 CameraOffset(int lane)
	{
		// Lane 1 gives (18, 34, -12): 12 units to the right of the lane, 4 above the deck, 12
		// behind the start.
		return new Vector3(Lanes[lane] + 12f, RampRide.DeckHeight + 4f, -12f);
	}

	static MegarampCameraSettings CameraSettings(string name, float fieldOfView, Vector3 positionOffset)
	{
		return new MegarampCameraSettings { settingsName = name, positionDamp = 2f, lookAtDamp = 4f, fieldOfView = fieldOfView, fovDamp = 1f, positionOffset = positionOffset };
	}

	static MegarampAnimationSettings CameraAnimation(string name)
	{
		return new MegarampAnimationSettings { animationName = name, animationSpeed = 1f, animationDelay = 0f };
	}

	// the ramp's pieces: rampColliders[0] the start (deck, roll-in, kicker), [1] the landing, [2] the quarter, turned
	// on by the game as the run reaches them; the two jumps with their slow motions; the gap's floor that makes a
	// short jump bail; the BMX quarter trigger
	public class RampParts
	{
		public GameObject root, start, landing, quarter, landingSurface, quarterSurface, gapFloor;
		public JumpManager kicker, quarterLip;
		public CollisionEvent bmxQuarter;
	}

	/// <summary>
	/// Each piece is built under the group the game turns on or off, and the landing and quarter
	/// groups start inactive.
	/// </summary>
	static RampParts BuildRamp()
	{
		RampParts parts = new RampParts();
		parts.root = Scenes.Obj("Ramp", null, Vector3.zero);
		parts.start = Scenes.Obj("Start Colliders", parts.root.transform, Vector3.zero);
		parts.landing = Scenes.Obj("Landing Colliders", parts.root.transform, Vector3.zero);
		parts.quarter = Scenes.Obj("Quarter Colliders", parts.root.transform, Vector3.zero);
		// The deck runs from z = -10 to 0, so its midpoint is -5, where Surface gives DeckHeight
		// (30).
		Piece("Deck", parts.start, -10f, 0f, false);
		Piece("Roll In", parts.start, 0f, RampRide.RollInEnd, false);
		Piece("Kicker", parts.start, RampRide.KickerStart, RampRide.KickerLip, false);
		parts.gapFloor = Piece("Gap", parts.root, RampRide.KickerLip, RampRide.LandingStart, false);
		parts.gapFloor.AddComponent<BailOnCollision>();
		parts.landingSurface = Piece("Landing", parts.landing, RampRide.LandingStart, RampRide.BottomStart, true);
		Piece("Bottom", parts.root, RampRide.BottomStart, RampRide.QuarterStart, false);
		parts.quarterSurface = Piece("Quarter Landing", parts.quarter, RampRide.QuarterStart, RampRide.QuarterLip, true);
		// While inactive, RampRide.Live rejects these colliders, so LandingAt finds no landing
		// until the game turns the group on.
		parts.landing.SetActiveRecursively(false);
		parts.quarter.SetActiveRecursively(false);

		// The trigger is 20 units wide around x = 0, so it covers both lanes (x = 0 and 6);
		// RampRide fires it when the body crosses z = 89.5.
		parts.kicker = Jump("Kicker Jump", new Vector3(Lanes[0], RampRide.KickerHeight, RampRide.KickerLip - 0.5f), E_GAME_PHASE.GAP, E_GAME_PHASE.LANDING);
		parts.kicker.giveSpeedBoost = true;
		// Placed at the quarter's top height (-12) and at z = 224.5, the same z where RampRide
		// makes the body airborne.
		parts.quarterLip = Jump("Quarter Jump", new Vector3(0f, RampRide.QuarterHeight, RampRide.QuarterLip - 0.5f), E_GAME_PHASE.QUARTER, E_GAME_PHASE.END);
		parts.quarterLip.removeZVelocity = true;
		parts.quarterLip.removeAngularVelocity = true;

		// At z = 200, 15 units before the quarter starts, at the bottom's height; 40 units wide,
		// so it spans both lanes.
		GameObject bmxQuarter = Scenes.Obj("BMX Quarter", parts.root.transform, new Vector3(0f, RampRide.BottomHeight, RampRide.QuarterStart - 15f));
		Trigger(bmxQuarter, new Vector3(40f, 10f, 1f));
		parts.bmxQuarter = bmxQuarter.AddComponent<CollisionEvent>();
		parts.bmxQuarter.shouldTriggerOnlyOnce = true;
		return parts;
	}

	// a stretch of the ramp along z, all lanes wide; a landing is a trigger
	static GameObject Piece(string name, GameObject group, float from, float to, bool trigger)
	{
		// The piece is centred between the lanes (x = 3) at its midpoint's surface height, e.g.
		// Landing from 110 to 175 gives z = 142.5 and y = 3 - 23 * 27.5 / 60 ≈ -7.54.
		float z = (from + to) / 2f;
		GameObject piece = Scenes.Obj(name, group.transform, new Vector3(3f, RampRide.Surface(z), z));
		Scenes.Look(piece);
		BoxCollider box = piece.AddComponent<BoxCollider>();
		box.size = new Vector3(20f, 1f, to - from);
		// RampRide.LandingAt reads this box's size.z and position, with one unit of margin, so the
		// Landing piece accepts touchdowns from z = 109 to 176.
		box.isTrigger = trigger;
		return piece;
	}

	static void Trigger(GameObject go, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
	}

	// a jump's trigger at the lip and its slow motion, which ends before the rider is down again
	static JumpManager Jump(string name, Vector3 position, E_GAME_PHASE begin, E_GAME_PHASE end)
	{
		GameObject go = Scenes.Obj(name, null, position);
		// 20 wide, 6 high, 1 deep along z.
		Trigger(go, new Vector3(20f, 6f, 1f));
		JumpManager jump = go.AddComponent<JumpManager>();
		jump.jumpDuration = 1f;
		jump.maxTakeoffDistance = 5f;
		jump.beginningCharacterConstraints = new[] { RigidbodyConstraints.FreezePositionX };
		jump.endCharacterConstraints = new[] { RigidbodyConstraints.FreezePositionX };
		SlowMotionManager slow = Scenes.Obj(name + " Slow Motion", null, position).AddComponent<SlowMotionManager>();
		slow.enableSlowMotion = true;
		// Time slows to half speed for 2 seconds.
		slow.slowMotionDuration = 2f;
		slow.targetSlowMotion = 0.5f;
		slow.jumpManager = jump;
		slow.cameraAnimation = E_CAMERA_PHASE.RUN;
		slow.beginGamePhase = begin;
		slow.endGamePhase = end;
		jump.slowMotionManager = slow;
		return jump;
	}

	// ---- pieces of the GUI

	static GameObject Obj(string name, Transform parent, float x, float y, float dz = 0f)
	{
		// dz shifts a piece off the GUI plane; Text and Shown use -1.
		return Scenes.Obj(name, parent, new Vector3(x, y, GuiZ + dz));
	}

	static GameObject Button(string name, Transform parent, float x, float y, float width, float height)
	{
		// Tappable buttons sit 5 units off the plane, apart from plain pieces at GuiZ.
		return Scenes.Button(name, parent, new Vector3(x, y, GuiZ - 5f), width, height);
	}

	static TextMesh Text(string name, Transform parent, float x, float y, string text = "")
	{
		return Scenes.Text(Obj(name, parent, x, y, -1f), text);
	}

	static GameObject Shown(string name, Transform parent, float x, float y)
	{
		GameObject go = Obj(name, parent, x, y, -1f);
		Scenes.Look(go);
		return go;
	}

	// a sprite whose frames are drawn as their names (RampRide.SpriteLabel)
	static PackedSprite Sprite(string name, Transform parent, float x, float y, params string[] frames)
	{
		// The text starts on the first frame's name; with no frames it stays empty.
		TextMesh text = Text(name, parent, x, y, frames.Length > 0 ? frames[0] : string.Empty);
		PackedSprite sprite = text.gameObject.AddComponent<PackedSprite>();
		// Only added when there are names, since SpriteLabel indexes frames by the sprite's
		// current animation index.
		if (frames.Length > 0)
			text.gameObject.AddComponent<RampRide.SpriteLabel>().frames = frames;
		return sprite;
	}
}
