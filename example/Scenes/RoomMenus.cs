// The room's GUI (part of RoomScene): the menus behind the room objects, laid out in pixels from the screen centre.
// Buttons are named after the MenuManager method that a tap on them calls (InputHandlerMenu.HandleInputEndGUI).
using System.Collections.Generic;
using UnityEngine;
using static Scenes;

public static partial class RoomScene
{
	static void BuildHud(MenuManager menu, Transform ui)
	{
		menu.backButton = Button("Back", ui, -350f, 210f, 80f, 50f);
		// Kept in no field; the tap handler reaches it only by its name.
		Button("ShoppingCart", ui, 350f, 210f, 80f, 50f);
		menu.credits_display = Text(Gui("CreditsDisplay", ui, 250f, 215f), "0");
		menu.megas_display = Text(Gui("MegasDisplay", ui, 250f, 185f), "0");
		menu.highLight = Gui("HighLight", ui, -300f, -190f);
		Look(menu.highLight);
		// SwitchSkate and SwitchBMX share the highlight's position and size, so the two buttons
		// overlap exactly.
		menu.SSkate = Button("SwitchSkate", menu.highLight.transform, -300f, -190f, 120f, 50f);
		menu.SBMX = Button("SwitchBMX", menu.highLight.transform, -300f, -190f, 120f, 50f);
		menu.message = Text(Gui("Message", ui, 0f, -215f), string.Empty).gameObject;

		// The popup, the achievement pop-up and the splash use dz of -10, -15 and -20, giving each
		// a depth apart from the other menus and from each other.
		menu.Popup = Gui("Popup", ui, 0f, 0f, -10f);
		Look(menu.Popup);
		Text(Gui("Text", menu.Popup.transform, 0f, 50f, -10f), string.Empty);
		Button("PopupYes", menu.Popup.transform, -90f, -70f, 140f, 60f, -10f);
		Button("PopupNo", menu.Popup.transform, 90f, -70f, 140f, 60f, -10f);
		// Built first and then hidden, so its children exist for the menu to find and show later.
		Inactive(menu.Popup);
		menu.Splash = Gui("Splash", ui, 0f, 0f, -20f);
		Look(menu.Splash);
		Inactive(menu.Splash);

		// the achievement popup slides in from above; a tap on it sends AchievementPopUp
		GameObject achievements = Gui("AchievementManager", ui, 0f, 0f, -15f);
		// Built with Scenes.Button to give an absolute z of GuiZ - 15; its y of 400 equals
		// popUpHidePosition, so it starts hidden off the top.
		GameObject popUp = Scenes.Button("AchievementPopUp", achievements.transform, new Vector3(0f, 400f, GuiZ - 15f), 400f, 100f);
		// The collider starts off, so the hidden pop-up takes no taps.
		popUp.GetComponent<BoxCollider>().enabled = false;
		AchievementManager ac = achievements.AddComponent<AchievementManager>();
		ac.popUp = popUp;
		// The title (420), description (390) and logo (400) sit at the pop-up's own height of 400,
		// slightly above, below or beside it.
		ac.popUpTitle = Text(Gui("Title", popUp.transform, 0f, 420f, -15f), string.Empty);
		ac.popUpDescription = Text(Gui("Description", popUp.transform, 0f, 390f, -15f), string.Empty);
		ac.popUpLogo = Gui("Logo", popUp.transform, -160f, 400f, -15f);
		Look(ac.popUpLogo);
		ac.popUpShowPosition = new Vector3(0f, 170f, GuiZ - 15f);
		ac.popUpHidePosition = new Vector3(0f, 400f, GuiZ - 15f);
		// An empty list rather than null.
		ac.achievementList = new Achievement[0];
		menu.ac = ac;
	}

