// The room menu, scene "megaramp_quarto": the objects, children, components and inspector values that MenuManager,
// InputHandlerMenu, ChallengeManager (menu preview), AchievementManager and ManagerLanguage look for.
// Art is blank: renderers hold named placeholder materials. The room is seen by the main camera from its centre,
// one menu object per side of each corner; the GUI lies on the plane z = GuiZ, far from the room, seen by an
// orthographic camera at one unit per pixel (x, y: pixels from the screen centre). What can be tapped has a BoxCollider.
using UnityEngine;
using static Scenes;

public static partial class RoomScene
{
	public const int GuiLayer = 8;
	public const float GuiZ = 1000f;
	static readonly Vector3 Center = new Vector3(0f, 1.6f, 0f);
	// InputHandlerMenu.EMENU order: corner k holds menus 2k and 2k+1
	static readonly string[] Menus = { "play", "trophies", "trickology", "theater", "gamedata", "sound", "customize", "workshop" };
	static readonly string[] Music = { "Bring Back The Boom", "Shake The Ground" };

	public static void Build()
	{
		// the catalogue's ids name the photos, trophies, achievements and tricks (the profile's Load sets its Global counts again)
		ResourceManager catalogue = ScriptableObject.CreateInstance<ResourceManager>();
		catalogue.StartMale();

		GameObject mainCamera = Obj("Main Camera", null, Center);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		Camera gui = GuiCamera(new Vector3(0f, 0f, GuiZ));

		Transform ui = Obj("GUI", null, new Vector3(0f, 0f, GuiZ)).transform;
		ui.gameObject.layer = GuiLayer;
		Text(Gui("FPSMeter", ui, -330f, -220f), string.Empty);

		// the rider stands where the menu manager is; its two sources: music, then sound effects
		GameObject menuObject = Obj("MenuManager", null, Vector3.zero);
		menuObject.AddComponent<AudioSource>();
		menuObject.AddComponent<AudioSource>();
		MenuManager menu = menuObject.AddComponent<MenuManager>();
		InputHandlerMenu input = Obj("InputHandler", null, Vector3.zero).AddComponent<InputHandlerMenu>();
		input.mainCamera = mainCamera.GetComponent<Camera>();
		input.guiCamera = gui;
		input._menu = menu;
		input.fieldOfView = 60f;
		input.RotateSeconds = 0.5f;
		input.minMovementDistance = 20f;
		input.cameraMovementSpeed = 1f;
		input.MoveTime = 1f;
		input.StopMove = 0.6f;
		input.FadeTime = 0.5f;
		menu.IHM = input;

		menu.Eurostyle = new Font[3];
		menu.FontMaterials = new Material[3];
		for (int i = 0; i < 3; i++)
		{
			menu.Eurostyle[i] = new Font { name = "Eurostyle" + i };
			menu.FontMaterials[i] = Mat("Eurostyle" + i);
		}
		BuildRoom(menu, input, catalogue);
		BuildHud(menu, ui);
		BuildPlay(menu, ui);
		BuildTrophies(menu, ui, catalogue);
		BuildTrickology(menu, ui, catalogue);
		BuildTheaterAndData(menu, ui);
		BuildCustomizeAndWorkshop(menu, ui);
		BuildStore(menu, ui);

		menu.musicList = (string[])Music.Clone();
		menu.hints = new string[(int)MenuManager.EHints.End];
		menu.eyes = new Material[7];
		for (int i = 0; i < menu.eyes.Length; i++)
			menu.eyes[i] = Mat("eyes" + i.ToString("00"));
		// charType Caucasian = 1, Black, Asian; females 3 further; pros alex, bruno, carl, derek, eric, frank from 7
		GameObject male = Resources.Load("Character Male") as GameObject;
		GameObject female = Resources.Load("Character Female") as GameObject;
		menu.chars = new GameObject[13];
		for (int i = 0; i < 7; i++)
			menu.chars[i] = i < 4 ? male : female;
		for (int i = 0; i < Prefabs.Pros.Length; i++)
			menu.chars[7 + i] = Resources.Load(Prefabs.Pros[i]) as GameObject;
		menu.wfltex = new Texture2D { name = "wfl" };
		menu.SplashLoading = new Texture2D { name = "SplashLoading" };
		menu.sliderSensibility = 60f;
		menu.playButStopTime = 0.5f;
		menu.zoomFotoTime = 0.5f;
		menu.fotoScaleSize = new Vector3(0.0006f, 0.0006f, 1f);
		menu.MinTrickHeight = -46f;
		menu.MaxTrickHeight = 970f;
	}

