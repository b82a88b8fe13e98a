// From the start: a saved rider boots, plays the first challenge from the room and rides the ramp that RampScene
// builds; the cameras, the shake, the flashes and the shadows are checked through the objects' state.
using System;
using UnityEngine;
using Xunit;

public class CameraTests : RampTest
{
	static MegarampCamera2 Camera2 { get { return Game.mainCamera.GetComponent<MegarampCamera2>(); } }

	static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
	{
		Assert.InRange(Vector3.Distance(expected, actual), 0f, within);
	}

	// the camera at "from" looks at "at" (within a few degrees)
	static void LooksAt(Transform from, Vector3 at)
	{
		Vector3 way = at - from.position, forward = from.forward;
		// forward has unit length, so the dot product over the distance is the cosine of the angle
		// off: 0.95 allows about 18 degrees, and 1.01 allows for rounding. A target at the
		// camera's own position divides by zero and fails.
		Assert.InRange((way.x * forward.x + way.y * forward.y + way.z * forward.z) / Vector3.Distance(at, from.position), 0.95f, 1.01f);
	}

	static string RigAnimation
	{
		get
		{
			Animation rig = AnimationManager.instance.cameraAnimation;
			// Only a playing clip above half weight counts, so a clip fading in is named once past
			// half; none gives null.
			return Array.Find(new[] { "FlyBy", "Orbital", "Idle", "Run" }, name => rig.IsPlaying(name) && rig[name].weight > 0.5f);
		}
	}

	[Fact]
	public void TheCameraFollowsTheRiderDownTheRampShakingTheCrowdFlashesAndTheShadowFollows()
	{
		SaveRider();
		Boot();
		Assert.Null(GameObject.Find("Blob Shadow Projector"));
		Do(ToTheRamp);
		Do("wait 1", "tap 400 240");
		Transform camera = Camera2.transform;
		Vector3 idle = Rider.position + new Vector3(12f, 4f, -11f);
		CameraFlashes flashes = Named("Crowd").GetComponent<CameraFlashes>();
		int flashed = 0, shaken = 0;
		// These are 30 frames of 0.03 s. The flashes change on 6 to 11 of them and the shake moves
		// the camera on nearly all, so the position is only held within 0.5 of the idle spot.
		for (int frame = 0; frame < 30; frame++)
		{
			float flash = flashes.uvOffsetY;
			Vector3 was = camera.position;
			Do("wait 0.03");
			flashed += flashes.uvOffsetY != flash ? 1 : 0;
			shaken += camera.position != was ? 1 : 0;
			Assert.InRange(Vector3.Distance(camera.position, idle), 0f, 0.5f);
		}
		Assert.InRange(flashed, 6, 11);
		Assert.InRange(shaken, 25, 30);
		Assert.Null(GameObject.Find("Shadow Camera"));

		// the drop in, its second spent idle above
		Do(DropIn[1..]);
		Do("wait 2");
		Assert.True(Rider.position.z > 60f, "the rider is on his way");
		Assert.InRange(Rider.position.z - camera.position.z, 0f, 30f);
		LooksAt(camera, Rider.position);
		Transform path = Named("Path Camera");
		LooksAt(path, Rider.position);
		// Precision 0 rounds both to whole numbers, so about ±0.5 passes.
		Assert.Equal(20f, path.GetComponent<Camera>().fieldOfView, 0);
		Assert.Equal(Rider.position + new Vector3(0f, 3f, 0f), Named("Blob Shadow Projector").position);
		Near(new Vector3(0f, -1f, 0f), Named("Blob Shadow Projector").forward);

		// down from the gap the rider's body pitches with the physics body it follows
		Do("wait 4.75");
		// eulerAngles.x runs from 0 to 360, so this range holds for a pitch one way only; the
		// other way would read near 350.
		float pitch = PhysicsManager.instance.characterToFollow.transform.eulerAngles.x;
		Assert.InRange(pitch, 10f, 20f);
		// The model may trail the physics body by up to 2 degrees but never lead it.
		Assert.InRange(PhysicsManager.instance.characterModel.transform.eulerAngles.x, pitch - 2f, pitch);
	}