	static void BuildPlay(MenuManager menu, Transform ui)
	{
		// swipes over the zoomed photo (and the trophies) and the tap that enters a ramp
		menu.colliderForDrag = Scenes.Button("ColliderForDrag", ui, new Vector3(0f, -10f, GuiZ + 10f), 800f, 380f);
		menu.colliderForDrag.active = false;
		menu.unlockRamp = Button("UnlockRamp", ui, 300f, -160f, 140f, 50f);
		Text(Gui("Price", menu.unlockRamp.transform, 300f, -160f), "x 0");
		Inactive(menu.unlockRamp);
		// The skip button shares the unlock button's place and size; both start hidden.
		menu.unlockSkip = Inactive(Button("UnlockSkip", ui, 300f, -160f, 140f, 50f));

		// the challenge list: chall_00 (free run) beside Challs, whose chall_01..chall_09 show their medal
		GameObject list = Gui("ChallList", ui, 0f, 0f);
		Sprite(Gui("Medal", Button("chall_00", list.transform, -300f, 100f, 130f, 80f).transform, -300f, 100f));
		menu.Challs = Gui("Challs", list.transform, 0f, 0f);
		// Three per row, 150 apart, rows 90 apart: i = 1 at (-130, 100), i = 4 at (-130, 10), i =
		// 9 at (170, -80).
		for (int i = 1; i < Global.NUMCHALLRAMP; i++)
		{
			float x = -130f + 150f * ((i - 1) % 3), y = 100f - 90f * ((i - 1) / 3);
			Sprite(Gui("Medal", Button("chall_0" + i, menu.Challs.transform, x, y, 130f, 80f).transform, x, y));
		}
		Inactive(list);
		menu.ChallTitle = Text(Gui("ChallTitle", ui, 0f, 170f), string.Empty);
		menu.ChallTitle.gameObject.active = false;
		menu.ChallHL = Gui("ChallHL", ui, 0f, 0f, 1f);
		Look(menu.ChallHL);
		menu.ChallHL.active = false;

		// a challenge's page: steps (ChallengeManager.LoadChallenge), high score, medal, megas and Play
		menu.InChall = Gui("InChall", ui, 0f, 0f);
		Transform inChall = menu.InChall.transform;
		Button("PlayInChall", inChall, 250f, -60f, 160f, 60f);
		// The value text is a child of the HighScore panel, which gets a look of its own.
		Text(Gui("Value", Look(Gui("HighScore", inChall, -250f, 90f)).transform, -150f, 90f), "0");
		Sprite(Gui("ChallSymbol", inChall, -300f, 150f));
		Sprite(Gui("Medal", inChall, -250f, 30f));
		Text(Gui("Steps", inChall, 50f, 100f), string.Empty);
		Text(Gui("Value", Look(Gui("Megas", inChall, -250f, -30f)).transform, -150f, -30f), "0");
		Inactive(menu.InChall);
		menu.stepsBG = Gui("StepBG", ui, 0f, 0f, 1f);
		Look(menu.stepsBG);
		menu.stepsBG.active = false;

		// the run HUD's challenge list, kept above the screen: the menu only uses its LoadChallenge preview
		ChallengeManager challenges = Gui("ChallengeManager", ui, 0f, 1000f).AddComponent<ChallengeManager>();
		challenges.switchArrow = Gui("SwitchArrow", challenges.transform, 0f, 1000f);
		Gui("Run Icon", challenges.transform, -60f, 1000f);
		challenges.challengeName = Text(Gui("ChallengeName", challenges.transform, 0f, 1010f), string.Empty);
		challenges.challengeShadow = Text(Gui("ChallengeShadow", challenges.transform, 1f, 1009f), string.Empty);
		challenges.challengeStepPrefab = Gui("ChallengeStep", challenges.transform, 0f, 990f);
		Look(Gui("Image", challenges.challengeStepPrefab.transform, 0f, 990f));
		Text(Gui("Text", challenges.challengeStepPrefab.transform, 0f, 990f), string.Empty);
		challenges.challengeCompletedColor = Color.green;
		// An empty array rather than null.
		challenges.stepDescriptions = new string[0];
		challenges.gameObject.active = false;
		menu.CM = challenges;
	}