	// ---- the room, seen by the main camera

	static void BuildRoom(MenuManager menu, InputHandlerMenu input, ResourceManager catalogue)
	{
		Transform room = Obj("Room", null, Vector3.zero).transform;
		input._corners = new Transform[4];
		input._menuButs = new Transform[8];
		input._menuPos = new Transform[8];
		Vector3[] at = new Vector3[8];
		for (int k = 0; k < 4; k++)
		{
			Vector3 d = Direction(k), right = new Vector3(d.z, 0f, -d.x);
			input._corners[k] = Obj("Corner" + k, room, Center + d * 10f).transform;
			for (int j = 0; j < 2; j++)
			{
				int m = 2 * k + j;
				Vector3 side = right * (j == 0 ? -2.5f : 2.5f);
				at[m] = Center + d * 8f + side;
				Scenes.Button(Menus[m], room, at[m], 3f, 3f, 3f);
				GameObject title = Obj("Title_" + Menus[m], room, at[m] + Vector3.up * 2.2f);
				Sprite(title);
				title.renderer.sharedMaterial.color = new Color(1f, 1f, 1f, k == 0 ? 1f : 0f);
				title.active = k == 0;
				input._menuButs[m] = title.transform;
				input._menuPos[m] = Obj("MenuPos_" + Menus[m], room, Center + d * 3.5f + side * 0.5f).transform;
			}
		}

		// customize: the rider stands at CustomizePos; workshop: the board or bike turns at focusPoint
		menu.CustomizePos = Obj("CustomizePos", room, new Vector3(at[6].x + 1.5f, 0f, at[6].z)).transform;
		menu.focusPoint = Obj("FocusPoint", room, at[7] + new Vector3(1.5f, -0.4f, 0f)).transform;
		for (int m = 0; m < 8; m++)
		{
			Vector3 target = m == 6 ? menu.CustomizePos.position + Vector3.up : m == 7 ? menu.focusPoint.position : at[m];
			input._menuPos[m].rotation = Quaternion.LookRotation(target - input._menuPos[m].position);
		}
		menu.light2 = Obj("Light2", room, menu.CustomizePos.position + new Vector3(1f, 3f, 0f));
		menu.light2.active = false;

		// play: the ramp photos on the wall, zoomed to FotoPlay in front of the play view
		menu.FotoPlay = Obj("FotoPlay", room, input._menuPos[0].position + input._menuPos[0].forward * 1.5f);
		menu.photos = Obj("Photos", room, at[0] + new Vector3(0f, 0f, 1.5f));
		for (int i = 0; i < catalogue.levels.Count; i++)
		{
			string id = catalogue.levels[i].id;
			GameObject mount = Obj("Foto_" + id + "_mount", menu.photos.transform, menu.photos.transform.position + new Vector3(-1.8f + 0.4f * i, 0f, 0f));
			GameObject frame = Obj("Foto_" + id, mount.transform, mount.transform.position);
			GameObject photo = Obj("Foto_" + id, frame.transform, frame.transform.position);
			Look(photo);
			photo.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
			photo.transform.localScale = new Vector3(0.0003f, 0.0003f, 1f);
			Look(Obj("LockStamp", photo.transform, photo.transform.position));
			GameObject name = Obj("name", photo.transform, photo.transform.position);
			Text(name, PrettyName(id));
			Text(Obj("sub", name.transform, name.transform.position), string.Empty);
		}

		// trophies: three shelves beside the trophies object, a trophy (mount / base / cup) per ResourceManager trophy
		menu.shelves = new Transform[3];
		for (int s = 0; s < 3; s++)
			menu.shelves[s] = Obj("Shelf" + s, room, at[1] + new Vector3(0f, 0.8f * (1 - s), 1.5f)).transform;
		for (int i = 0; i < catalogue.trophies.Count; i++)
		{
			Transform shelf = menu.shelves[i < 11 ? 0 : i < 22 ? 1 : 2];
			GameObject trophy = Obj(catalogue.trophies[i].id, shelf, shelf.position + new Vector3(-1.5f + 0.3f * shelf.childCount, 0f, 0f));
			Look(Obj("Cup", Obj("Base", trophy.transform, trophy.transform.position).transform, trophy.transform.position));
		}
		menu.trophyScale = new[] { Vector3.one * 0.6f, Vector3.one * 0.8f, Vector3.one };
		menu.trophyOffset = new[] { new Vector3(0f, -0.2f, 0f), new Vector3(0f, -0.1f, 0f), Vector3.zero };
		GameObject trophyCam = Obj("TrophyCam", room, input._menuPos[1].position);
		trophyCam.AddComponent<Camera>().depth = 0.5f;
		trophyCam.active = false;
		menu.trophyCam = trophyCam;

		// workshop: board and bike parts share the workshop materials
		menu.workshopParts = new Material[6];
		string[] parts = { "skate_wheels", "skate_board", "skate_grip", "bmx_wheels", "bmx_hubs", "bmx_frame" };
		for (int i = 0; i < parts.Length; i++)
			menu.workshopParts[i] = Mat(parts[i]);
		menu.workshopSkate = Obj("WorkshopSkate", room, menu.focusPoint.position);
		menu.workshopBMX = Obj("WorkshopBMX", room, menu.focusPoint.position);
		for (int i = 0; i < 6; i++)
			Look(Obj(parts[i], (i < 3 ? menu.workshopSkate : menu.workshopBMX).transform, menu.focusPoint.position)).sharedMaterial = menu.workshopParts[i];
		menu.workshopSkate.SetActiveRecursively(false);
		menu.workshopBMX.SetActiveRecursively(false);
		menu.workshopFade = new[] { Obj("WorkshopWall", room, at[7] + new Vector3(-1.9f, 0f, 0f)), Obj("WorkshopBench", room, at[7] + new Vector3(0.5f, -1.2f, 0f)) };
		foreach (GameObject go in menu.workshopFade)
			Look(go);
	}