	// the cinematic flies by, a touch shows the lane, a player who waits gets the orbit, the drop runs with the rider and
	// loads the "Game" preset: its wider view and its offset (a BMX rider's run is the same "Run" clip)
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void MegarampCamera2_PlaysEachPhasesAnimationAndTheDropLoadsTheGamePreset(bool bmx)
	{
		Ride(bmx ? 11 : 1, 0, bmx, "wait 2");
		Assert.Equal("FlyBy", RigAnimation);
		Do("tap 400 240", "wait 1");
		Assert.Equal("Idle", RigAnimation);
		Do("wait 5");
		Assert.Equal("Orbital", RigAnimation);
		// Precision 1 passes within about 0.05.
		Assert.Equal(60f, Camera2.GetComponent<Camera>().fov, 1);
		Do("down 200 240", "hold 600 240", "wait 1");
		Assert.Equal("Run", RigAnimation);
		Do("wait 2.4");
		Assert.InRange(Camera2.GetComponent<Camera>().fov, 66f, 70f);
		// Precision 0 passes within about 0.5 of eight units to the rider's side.
		Assert.Equal(Rider.position.x + 8f, Camera2.transform.position.x, 0);
	}

	// a Mute tweaked into a body varial turns the rider round in the air, 0.75 s of game time later, after a frame is drawn
	[Fact]
	public void MegarampCamera2_ABodyVarialSwitchesTheRiderInTheAirAfterItsDelay()
	{
		Ride(1, 300, false, DropIn);
		Do("swipe up", "wait 3.5", "down 400 240", "move 600 240", "up", "down 400 240", "move 400 420", "up", "wait 1");
		Assert.False(Game.MirrorAnimations);
		Do("wait 0.6");
		Assert.True(Game.MirrorAnimations);
		Assert.Equal(180f, PhysicsManager.instance.characterToFollow.transform.rotation.eulerAngles.y, 1);
		Assert.True(AnimationManager.instance.AnimationIsPlaying("Air_Idle_switch_edited"));
	}

	// a bail turns the camera to the falling rider's hips; 3 s later it stops following and looking
	[Fact]
	public void MegarampCamera2_ABailTurnsTheCameraToTheHipsThenStopsIt()
	{
		Ride(1, 0, false, "wait 1", "tap 400 240", "down 200 240", "hold 600 240", "wait 1.6", "up", "release", "wait 4.5");
		Assert.True(Game.Bailed);
		// Same means the very bailLookAt object, not an equal one.
		Assert.Same(Camera2.bailLookAt, Camera2.targetToLookAt);
		Assert.True(Camera2.shouldFollow);
		Do("wait 3");
		Assert.False(Camera2.shouldFollow || Camera2.shouldLookAt);
		// the shake goes on around where the camera stopped
		Vector3 stopped = Camera2.transform.position;
		// Over ten half-second waits, the camera never drifts more than 0.15 from where it
		// stopped.
		for (int i = 0; i < 10; i++)
		{
			Do("wait 0.5");
			Assert.InRange(Vector3.Distance(stopped, Camera2.transform.position), 0f, 0.15f);
		}
		// the shake's own jitter (System.Random, seeded by the clock) is no part of the follow
		Camera2.GetComponent<ShakeCamera>().enabled = false;
		stopped = Camera2.transform.position;
		Do("wait 1");
		Assert.InRange(Vector3.Distance(stopped, Camera2.transform.position), 0f, 0.5f);
	}

	// moved along its path, the camera passes each node at its share of the path's time, stops on the last node, or
	// starts over when the path loops; each pause holds it where it is
	[Fact]
	public void MegarampCamera_MovesThroughItsPathsNodesStopsOnTheLastOrLoopsAndPauses()
	{
		Ride(1, 0, false, "wait 1.1");
		MegarampCamera camera = Named("Path Camera").GetComponent<MegarampCamera>();
		camera.cameraSpeedBetweenPaths = 30f;
		Vector3[] nodes = camera.paths[0].nodes;
		camera.StartMovingCamera();
		for (int node = 1; node < nodes.Length; node++)
		{
			Do("wait 2.5");
			Near(nodes[node], camera.transform.position);
		}
		Do("wait 1");
		Near(nodes[nodes.Length - 1], camera.transform.position);

		// Set before GoToPath(0) restarts the path.
		camera.paths[0].loopPath = true;
		camera.GoToPath(0);
		Do("wait 1.5");
		Vector3 paused = camera.transform.position;
		camera.PauseCamera(true);
		Do("wait 3");
		Near(paused, camera.transform.position);
		camera.PauseCamera(false);
		Do("wait 1");
		Near(nodes[1], camera.transform.position);
		camera.PauseCamera(true);
		Do("wait 2");
		camera.PauseCamera(false);
		Do("wait 2.5");
		Near(nodes[2], camera.transform.position);
		Do("wait 5.1");
		// After the wrap from the last node back to the first, the position is only checked within
		// 2 units.
		Near(nodes[0], camera.transform.position, 2f);
		Do("wait 2.4");
		Near(nodes[1], camera.transform.position, 2f);
	}
}