	static void BuildTrophies(MenuManager menu, Transform ui, ResourceManager catalogue)
	{
		menu.trophiesMenu = Gui("TrophiesMenu", ui, 0f, 0f).transform;
		// Both tab buttons start inactive.
		Button("TrophiesTrophies", menu.trophiesMenu, 0f, 60f, 240f, 80f).active = false;
		Button("TrophiesAchievs", menu.trophiesMenu, 0f, -60f, 240f, 80f).active = false;

		// dz 8 puts the backdrop behind the trophy pieces, which have no offset.
		menu.BG = Gui("BG", ui, 0f, 0f, 8f);
		Look(menu.BG);
		Transform trophies = Gui("Trophies", menu.BG.transform, 0f, 0f).transform;
		Gui("Points", trophies, 0f, -150f);
		Button("LArrow", trophies, -330f, 0f, 80f, 100f);
		Button("RArrow", trophies, 330f, 0f, 80f, 100f);
		Text(Gui("NoTrophies", menu.BG.transform, 0f, 0f), "NO TROPHIES YET");
		Inactive(menu.BG);
		menu.trophyText = Text(Gui("TrophyText", ui, 0f, -170f), string.Empty);
		menu.trophyText.gameObject.active = false;
		menu.trophyCircle = Sprite(Gui("TrophyCircle", ui, 0f, -150f)).gameObject;
		menu.trophyCircle.active = false;

		// the achievement list, a row per ResourceManager achievement (Name, Description, Symbol)
		menu.menuAchievements = Gui("Achievements", ui, 0f, 0f);
		// One row per achievement, 65 apart from y = 150 down: the fifth row (i = 4) sits at y =
		// -110, its name 15 above and its description 10 below.
		for (int i = 0; i < catalogue.achievements.Count; i++)
		{
			float y = 150f - 65f * i;
			Transform row = Gui(catalogue.achievements[i].id, menu.menuAchievements.transform, 0f, y).transform;
			// Eurostyle must hold at least one font before this runs, since index 0 is read.
			Text(Gui("Name", row, -100f, y + 15f), catalogue.achievements[i].id.ToUpper()).font = menu.Eurostyle[0];
			Text(Gui("Description", row, -100f, y - 10f), string.Empty).font = menu.Eurostyle[0];
			// Drawn at 30 percent opacity.
			Sprite(Gui("Symbol", row, -300f, y)).color = new Color(1f, 1f, 1f, 0.3f);
		}
		Inactive(menu.menuAchievements);
	}

	static void BuildTrickology(MenuManager menu, Transform ui, ResourceManager catalogue)
	{
		menu.TrickBg = Gui("TrickBg", ui, 0f, 0f, 6f);
		Look(menu.TrickBg);
		// dz 4 puts the top strip in front of the backdrop at dz 6.
		Look(Gui("TrickologyBGTop", menu.TrickBg.transform, 0f, 200f, 4f));
		menu.switchTakeoff = Button("SwitchTakeoff", menu.TrickBg.transform, -130f, 165f, 220f, 50f);
		menu.switchAir = Button("SwitchAir", menu.TrickBg.transform, 130f, 165f, 220f, 50f);
		Inactive(menu.TrickBg);

		// the four lists; each trick has Name, Megas, Megas_Val and Combo, lit by MenuManager.CUTList
		menu.trickologyMenu = Gui("TrickologyMenu", ui, 0f, 0f).transform;
		// The same trick list is split twice: once for takeoffs and once for the rest.
		menu.TakeoffSkate = TrickList("TakeoffSkate", menu, catalogue.tricksSkate, true);
		menu.AirSkate = TrickList("AirSkate", menu, catalogue.tricksSkate, false);
		menu.TakeoffBMX = TrickList("TakeoffBMX", menu, catalogue.tricksBMX, true);
		menu.AirBMX = TrickList("AirBMX", menu, catalogue.tricksBMX, false);
		Inactive(menu.trickologyMenu.gameObject);

		// the list camera; its CFD2 takes the list's swipes
		GameObject listCamera = Obj("GUI Camera 2", null, new Vector3(0f, 0f, GuiZ - 100f));
		// On the GUI layer, with half the screen height as orthographic size so a unit is a pixel;
		// depth 2 draws it after lower-depth cameras.
		listCamera.layer = GuiLayer;
		Camera camera = listCamera.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = Screen.height / 2f;
		camera.depth = 2f;
		// The swipe area sits 108 units ahead of the list camera and covers 700 by 300 pixels; the
		// camera object starts inactive.
		Scenes.Button("CFD2", listCamera.transform, new Vector3(0f, -20f, GuiZ + 8f), 700f, 300f);
		Inactive(listCamera);
		menu.guicam2 = camera;
	}

