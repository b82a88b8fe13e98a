// The prefabs the game loads by path (Resources.Load asks Engine.PrefabBuilder): the riders "Character Male" and
// "Character Female" (PhysicsManager.SetGender/UpdatePlayerAspect on a ramp, MenuManager in the room) and the pro
// riders "RiderOne".."RiderSix" (ProRidersManager.LoadPro, MenuManager.ActivatePro). A rider holds, as direct
// children, every piece of attire a profile can name (PlayerPreferencesRevamp.SaveCharacter, the room's customizing)
// with the materials the menu looks for; the skeleton under "Root" with the eyes on "Head"; the bike and board
// controls; the physics roots; the shadow; and the Animation with the clips the room and the run play by name
// (each run clip also "_mirror"); "Character Male" and "Character Female" are made ready for a run as well
// (RampRide.PrepareRider: the run's clip events, the default clip, PlayerActions, the Root's body). Art is blank.
using System;
using UnityEngine;

public static class Prefabs
{
	public static readonly string[] Pros = { "RiderOne", "RiderTwo", "RiderThree", "RiderFour", "RiderFive", "RiderSix" };
	// child = its cloth material (ResourceManager's types and ids); legs and torsos also carry "body" and "pads_01"
	const string Common = "helmet_01=helmet_01 helmet_02=helmet_02 shoes_01=shoes";
	const string MaleAttire = "legs_01=pants_01 legs02=pants_02 legs03=pants_02 torso01=Shirt_01 torso02=Shirt_02 torso03=Shirt_02 torso04=Shirt_03 torso05=Shirt_03";
	const string FemaleAttire = "legs01=girlpants_01 legs02=girlpants_02 legs03=girlpants_02 torso01=girlshirt_01 torso02=girlshirt_02 torso03=girlshirt_02 torso04=girlshirt_03";
	// the female models name their hair "Hair0N", as PhysicsManager and MenuManager.SetCorrectHair do
	const string Heads = "face01 face02 face03 Hair01Helmet01 Hair01Helmet02 Hair02Helmet01 Hair02Helmet02 Hair03Helmet01 Hair03Helmet02";
	const string RoomClips = "Idle01 Idle02 Idle03 Helmet Shirt Pants Pads Shoes Tutorial02";
	const string RunClips = "Air_Idle Air_Idle_Bike Air_Idle_switch_edited Landing_Gap Landing_Quarter Landing_Bike End_bike End_skate "
		+ "Down Down_To_Up Down_To_Up_Bike Up_edited Drop_In_edited Roll_In_edited Roll_in_Bike_edited Fail01 Fail_01_Bike "
		+ "Takeoff_Bike_edited Ollie_edited Nollie_edited Kickflip_edited Heelflip_edited Shuveit_edited Nollie_FS_Shuveit_edited "
		+ "Nollie_Kickflip_edited Nollie_Heelflip_edited Ollie_Qtr_edited Nollie_Qtr_edited Kickflip_Qtr_edited Heelflip_Qtr_edited "
		+ "Mute_Body_Varial_edited";
	// grabs and tweaks (TrickManagerV2) play "_start", "_loop" and "_end"
	const string Grabs = "Nosegrab Backside_Grab Indy Tailgrab Stalefish Mute BS_Grab_Method BS_Grab_Melon Lien_crossbone "
		+ "Indy_Tuck_Knee Indy_Nosebone Mute_Japan Mute_Stiffy Mute_Nosebone Tailgrab_Nosebone Stalefish_Tuck_Knee Stalefish_nosebone "
		+ "Xup Tobbogan Invert LookBack No_Footer TurnDown CanCan Suicide_OneHand TuckNoHander SupermanSitgrab Tailwhip Cannonball "
		+ "NacNacSeatGrab FrontPegGrab";