	static Vector3 Direction(int corner)
	{
		switch (corner)
		{
			case 0: return new Vector3(0f, 0f, 1f);
			case 1: return new Vector3(1f, 0f, 0f);
			case 2: return new Vector3(0f, 0f, -1f);
			default: return new Vector3(-1f, 0f, 0f);
		}
	}

	static string PrettyName(string ramp)
	{
		switch (ramp)
		{
			case "brasil": return "SAO PAULO";
			case "staples_center": return "L.A. ARENA";
			case "eco_cup": return "SANTA ROSA";
			case "china": return "CHINA WALL";
			case "mexico": return "MEXICO CITY";
			default: return ramp.Replace("_", " ").ToUpper();
		}
	}

	// ---- building blocks

	// a GUI object at (x, y) pixels from the screen centre, on the GUI plane or nearer the camera (dz < 0)
	static GameObject Gui(string name, Transform parent, float x, float y, float dz = 0f)
	{
		return Obj(name, parent, new Vector3(x, y, GuiZ + dz));
	}

	static PackedSprite Sprite(GameObject go)
	{
		Look(go);
		return go.AddComponent<PackedSprite>();
	}

	// a GUI button: something to tap (Scenes.Button) that is a sprite
	static GameObject Button(string name, Transform parent, float x, float y, float width, float height, float dz = 0f)
	{
		GameObject go = Scenes.Button(name, parent, new Vector3(x, y, GuiZ + dz), width, height);
		go.AddComponent<PackedSprite>();
		return go;
	}

	static GameObject Inactive(GameObject go)
	{
		go.SetActiveRecursively(false);
		return go;
	}
}