	// takeoff tricks: flips, ollies and shove-its; the others are done in the air
	static GameObject TrickList(string name, MenuManager menu, List<ResourceTrick> tricks, bool takeoff)
	{
		GameObject list = Gui(name, menu.trickologyMenu, 0f, 0f);
		int row = 0;
		foreach (ResourceTrick trick in tricks)
		{
			string id = trick.id.ToLower();
			// The test is on the lower-case id, e.g. "Nollie_Kickflip" contains "flip" and goes to
			// takeoffs, while "Tailgrab" goes to the air list.
			if ((id.Contains("flip") || id.Contains("ollie") || id.Contains("shove")) != takeoff)
				continue;
			// row only advances for tricks that are kept, so the rows run 110, 50, -10 and so on
			// without gaps.
			float y = 110f - 60f * row++;
			Transform entry = Gui(trick.id, list.transform, 0f, y).transform;
			Text(Gui("Name", entry, -150f, y), trick.id.ToUpper()).font = menu.Eurostyle[0];
			Sprite(Gui("Megas", entry, 150f, y)).color = new Color(1f, 1f, 1f, 0.3f);
			Text(Gui("Megas_Val", entry, 200f, y), trick.price.ToString()).font = menu.Eurostyle[0];
			Transform combo = Gui("Combo", entry, 250f, y).transform;
			Sprite(Gui("C0", combo, 250f, y));
			Sprite(Gui("C1", combo, 280f, y));
		}
		return list;
	}

