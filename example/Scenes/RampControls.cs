// The ramp scenes' other control schemes: a variant of the scene, chosen by a setting of the start, MEGARAMP_CONTROLS.
// - "sticks": JoystickManager with two snapping sticks (JoystickWithSnap "Left Joystick" and "Right Joystick", the names
//   the old TrickManager's tables read), each with its frontside/backside buttons, tweak buttons, rotation wheels,
//   highlight and slices;
// - "buttons": PlayerGameInput with four SkateButtons, a JoystickButton and a MegaRampWheel turned along its RotateAlong,
//   and Utilites, whose fades light the buttons.
// Unset, the run has only the swipes of GameInputManager. GameInputManager stays in every variant: the game calls it
// for the drop, the speed bar's release and the kicker's takeoff (GamePlayManager, JumpManager, PlayerActions); the
// scheme's pieces lie on the GUI in front of its Touch Area, in the lower half of the screen.
using System;
using UnityEngine;

public static partial class RampScene
{
	public static string Controls = Environment.GetEnvironmentVariable("MEGARAMP_CONTROLS");

	static readonly string[] Directions = { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };

	static void BuildControls(Transform hud, Camera gui)
	{
		if (Controls == "sticks")
		{
			JoystickManager sticks = Obj("JoystickManager", hud, 0f, 0f).AddComponent<JoystickManager>();
			sticks.leftJoystick = Stick("Left Joystick", hud, gui, -150f);
			sticks.rightJoystick = Stick("Right Joystick", hud, gui, 150f);
			Obj("Show Sticks", hud, 0f, 0f).AddComponent<ShowSticks>().sticks = new[] { sticks.leftJoystick.gameObject, sticks.rightJoystick.gameObject };
		}
		else if (Controls == "buttons")
		{
			Obj("Utilities", hud, 0f, 0f).AddComponent<Utilites>();
			PlayerGameInput input = Obj("PlayerGameInput", hud, 0f, 0f).AddComponent<PlayerGameInput>();
			input.guiCamera = gui;
			input.buttons = new SkateButton[4];
			for (int i = 0; i < input.buttons.Length; i++)
			{
				input.buttons[i] = Button("SkateButton" + (i + 1), hud, -180f + 80f * (i / 2), -110f - 80f * (i % 2), 70f, 70f).AddComponent<SkateButton>();
				input.buttons[i].playerInput = input;
			}
			input.wheel = Button("Wheel", hud, 60f, -170f, 100f, 100f).AddComponent<MegaRampWheel>();
			Rigidbody body = input.wheel.gameObject.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.isKinematic = true;
			body.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
			input.wheel.outerWheel = input.wheel.gameObject.AddComponent<RotateAlong>();
			input.wheel.outerWheel.guiCamera = gui;
			input.wheel.outerWheelGlow = Shown("Outer Wheel Glow", input.wheel.transform, 60f, -170f);
			input.wheel.outerWheelGlow.active = false;
			input.joystick = Button("Joystick", hud, 190f, -180f, 70f, 70f).AddComponent<JoystickButton>();
			input.joystick.playerInput = input;
			input.joystick.wheel = input.wheel;
			input.joystick.joyStickDamp = 10f;
		}
	}

	// a stick with its pieces around it: snap positions 60 px out every 45 degrees from north, clockwise
	static JoystickWithSnap Stick(string name, Transform hud, Camera gui, float x)
	{
		const float y = -150f;
		JoystickWithSnap stick = Button(name, hud, x, y, 80f, 80f).AddComponent<JoystickWithSnap>();
		Transform parts = Obj(name + " Parts", hud, x, y).transform;
		stick.guiCamera = gui;
		stick.followSpeed = 15f;
		stick.updateRotationWindow = 0.25f;
		stick.snapDistance = 20f;
		stick.maxDistanceFromCenter = 60f;
		stick.rotationCap = 1080;
		stick.initColor = Color.white;
		stick.endColor = Color.green;
		stick.shouldHighlight = true;
		stick.shouldFollowFinger = true;
		stick.shouldRecognizeSnap = true;
		stick.background = Shown(name + " Background", parts, x, y);
		stick.frontSideButton = Button(name + " Frontside", parts, x - 70f, y + 80f, 60f, 60f);
		stick.backSideButton = Button(name + " Backside", parts, x + 70f, y + 80f, 60f, 60f);
		stick.clockwiseWheel = Shown(name + " Clockwise", parts, x, y);
		stick.counterClockwiseWheel = Shown(name + " Counterclockwise", parts, x, y);
		stick.rotationAnimation = Shown(name + " Rotation", parts, x, y + 60f).AddComponent<PackedSprite>();
		stick.highlight = Shown(name + " Highlight", parts, x, y);
		stick.tweakButtons = Obj(name + " Tweaks", parts, x, y);
		stick.tweakUp = Button("Tweak Up", stick.tweakButtons.transform, x, y + 70f, 60f, 60f);
		stick.tweakDown = Button("Tweak Down", stick.tweakButtons.transform, x, y - 70f, 60f, 60f);
		stick.tweakLeft = Button("Tweak Left", stick.tweakButtons.transform, x - 70f, y, 60f, 60f);
		stick.tweakRight = Button("Tweak Right", stick.tweakButtons.transform, x + 70f, y, 60f, 60f);
		stick.sliceFaded = Slice(name + " Slice Faded", parts, x, y);
		stick.slices = new Slice[Directions.Length];
		stick.snapPositions = new Vector3[Directions.Length];
		stick.snapPositionsDistance = new float[Directions.Length];
		for (int i = 0; i < Directions.Length; i++)
		{
			double angle = i * Math.PI / 4;
			stick.snapPositions[i] = new Vector3(60f * (float)Math.Sin(angle), 60f * (float)Math.Cos(angle), 0f);
			stick.snapPositionsDistance[i] = stick.snapDistance;
			stick.slices[i] = Slice(name + " Slice " + Directions[i], parts, x, y);
		}
		return stick;
	}

	// a highlighted piece of the stick's ring: its mesh's vertex colours are what the highlight changes
	static Slice Slice(string name, Transform parent, float x, float y)
	{
		GameObject go = Shown(name, parent, x, y);
		go.AddComponent<MeshFilter>().mesh = new Mesh { colors = new Color[4] };
		return new Slice { obj = go };
	}

	// JoystickWithSnap.Start hides its own stick and no script shows it again: the variant shows both sticks once their
	// Start has run, as the run's other buttons are shown
	public class ShowSticks : MonoBehaviour
	{
		public GameObject[] sticks;

		void Update()
		{
			foreach (GameObject stick in sticks)
				stick.active = true;
			Destroy(gameObject);
		}
	}
}