	// Engine.PrefabBuilder: null for what is no prefab here (a blank placeholder then)
	public static GameObject Build(string path)
	{
		if (path == "Character Male" || path == "Character Female")
		{
			GameObject rider = Rider(path, path == "Character Male");
			RampRide.PrepareRider(rider);
			return rider;
		}
		if (Array.IndexOf(Pros, path) < 0)
			return null;
		GameObject pro = Rider(path, true);
		Scenes.Look(Scenes.Obj("helmet", pro.transform, Vector3.zero));
		return pro;
	}

	static GameObject Rider(string name, bool male)
	{
		GameObject rider = Scenes.Obj(name, null, Vector3.zero);
		Animation animation = rider.AddComponent<Animation>();
		foreach (string clip in Words(RoomClips))
			Clip(animation, clip);
		foreach (string clip in Words(RunClips))
			Clip(animation, clip, clip + "_mirror");
		foreach (string grab in Words(Grabs))
			foreach (string part in new[] { "_start", "_loop", "_end" })
				Clip(animation, grab + part, grab + part + "_mirror");

		foreach (string piece in Words(Common + " " + (male ? MaleAttire : FemaleAttire)))
		{
			string[] pair = piece.Split('=');
			GameObject attire = Scenes.Obj(pair[0], rider.transform, Vector3.zero);
			SkinnedMeshRenderer skin = attire.AddComponent<SkinnedMeshRenderer>();
			skin.sharedMaterials = pair[0].StartsWith("legs") || pair[0].StartsWith("torso")
				? new[] { Scenes.Mat(pair[1]), Scenes.Mat("body"), Scenes.Mat("pads_01") }
				: new[] { Scenes.Mat(pair[1]) };
		}
		foreach (string piece in Words(Heads + (male ? " hair01 hair02 hair03" : " Hair01 Hair02 Hair03")))
			Scenes.Look(Scenes.Obj(piece, rider.transform, Vector3.zero));

		// the ragdoll: "Root" follows the physics (MySmoothFollow), lands (PlayerActions) and collides as one box
		GameObject root = Scenes.Obj("Root", rider.transform, Vector3.zero);
		root.AddComponent<BoxCollider>();
		root.AddComponent<MySmoothFollow>();
		root.AddComponent<PlayerActions>();
		GameObject hips = Bone("Hips", root, new Vector3(0f, 1f, 0f));
		GameObject head = Scenes.Obj("Head", Bone("Spine", hips, new Vector3(0f, 1.4f, 0f)).transform, new Vector3(0f, 1.7f, 0f));
		for (int i = 1; i <= 6; i++)
			Scenes.Look(Scenes.Obj("eyes0" + i, head.transform, head.transform.position));
		Bone("LeftUpLegWind", hips, new Vector3(-0.15f, 0.9f, 0f));
		Bone("RightUpLegWind", hips, new Vector3(0.15f, 0.9f, 0f));
		Scenes.Look(Scenes.Obj("BMX_CTRL", root.transform, Vector3.zero));
		Scenes.Look(Scenes.Obj("Skateboard_CTRL", root.transform, Vector3.zero));

		Bone("Physics_Root", rider, new Vector3(0f, 0.5f, 0f));
		Bone("Physics_Root 1", rider, new Vector3(0f, 0.1f, 0f));
		Scenes.Obj("Blob Shadow Projector", rider.transform, new Vector3(0f, 3f, 0f)).AddComponent<Projector>();
		RampCameras.BlobShadow(rider);
		return rider;
	}

	static GameObject Bone(string name, GameObject parent, Vector3 position)
	{
		GameObject bone = Scenes.Obj(name, parent.transform, position);
		bone.AddComponent<Rigidbody>().isKinematic = true;
		bone.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		return bone;
	}

	static void Clip(Animation animation, params string[] names)
	{
		foreach (string name in names)
			animation.AddClip(new AnimationClip { name = name }, name);
	}

	static string[] Words(string list)
	{
		return list.Split(' ');
	}
}