	static void BuildTheaterAndData(MenuManager menu, Transform ui)
	{
		// theater: six video thumbnails "0".."5" under Link (a tap opens that video's link)
		menu.menuTheater = Gui("Theater", ui, 0f, 0f);
		Transform link = Gui("Link", menu.menuTheater.transform, 0f, 0f).transform;
		menu.thumbnails = new GameObject[6];
		for (int i = 0; i < 6; i++)
			menu.thumbnails[i] = Scenes.Button(i.ToString(), link, new Vector3(-220f + 220f * (i % 3), 50f - 140f * (i / 3), GuiZ), 190f, 120f);
		Inactive(menu.menuTheater);

		// game data: credits roll, progress, difficulty, social toggles
		menu.gamedataMenu = Gui("GameData", ui, 0f, 0f);
		Transform nonSocial = Gui("NonSocial", menu.gamedataMenu.transform, 0f, 0f).transform;
		GameObject credits = Button("Credits", nonSocial, -150f, 60f, 220f, 70f);
		GameObject roll = Gui("Roll", credits.transform, -150f, 60f);
		// This overrides the place given by Gui, putting the roll 345 units above the credits
		// button.
		roll.transform.localPosition = new Vector3(0f, 345f, 0f);
		Text(roll, "MEGARAMP - THE GAME");
		Button("Progress", nonSocial, -150f, -30f, 220f, 70f);
		Button("ChangeLang", nonSocial, -150f, -120f, 220f, 70f);
		menu.dif = Button("Difficulty", menu.gamedataMenu.transform, 150f, 60f, 220f, 70f);
		Transform social = Gui("Social", menu.gamedataMenu.transform, 0f, 0f).transform;
		Button("FB", social, 100f, -30f, 100f, 70f);
		Button("Twitter", social, 215f, -30f, 100f, 70f);
		Inactive(menu.gamedataMenu);

		// progress statistics: the labels are translated (ManagerLanguage TMG), the values filled by FillGameData
		menu.progress = Gui("Progress", ui, 0f, 0f);
		Sprite(Gui("SymbolSpecific", menu.progress.transform, -300f, 170f));
		Button("EraseProfile", menu.progress.transform, 250f, -170f, 220f, 50f);
		Transform data = Gui("TextData", menu.progress.transform, 0f, 0f).transform;
		Text(Gui("profile_name", data, 0f, 170f), string.Empty);
		string[,] rows = { { "GP", "GAME PROGRESS" }, { "Achievs", "ACHIEVEMENTS" }, { "THS", "TOTAL HIGH SCORE" }, { "Megas_Tot", "TOTAL MEGAS" },
			{ "Chall", "CHALLENGES" }, { "MR", "MEGARAMPS" }, { "BestScore", "BEST SCORE" }, { "medals", string.Empty } };
		// Rows are 35 apart from y = 120; the eighth row (medals) sits at y = -125, and each row's
		// value pieces sit to its right.
		for (int i = 0; i < rows.GetLength(0); i++)
		{
			float y = 120f - 35f * i;
			Transform row = Text(Gui(rows[i, 0], data, -200f, y), rows[i, 1]).transform;
			if (rows[i, 0] == "Megas_Tot")
				Text(Gui("Megas_Tot_Val", row, 100f, y), string.Empty);
			else if (rows[i, 0] == "BestScore")
			{
				Text(Gui("BS_Val", row, 100f, y), string.Empty);
				Text(Gui("MR_Val", row, 220f, y), string.Empty);
			}
			else if (rows[i, 0] == "medals")
			{
				string[] medals = { "medal_bronze", "medal_silver", "medal_gold" };
				for (int m = 0; m < 3; m++)
					Text(Gui("Value", Sprite(Gui(medals[m], row, 100f + 80f * m, y)).transform, 130f + 80f * m, y), string.Empty);
			}
			else
				Text(Gui("Value", row, 100f, y), string.Empty);
		}
		Inactive(menu.progress);

		// sound: the title fades in, the two toggles slide from soundInitPos to soundFinalPos
		menu.soundMenu = Gui("SoundMenu", ui, 0f, 0f);
		// Index by index, these match soundInitPos and soundFinalPos: the title stays at x = 0,
		// and both toggles start at -600 and end at 0.
		menu.soundObj = new[] {
			Gui("SoundTitle", menu.soundMenu.transform, 0f, 120f),
			Button("ToggleMusic", menu.soundMenu.transform, -600f, 20f, 180f, 70f),
			Button("ToggleSound", menu.soundMenu.transform, -600f, -70f, 180f, 70f) };
		Look(menu.soundObj[0]);
		menu.soundInitPos = new[] { 0f, -600f, -600f };
		menu.soundFinalPos = new[] { 0f, 0f, 0f };
		Inactive(menu.soundMenu);
	}

