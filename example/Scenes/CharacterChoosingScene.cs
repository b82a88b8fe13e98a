// The rider creation scene "megaramp_characterchoosing" (CharacterChooserManager.cs): three riders per gender
// under "Male" and "Female", each named by its charType (MenuManager.charType) with the attire children that
// PlayerPreferencesRevamp.SaveCharacter reads and the rider prefabs hold, the Idle clips; the main camera that moves
// to the highlighted rider; the GUI (splash, name field, gender and confirm buttons, social popup) whose taps the
// InputHandlerManager on the manager's object sends as "GUI" + the button's name, and a sideways swipe as ChangeChar.
using UnityEngine;

public static class CharacterChoosingScene
{
	/// <summary>
	/// The GUI pieces sit on or near this plane (splash at GuiZ - 10, popup at GuiZ - 5), well away
	/// from the riders around z = 0.
	/// </summary>
	const float GuiZ = 1000f;
	/// <summary>
	/// The rider names are indexed by index % 3, so the males and females share the same three
	/// names under different parents.
	/// </summary>
	static readonly string[] Riders = { "Caucasian", "Black", "Asian" };
	// face, eyes, hair, torso, legs of each rider, males then females; the torsos and legs whose number is the one of
	// their cloth (SaveCharacter makes "Shirt_<nn>D"/"pants_<nn>D" of the name)
	static readonly string[,] Attire =
	{
		{ "face01", "eyes01", "hair01", "torso01", "legs_01" },
		{ "face02", "eyes02", "hair03", "torso02", "legs02" },
		{ "face03", "eyes03", "hair02", "torso02", "legs_01" },
		{ "face01", "eyes04", "Hair01", "torso01", "legs01" },
		{ "face02", "eyes05", "Hair02", "torso02", "legs02" },
		{ "face03", "eyes06", "Hair03", "torso01", "legs02" }
	};

	public static void Build()
	{
		GameObject managerObject = Scenes.Obj("CharacterChooser", null, Vector3.zero);
		CharacterChooserManager chooser = managerObject.AddComponent<CharacterChooserManager>();
		InputHandlerManager input = managerObject.AddComponent<InputHandlerManager>();

		chooser.cameraPositions = new Vector3[3];
		for (int i = 0; i < 3; i++)
			chooser.cameraPositions[i] = new Vector3(2f * i - 2f, 1f, -6f);
		// The camera starts at position 1, in front of the second rider, which matches
		// _highlightedCharacter being secondMale below.
		GameObject mainCamera = Scenes.Obj("Main Camera", null, chooser.cameraPositions[1]);
		mainCamera.tag = "MainCamera";
		chooser.mainCamera = input.mainCamera = mainCamera.AddComponent<Camera>();
		chooser.guiCamera = input.guiCamera = Scenes.GuiCamera(new Vector3(0f, 0f, GuiZ));

		chooser.displayPosition = Vector3.zero;
		chooser.hidePosition = new Vector3(0f, -100f, 0f);
		chooser.males = Scenes.Obj("Male", null, chooser.displayPosition);
		// The females start 100 units below the males. Their riders are placed relative to this
		// parent, so they move with it when the genders swap.
		chooser.females = Scenes.Obj("Female", null, chooser.hidePosition);
		GameObject[] riders = new GameObject[6];
		for (int i = 0; i < 6; i++)
			riders[i] = Rider(i, i < 3 ? chooser.males : chooser.females);
		chooser.firstMale = riders[0];
		chooser.secondMale = riders[1];
		chooser.thirdMale = riders[2];
		chooser.firstFemale = riders[3];
		chooser.secondFemale = riders[4];
		chooser.thirdFemale = riders[5];
		chooser._highlightedCharacter = chooser.secondMale;

		chooser.Splash = Scenes.Splash(new Vector3(0f, 0f, GuiZ - 10f));
		chooser.Splash3 = Scenes.Tex("Splash3");
		chooser.message = Scenes.Look(Scenes.Obj("Message", null, new Vector3(0f, 180f, GuiZ))).gameObject;

		chooser.masks = Scenes.Obj("Masks", null, new Vector3(0f, 0f, GuiZ));
		GameObject nameField = Scenes.Button("OpenKeyboard", chooser.masks.transform, new Vector3(0f, 190f, GuiZ), 300f, 50f);
		chooser.tname = Scenes.Text(Scenes.Obj("PlayerName", nameField.transform, new Vector3(0f, 190f, GuiZ - 1f)), "Player1");
		// The name field is filled before the masks are turned off with all their children.
		chooser.masks.SetActiveRecursively(false);

		chooser.OKey = Scenes.Button("ConfirmButton", null, new Vector3(320f, -200f, GuiZ), 120f, 60f);
		chooser.CG = Scenes.Button("GenderButton", null, new Vector3(-320f, -200f, GuiZ), 120f, 60f);
		chooser.CG.AddComponent<PackedSprite>();
		chooser.Confirm = Scenes.Look(Scenes.Obj("Confirm", null, new Vector3(0f, -200f, GuiZ))).gameObject;
		foreach (GameObject hidden in new[] { chooser.OKey, chooser.CG, chooser.Confirm })
			hidden.active = false;

		// the popup slides in from above the screen
		chooser.popupDest = new Vector3(0f, 0f, GuiZ - 5f);
		chooser.time = 0.5f;
		// The popup starts one screen height above popupDest.
		chooser.popup = Scenes.Look(Scenes.Obj("Popup", null, chooser.popupDest + new Vector3(0f, Screen.height, 0f))).gameObject;
		chooser.popup.transform.localScale = new Vector3(400f, 240f, 1f);
		// The Yes and No buttons are placed from the popup's starting position, 1 unit nearer on
		// z, and parented to it so they move with it.
		Scenes.Button("PopupYes", chooser.popup.transform, chooser.popup.transform.position + new Vector3(-100f, -60f, -1f), 120f, 60f);
		Scenes.Button("PopupNo", chooser.popup.transform, chooser.popup.transform.position + new Vector3(100f, -60f, -1f), 120f, 60f);
		chooser.popup.SetActiveRecursively(false);
	}

	// a rider standing in line, with the Idle clips; the board and the bike it rides are hidden
	static GameObject Rider(int index, GameObject gender)
	{
		// Each rider stands at x = -2, 0 or 2 inside its gender's group, the same for both
		// genders.
		GameObject rider = Scenes.Obj(Riders[index % 3], gender.transform, gender.transform.position + new Vector3(2f * (index % 3) - 2f, 0f, 0f));
		Animation animation = rider.AddComponent<Animation>();
		for (int i = 1; i <= 3; i++)
			animation.AddClip(new AnimationClip { name = "Idle0" + i, length = 3f, wrapMode = WrapMode.Loop }, "Idle0" + i);
		// GetLength(1) is the 5 parts of a row: face, eyes, hair, torso and legs.
		for (int part = 0; part < Attire.GetLength(1); part++)
			Scenes.Look(Scenes.Obj(Attire[index, part], rider.transform, rider.transform.position));
		// Every rider gets the same shoes, whatever its Attire row.
		Scenes.Look(Scenes.Obj("shoes_01", rider.transform, rider.transform.position));
		Scenes.Obj("BMX", rider.transform, rider.transform.position).active = false;
		Scenes.Obj("Skateboard", rider.transform, rider.transform.position).active = false;
		return rider;
	}
}
