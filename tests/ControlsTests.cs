// From the start: the ramp scene's variant with the other control schemes (RampScene.Controls, the start's
// MEGARAMP_CONTROLS), entered as the room's PlayInChall enters woodward_west's first challenge; then the rules the
// schemes rest on: the sticks' snap directions, the old TrickManager's grab and tweak tables, the wheel's boost.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ControlsTests : RampTest
{
	// woodward_west's first challenge with that control scheme
	void RideWith(string controls, params string[][] actions)
	{
		// Set before Play starts the level; GameTest's constructor puts it back to null for the
		// next test.
		RampScene.Controls = controls;
		// The challenge name gives the ramp megaramp_woodward_west, as cut in HandOver.
		Play(SaveRider(), "woodward_west_skate_01", 1, actions);
	}

	static JoystickWithSnap RightStick { get { return GameObject.Find("Right Joystick").GetComponent<JoystickWithSnap>(); } }

	[Fact]
	public void ARightStickSnappedNorthEastInTheAirGrabsAMuteATweakButtonMakesItAJapanAndTheRiderLands()
	{
		RideWith("sticks", DropIn, new[] { "wait 4", "down Right Joystick", "move 650 190", "wait 0.3" });
		Assert.Equal("Mute", Game.Grab);
		Do("list", "hold Tweak Up", "release");
		AssertShown("tappable GUI Camera: Touch Area, RetryButton, Tweak Up, Tweak Down, Tweak Left, Tweak Right, Right Joystick", "text MultiplierText: x5");
		Assert.Equal("Mute_Japan", Game.Grab);
		Assert.Equal(1, GameprayData.NUMBER_GRABS);
		Assert.Equal(1, GameprayData.NUMBER_TWEAKS);
		Do("up", "down 200 240", "hold 600 240", "wait 3");
		Assert.Equal(E_GAME_PHASE.PRE_QUARTER, Game.GamePhase);
		Assert.False(Game.Bailed);
		// over the quarter the same snap is a Mute too, the name the score and tweak tables know
		Do("up", "release", "wait 5", "down Right Joystick", "move 650 190", "wait 0.3");
		Assert.Equal("Mute", Game.Grab);
	}

	// the left stick snapped south-west grabs a Stalefish over the gap and again over the quarter
	[Fact]
	public void TheLeftStickSnappedTheSameWayGrabsAgainOnTheNextJump()
	{
		// The same four actions run over the gap and over the quarter, so both grabs count: 2.
		string[] stalefish = { "down Left Joystick", "move 200 40", "wait 0.3", "up" };
		RideWith("sticks", DropIn, new[] { "wait 4" }, stalefish, new[] { "down 200 240", "hold 600 240", "wait 3", "up", "release", "wait 5" }, stalefish);
		Assert.Equal("Stalefish", Game.Grab);
		Assert.Equal(2, GameprayData.NUMBER_GRABS);
	}

	// the joystick (right of the screen's middle, below it) snaps the way a long swipe went: left, then up
	[Fact]
	public void TheJoystickSnapsTheWayALongSwipeWent()
	{
		RideWith("buttons", DropIn, new[] { "hold SkateButton1", "down Joystick", "move 100 60", "up", "wait 0.1" });
		Transform stick = Named("Joystick");
		Assert.True(stick.localPosition.x < 190f, "snaps left");
		Do("wait 0.5", "down Joystick", "move 590 460", "up", "wait 0.1");
		Assert.True(stick.localPosition.y > -180f, "snaps up");
	}

	[Fact]
	public void AWheelTurnedHalfWayRoundInTheAirSpinsOnAndAButtonLightsWhileHeld()
	{
		RideWith("buttons", DropIn, new[] { "wait 2.5", "down 500 70", "move 460 110", "move 420 70", "up" });
		Transform wheel = GameObject.Find("Wheel").transform;
		Assert.Equal(180f, wheel.eulerAngles.z, 2);
		// 0.25 × 10 × 180 / 540 ≈ 0.833: half a turn earns 180/540 of the tenfold boost.
		Assert.Equal(0.25f * 10f * 180f / 540f, wheel.rigidbody.angularVelocity.z, 3);
		Do("wait 0.5");
		Assert.True(wheel.eulerAngles.z > 185f, "the wheel spins on");
		// a button drawn in two parts: each keeps its material, both light and fade out together
		Transform button = GameObject.Find("SkateButton1").transform;
		Renderer glow = Scenes.Look(Scenes.Obj("Glow", button, button.position));
		Do("hold SkateButton1");
		Assert.Equal(1f, GameObject.Find("SkateButton1").renderer.material.color.a);
		// Each part's renderer made its own material copy on first access.
		Assert.NotSame(glow.material, button.renderer.material);
		Do("release", "wait 1.5");
		Assert.Equal(0f, GameObject.Find("SkateButton1").renderer.material.color.a);
		Assert.Equal(0f, glow.material.color.a);
	}

	// a finger dragged from the right stick's centre that way: the stick follows it and snaps where it passes
	[Fact]
	public void Controls_AStickSnapsToTheDirectionTheFingerDraggedIt()
	{
		RideWith("sticks", new[] { "wait 1", "tap 400 240" });
		var snapped = new List<JoystickWithSnap.E_DIRECTIONS>();
		// Subscribed only now, so only the eight drags below are recorded.
		RightStick.JoystickDidSnap += (dir, name) => snapped.Add(dir);
		Vector2 centre = Engine.ScreenPoint(Game.guiCamera, RightStick.transform.position);
		// Each drag goes 100 px out at i × 45° from straight up, with sin for x and cos for y. So
		// i = 0 is north and i = 2 is east, with y growing upward.
		for (int i = 0; i < 8; i++)
		{
			double angle = i * Math.PI / 4;
			Do("down Right Joystick", "move " + (centre.x + 100f * Math.Sin(angle)) + " " + (centre.y + 100f * Math.Cos(angle)), "wait 0.3", "up", "wait 0.6");
		}
		Assert.Equal(new[] { "N", "NE", "E", "SE", "S", "SW", "W", "NW" }, snapped.ConvertAll(d => d.ToString()));
	}

	[Fact]
	public void Controls_TheOldTrickTablesNameGrabsByStickTheirTweakButtonsAndTheTweaks()
	{
		TrickManager tricks = new TrickManager();
		tricks.LoadTricks(E_GAME_PHASE.GAP);
		// A key is a stick name, a direction and a trailing space, and a pair of sticks is two
		// such keys run together. An unknown key gives string.Empty, not null.
		Assert.Equal("Mute", tricks.GetTrick("Right Joystick NE "));
		Assert.Equal("Stalefish", tricks.GetTrick("Left Joystick SW "));
		Assert.Equal(string.Empty, tricks.GetTrick("Left Joystick N "));
		tricks.LoadTricks(E_GAME_PHASE.QUARTER);
		Assert.Equal("Mute", tricks.GetTrick("Right Joystick NE "));
		tricks.LoadTricks(E_GAME_PHASE.TAKE_OFF);
		Assert.Equal("Backflip_edited", tricks.GetTrick("Right Joystick S Left Joystick S "));

		Assert.Equal(new[] { "Tweak Left", "Tweak Up", "Tweak Right", "Tweak Down" }, TrickManager.GetTweakButtonsToActivate("Mute"));
		Assert.Equal(new[] { "Tweak Up", "Tweak Right", "Tweak Down" }, TrickManager.GetTweakButtonsToActivate("Backside"));
		Assert.Empty(TrickManager.GetTweakButtonsToActivate("Nosegrab"));
		// No grab gives an empty list of buttons.
		Assert.Empty(TrickManager.GetTweakButtonsToActivate(null));

		Assert.Equal("Mute_Japan", tricks.GetTweakTrick("Mute", "Tweak Up"));
		Assert.Equal("Lien_crossbone", tricks.GetTweakTrick("Backside", "Tweak Down"));
		Assert.Equal(string.Empty, tricks.GetTweakTrick("Nosegrab", "Tweak Up"));
	}

	// the wheel alone on a GUI: its centre in the middle of the screen, a finger 40 px out turns it
	[Fact]
	public void Controls_TheWheelSpinsTheWayItWasTurnedWithABoostByTheAngleUnlessLockedOrCaught()
	{
		Camera gui = Scenes.GuiCamera(new Vector3(0f, 0f, 100f));
		GameObject go = Scenes.Button("Wheel", null, new Vector3(0f, 0f, 100f), 100f, 100f);
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		MegaRampWheel wheel = go.AddComponent<MegaRampWheel>();
		wheel.outerWheel = go.AddComponent<RotateAlong>();
		wheel.outerWheel.guiCamera = gui;
		wheel.outerWheelGlow = new GameObject("Glow");
		Engine.Frame();

		// The wheel starts locked: a 90° turn neither rotates it nor sets it spinning.
		Turn(90f);
		Assert.Equal(0f, go.transform.eulerAngles.z);
		Assert.Equal(Vector3.zero, go.rigidbody.angularVelocity);
		wheel.UnlockOuterWheel();
		// The expected speeds fit 0.25 × turn / 54°, at least 0.25 and at most 2.5. So 30° gives
		// 0.25, 270° gives 1.25 and 720° the capped 2.5, with the sign following the way round.
		Turn(30f);
		Assert.Equal(0.25f, go.rigidbody.angularVelocity.z, 4);
		Turn(270f);
		Assert.Equal(0.25f * 5f, go.rigidbody.angularVelocity.z, 3);
		Turn(-720f);
		Assert.Equal(-0.25f * 10f, go.rigidbody.angularVelocity.z, 3);

		// A finger on the spinning wheel catches it: no spin, and kinematic again.
		Engine.TouchDown(0, new Vector2(440f, 240f));
		Engine.Frame();
		Assert.Equal(Vector3.zero, go.rigidbody.angularVelocity);
		Assert.True(go.rigidbody.isKinematic);
	}

	// a finger down on the wheel's edge going round by that many degrees (counterclockwise > 0), then up
	static void Turn(float degrees)
	{
		// The finger starts 40 px right of the centre (400, 240) of the 800 × 480 screen that
		// GameTest sets.
		Engine.TouchDown(0, new Vector2(440f, 240f));
		Engine.Frame();
		// Steps are at most 45°, so 90° takes 2, 270° takes 6 and −720° takes 16. No step comes
		// near 180°, where two points alone can't tell which way round the finger went.
		int steps = (int)Math.Ceiling(Math.Abs(degrees) / 45f);
		for (int i = 1; i <= steps; i++)
		{
			double angle = degrees * i / steps * Math.PI / 180;
			Engine.TouchMove(0, new Vector2(400f + 40f * (float)Math.Cos(angle), 240f + 40f * (float)Math.Sin(angle)));
			Engine.Frame();
		}
		Engine.TouchUp(0);
		Engine.Frame();
	}
}