	static void BuildCustomizeAndWorkshop(MenuManager menu, Transform ui)
	{
		// customize: the clothes buttons slide in to customizePositions; ChangePro opens the pro riders
		menu.customizeMenu = Gui("CustomizeMenu", ui, 0f, 0f).transform;
		string[] buttons = { "CustomShirt", "CustomPants", "CustomHelmet", "CustomPads", "CustomShoes", "ChangePro" };
		menu.customButs = new Transform[buttons.Length];
		menu.customizePositions = new float[buttons.Length];
		for (int i = 0; i < buttons.Length; i++)
		{
			// Stacked 55 apart from y = 140, so the sixth button (ChangePro) sits at y = -135.
			menu.customButs[i] = Button(buttons[i], menu.customizeMenu, -300f, 140f - 55f * i, 140f, 45f).transform;
			menu.customizePositions[i] = -300f;
		}
		// The last button, ChangePro, is also kept as the pro button.
		menu.proBut = menu.customButs[buttons.Length - 1].gameObject;
		Inactive(menu.customizeMenu.gameObject);
		menu.UnlockClothesBut = Button("UnlockClothes", ui, 300f, -100f, 160f, 50f);
		Text(Gui("Price", menu.UnlockClothesBut.transform, 300f, -100f), "x 0");
		Inactive(menu.UnlockClothesBut);

		// pro riders: your own avatar and three pros of the sport in use
		menu.changeChar = Gui("ChangeChar", ui, 0f, 0f, -5f);
		GameObject own = Button("OwnAvatar", menu.changeChar.transform, -240f, 0f, 150f, 150f, -5f);
		Text(Gui("Name", Look(Gui("Frame", own.transform, -240f, 0f, -5f)).transform, -240f, -60f, -5f), string.Empty);
		for (int i = 1; i <= 3; i++)
		{
			// The cards sit 160 apart to the right of the own avatar: x = -80, 80 and 240.
			float x = -240f + 160f * i;
			Transform card = Sprite(Gui("Card", Button("BuyChar" + i, menu.changeChar.transform, x, 0f, 150f, 150f, -5f).transform, x, 0f, -5f)).transform;
			Text(Gui("Name", card, x, -60f, -5f), string.Empty);
			// The lock sits 40 units right of the BUY text.
			Look(Gui("Lock", Text(Gui("BuyText", card, x, 60f, -5f), "BUY").transform, x + 40f, 60f, -5f));
		}
		Inactive(menu.changeChar);

		// workshop: top, middle and bottom part buttons
		Transform workshop = Gui("WorkshopMenu", ui, 0f, 0f).transform;
		menu.workshopButs = new[] {
			Button("WorkTop", workshop, -300f, 100f, 160f, 70f),
			Button("WorkMid", workshop, -300f, 0f, 160f, 70f),
			Button("WorkBot", workshop, -300f, -100f, 160f, 70f) };
		// One target x per workshop button, in the same order.
		menu.workshopPositions = new[] { -300f, -300f, -300f };
		Inactive(workshop.gameObject);
		menu.UnlockPartsBut = Button("UnlockParts", ui, 300f, -100f, 160f, 50f);
		Text(Gui("Price", Look(Gui("Icon", menu.UnlockPartsBut.transform, 300f, -100f)).transform, 300f, -100f), "x 0");
		Inactive(menu.UnlockPartsBut);
	}

	static void BuildStore(MenuManager menu, Transform ui)
	{
		// credits (SwitchTakeoff tab) and store (SwitchAir tab) windows; BuyC* ask for a purchase
		menu.windowCredits = Gui("WindowCredits", ui, 0f, 0f, -5f);
		Look(menu.windowCredits);
		Text(Gui("Title", menu.windowCredits.transform, 0f, 110f, -5f), "BUY CREDITS");
		Text(Gui("Info", menu.windowCredits.transform, 0f, 75f, -5f), "Credits unlock ramps, skip challenges and buy items");
		int[] amounts = { 10, 30, 100 };
		for (int i = 0; i < 3; i++)
		{
			// The three buttons, BuyC10, BuyC30 and BuyC100, sit at x = -220, 0 and 220.
			float x = -220f + 220f * i;
			Transform buy = Button("BuyC" + amounts[i], menu.windowCredits.transform, x, -20f, 180f, 120f, -5f).transform;
			Text(Gui("Amount", buy, x, 0f, -5f), amounts[i].ToString());
			Text(Gui("Label", buy, x, -40f, -5f), "CREDITS");
		}
		Inactive(menu.windowCredits);
		menu.windowStore = Gui("WindowStore", ui, 0f, 0f, -5f);
		Look(menu.windowStore);
		Text(Gui("Title", menu.windowStore.transform, 0f, 100f, -5f), "STORE");
		Inactive(menu.windowStore);
	}
}
