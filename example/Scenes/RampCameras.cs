// The cameras, shakes, flashes and shadows of the ramp scenes, put where their scripts look for them:
// - MegarampCamera2 (on the Main Camera, built with its presets by RampScene) follows the rider's body at its preset's
//   offset: "Idle" is the lane's view from the deck, "Game" (loaded by the drop) chases the rider down the ramp; the
//   lanes' aims it looks at trail the rider (MySmoothFollow), until a bail or the end turns it to the rider's hips;
//   ShakeCamera shakes the Main Camera around where the follow holds it;
// - MegarampCamera on a standby "Path Camera" (its Camera off, as it is no screen camera): looks at the rider, widens
//   its view as the rider slows, and moves along its CameraPath when it is told to (StartMovingCamera, GoToPath);
// - CameraFlashes on the crowd beside the landing: the flashes' material steps through its frames;
// - the blob shadow: the riders' "Blob Shadow Projector" (GamePlayManager.blobShadowProjector) follows the marker
//   "ShadowBlobTransform" that rides above the rider's body looking down (shadowControllerBlob; in the room, which has
//   no marker, the projector removes itself); the real-time shadow ("Shadow Camera" with ShadowCamera and
//   shadowController) finds none of its markers on a ramp and removes itself too.
using UnityEngine;

public static class RampCameras
{
	public static void Build(MegarampCamera2 camera, GameObject player, GameObject[] aims)
	{
		foreach (GameObject aim in aims)
		{
			MySmoothFollow follow = aim.AddComponent<MySmoothFollow>();
			follow.shouldFollowPosition = true;
			follow.positionDamp = 3f;
		}
		ShakeCamera shake = camera.gameObject.AddComponent<ShakeCamera>();
		shake.shakingIntensity = 20f;
		shake.holdToPosTime = 0.1f;
		shake.cameraPositions = new[] { new Vector3(0.05f, 0.05f, 0f), new Vector3(-0.05f, 0.05f, 0f), new Vector3(0.05f, -0.05f, 0f), new Vector3(-0.05f, -0.05f, 0f) };

		Vector3[] nodes = { new Vector3(25f, 36f, -5f), new Vector3(25f, 16f, 40f), new Vector3(25f, 10f, 90f), new Vector3(25f, 4f, 130f), new Vector3(25f, -12f, 190f) };
		GameObject pathCamera = Scenes.Obj("Path Camera", null, nodes[0]);
		pathCamera.AddComponent<Camera>().enabled = false;
		MegarampCamera path = pathCamera.AddComponent<MegarampCamera>();
		path.target = player.transform;
		path.cameraSpeedBetweenPaths = 5f;
		path.paths = new[] { new CameraPath { nodes = nodes, pathDuration = 10f } };

		CameraFlashes flashes = Scenes.Obj("Crowd", null, new Vector3(-25f, 5f, 140f)).AddComponent<CameraFlashes>();
		flashes.flashMaterial = Scenes.Look(flashes.gameObject).sharedMaterial;
		flashes.flashTimeInterval = 0.1f;
		flashes.uvOffset = 0.25f;
		flashes.uvOffsetY = 0.5f;
		flashes.shouldInvertY = true;

		Scenes.Obj("ShadowBlobTransform", player.transform, player.transform.position + new Vector3(0f, 3f, 0f)).transform.rotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
		GameObject shadowCamera = Scenes.Obj("Shadow Camera", null, player.transform.position + new Vector3(0f, 10f, 0f));
		shadowCamera.AddComponent<Camera>().enabled = false;
		ShadowCamera shadow = shadowCamera.AddComponent<ShadowCamera>();
		shadow.ShadowCam = shadowCamera.GetComponent<Camera>();
		shadow.replace = new Shader { name = "Shadow" };
		shadowCamera.AddComponent<shadowController>();
	}

	// a rider prefab (Prefabs): its blob shadow follows the scene's marker
	public static void BlobShadow(GameObject rider)
	{
		Transform blob = rider.transform.FindChild("Blob Shadow Projector");
		blob.gameObject.AddComponent<shadowControllerBlob>().Blob = blob;
	}
}
