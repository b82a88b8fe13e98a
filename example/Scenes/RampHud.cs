// The ramp scenes' GUI (see RampScene.cs): the run's HUD (touch area, lane arrows, speed and rotation bars, switch,
// pause and retry, score and multiplier, trick name, tutorial hints, challenge steps, trickology list), the pro
// rider's talk, the end of run screen and the achievement popup.
using System;
using UnityEngine;

public static partial class RampScene
{
	// TrickologyGameplay's lists: what each sport takes off with and does in the air (the catalogue's names)
	const string TakeoffSkate = "Ollie\nNollie\nKickflip\nHeelflip\nPop Shove It\nFS Pop Shove It\nNollie Kickflip\nNollie Heelflip\n"
		+ "Nollie Pop Shove It\nNollie FS Pop Shove It\nTre Flip\nKickflip Varial\nHeelflip Varial\nNollie Kickflip Varial\n"
		+ "Nollie Heelflip Varial\nBackflip\nFrontflip";
	/// <summary>
	/// Each trick list is one string with one name per line, passed whole to Text in
	/// BuildTrickology, so a new name needs its own "\n" separator and none after the last; when
	/// the player prints such a text, the line breaks show as "\n".
	/// </summary>
	const string AirSkate = "Indy\nIndy Nosebone\nIndy Tuck Knee\nMute\nMute Body Varial\nJapan\nMute Stiffy\nMute Nosebone\nStalefish\n"
		+ "Stalefish Tuck Knee\nStalefish Nosebone\nTail Grab\nTail Grab Nosebone\nNose Grab\nMethod\nMelon\nCrossbone";
	/// <summary>
	/// The BMX takeoff list is shorter than the skate one. The flips here also appear in the skate
	/// takeoff list under the same names.
	/// </summary>
	const string TakeoffBmx = "Backflip\nFrontflip\nFlair\nFrontflip Flair\nDouble Backflip\nDouble Frontflip";
	const string AirBmx = "X-Up\nOne Hander Tweak\nOne Footer Tweak\nNo Footer\nCan-Can\nTurn Down\nLook Back\nToboggan\n"
		+ "Nac-Nac Seat Grab\nBarspin\nTuck No Hander\nSuperman\nSuperman Seat Grab\nFront Peg Grab\nSuicide No Hander\n"
		+ "Tailwhip\nNothing";

	// the achievements a run can complete (Achievement.CheckForCompletion's rules): type, target, index in the catalogue
	static readonly object[,] Achievements =
	{
		{ Achievement.E_ACHIEVEMENT.BRONZER_SKATE, 5, 0 }, { Achievement.E_ACHIEVEMENT.BRONZER_SKATE, 15, 1 },
		{ Achievement.E_ACHIEVEMENT.BRONZER_SKATE, 35, 2 }, { Achievement.E_ACHIEVEMENT.BRONZER_SKATE, 50, 3 },
		{ Achievement.E_ACHIEVEMENT.SILVERWARE_SKATE, 5, 5 }, { Achievement.E_ACHIEVEMENT.SILVERWARE_SKATE, 15, 6 },
		{ Achievement.E_ACHIEVEMENT.SILVERWARE_SKATE, 35, 7 }, { Achievement.E_ACHIEVEMENT.SILVERWARE_SKATE, 50, 8 },
		{ Achievement.E_ACHIEVEMENT.GOLD_STANDARD_SKATE, 5, 10 }, { Achievement.E_ACHIEVEMENT.GOLD_STANDARD_SKATE, 15, 11 },
		{ Achievement.E_ACHIEVEMENT.GOLD_STANDARD_SKATE, 35, 12 }, { Achievement.E_ACHIEVEMENT.GOLD_STANDARD_SKATE, 50, 13 },
		{ Achievement.E_ACHIEVEMENT.BRONZER_BMX, 5, 15 }, { Achievement.E_ACHIEVEMENT.BRONZER_BMX, 15, 16 },
		{ Achievement.E_ACHIEVEMENT.BRONZER_BMX, 35, 17 }, { Achievement.E_ACHIEVEMENT.BRONZER_BMX, 50, 18 },
		{ Achievement.E_ACHIEVEMENT.SILVERWARE_BMX, 5, 20 }, { Achievement.E_ACHIEVEMENT.SILVERWARE_BMX, 15, 21 },
		{ Achievement.E_ACHIEVEMENT.SILVERWARE_BMX, 35, 22 }, { Achievement.E_ACHIEVEMENT.SILVERWARE_BMX, 50, 23 },
		{ Achievement.E_ACHIEVEMENT.GOLD_STANDARD_BMX, 5, 25 }, { Achievement.E_ACHIEVEMENT.GOLD_STANDARD_BMX, 15, 26 },
		{ Achievement.E_ACHIEVEMENT.GOLD_STANDARD_BMX, 35, 27 }, { Achievement.E_ACHIEVEMENT.GOLD_STANDARD_BMX, 50, 28 },
		{ Achievement.E_ACHIEVEMENT.SPIN_DOCTOR, 36000, 32 }, { Achievement.E_ACHIEVEMENT.ENTER_THE_BAILIFF, 50000, 36 },
		{ Achievement.E_ACHIEVEMENT.SCORE, 25000, 37 }, { Achievement.E_ACHIEVEMENT.SCORE, 50000, 38 },
		{ Achievement.E_ACHIEVEMENT.SCORE, 75000, 39 }, { Achievement.E_ACHIEVEMENT.SCORE, 100000, 40 },
		{ Achievement.E_ACHIEVEMENT.SCORE, 125000, 41 }, { Achievement.E_ACHIEVEMENT.SCORE, 150000, 42 },
		{ Achievement.E_ACHIEVEMENT.SCORE, 275000, 43 }, { Achievement.E_ACHIEVEMENT.ICARUS, 40, 44 },
		{ Achievement.E_ACHIEVEMENT.MIND_THE_GAP, 10, 46 }, { Achievement.E_ACHIEVEMENT.HANDS_ON, 10, 47 },
		{ Achievement.E_ACHIEVEMENT.TWEAKED, 10, 48 }, { Achievement.E_ACHIEVEMENT.TRICKY, 10, 49 },
		{ Achievement.E_ACHIEVEMENT.LOOK_MA, 10, 50 }, { Achievement.E_ACHIEVEMENT.EXTRA_CREDIT, 1, 53 }
	};

	/// <summary>
	/// Fills in the GamePlayManager and GameInputManager it is given, so the caller must create
	/// both first. Every HUD piece is parented under hud, and the GUI camera is handed to each
	/// script that raycasts or places things on the GUI.
	/// </summary>
	static void BuildHud(Transform hud, Camera gui, GamePlayManager game, GameInputManager input)
	{
		// The touch area is sized from Screen when the scene is built, for example 800 by 480 with
		// the default MEGARAMP_SCREEN. A later screen change would not resize it.
		GameObject touchArea = Obj("Touch Area", hud, 0f, 0f, 10f);
		touchArea.AddComponent<BoxCollider>().size = new Vector3(Screen.width, Screen.height, 1f);

		// The GUI pieces below are placed at z offsets from 0 to -50; the 100 given here is the
		// same raycast length that Trickology uses.
		input.guiCamera = gui;
		input.rayCastDistance = 100f;
		input.detectFingerTouch = touchArea;
		input.rotateLeft = Button("RotateLeft", hud, -300f, -150f, 100f, 100f);
		input.rotateRight = Button("RotateRight", hud, 300f, -150f, 100f, 100f);
		// There are two trails and two cursors, one for each finger id the player drives: 0 for
		// tap, down, move and swipe, and 1 for hold and release.
		input.trailObjects = new GameObject[2];
		input.fingerCursors = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			input.trailObjects[i] = Obj("Trail" + i, hud, 0f, 0f, -2f);
			input.trailObjects[i].AddComponent<TrailRenderer>().time = 0.3f;
			input.fingerCursors[i] = Shown("Finger" + i, hud, 0f, 0f);
		}

		// The trick display is reached through game.displayTricksManager as well as through the
		// HUD.
		DisplayTricksManager tricks = Obj("DisplayTricksManager", hud, 0f, 0f).AddComponent<DisplayTricksManager>();
		game.displayTricksManager = tricks;
		tricks.trickName = Text("TrickName", tricks.transform, 0f, 120f);
		tricks.trickDirection = Text("TrickDirection", tricks.transform, -110f, 120f);
		tricks.trickRotation = Text("TrickRotation", tricks.transform, -70f, 120f);
		// The message text and both finger hints are children of Messages, so they can be handled
		// as one group.
		tricks.messages = Obj("Messages", tricks.transform, 0f, 60f, -1f);
		tricks.messageText = Text("MessageText", tricks.messages.transform, 0f, 60f);
		tricks.leftFinger = Shown("LeftFinger", tricks.messages.transform, -200f, -60f);
		tricks.rightFinger = Shown("RightFinger", tricks.messages.transform, 200f, -60f);
		tricks.oneFinger = Shown("OneFinger", tricks.transform, 0f, -100f);
		tricks.twoFingers = Shown("TwoFingers", tricks.transform, 0f, -100f);
		tricks.beginPosTrace = Shown("BeginPosTrace", tricks.transform, 0f, -100f);
		tricks.endPosTrace = Shown("EndPosTrace", tricks.transform, 0f, -100f);
		// The finger and the trace start at the same x and y and are kept one z step apart, GuiZ -
		// 2 against GuiZ - 1, so they never lie at the same depth.
		tricks.fingerStartingPosition = new Vector3(0f, -100f, GuiZ - 2f);
		tricks.traceStartingPosition = new Vector3(0f, -100f, GuiZ - 1f);

		ScoreDisplayManager score = Obj("ScoreDisplayManager", hud, 0f, 0f).AddComponent<ScoreDisplayManager>();
		score.scoreArea = Obj("ScoreArea", score.transform, 0f, 0f);
		score.back = Shown("ScoreBack", score.scoreArea.transform, 300f, 200f);
		score.scoreText = Text("Score", score.scoreArea.transform, 300f, 210f);
		score.highScorePoints = Text("HighScore", score.scoreArea.transform, 300f, 185f);
		score.scoreColor = Color.white;
		score.scoreStep = 100;
		// This builds nine multiplier frames: i = 0 gives "x2" and i = 8 gives "x10".
		string[] multipliers = new string[9];
		for (int i = 0; i < multipliers.Length; i++)
			multipliers[i] = "x" + (i + 2);
		score.multiplier = Sprite("Multiplier", score.transform, 200f, 210f, multipliers);
		score.multiplierText = Sprite("MultiplierText", score.transform, 0f, 80f, multipliers);
		// Both multiplier sprites start hidden. Only the script can show them, once a multiplier
		// applies.
		score.multiplier.gameObject.active = false;
		score.multiplierText.gameObject.active = false;

		GUIManager manager = Obj("GUIManager", hud, 0f, 0f).AddComponent<GUIManager>();
		game.guiManager = manager;
		manager.guiCamera = gui;
		SpeedBar speedBar = Shown("SpeedBar", manager.transform, 360f, -20f).AddComponent<SpeedBar>();
		speedBar.cursor = Shown("Cursor", speedBar.transform, 360f, -120f);
		speedBar.flash = Shown("Flash", speedBar.transform, 360f, -20f);
		// The feedback sprite has four frames in this order, from too soon to too late. It starts
		// hidden, like the multipliers.
		speedBar.speedBarFeedback = Sprite("SpeedBarFeedback", speedBar.transform, 240f, -20f, "TOO SOON", "OK", "PERFECT", "TOO LATE");
		speedBar.speedBarFeedback.gameObject.active = false;
		speedBar.timeWindow = 1.5f;
		speedBar.minTimeWindow = 1.5f;
		// The cursor moves from -220 to -20, a span of 200. The three step values, 1, 2 and 4,
		// apply before the window, inside it and after it.
		speedBar.beginPos = -220f;
		speedBar.endPos = -20f;
		speedBar.preMinSpeedStep = 1f;
		speedBar.onTimeWindowStep = 2f;
		speedBar.postTimeWindowStep = 4f;
		// The speed settings are sized to Lanes, with one identical entry for each lane: minimum
		// 12, optimal 20, maximum 22.
		speedBar.gameSpeed = new GameSpeed[Lanes.Length];
		for (int i = 0; i < Lanes.Length; i++)
			speedBar.gameSpeed[i] = new GameSpeed { maxSpeed = 22f, optimalSpeed = 20f, minSpeed = 12f };
		manager.speedBar = speedBar;
		manager.rotationBar = Shown("RotationBar", manager.transform, 300f, -20f);
		manager.rotationBarFill = Shown("RotationBarFill", manager.rotationBar.transform, 300f, -20f);
		manager.switchButton = Button("SwitchButton", manager.transform, -330f, 190f, 100f, 60f);
		manager.pauseButton = Button("PauseButton", manager.transform, 330f, 130f, 80f, 60f);
		manager.retryButton = Button("RetryButton", manager.transform, 230f, 130f, 80f, 60f);
		// Trickology is built under hud, not under the GUIManager, and only a reference to it is
		// kept here.
		manager.trickology = BuildTrickology(hud, gui);

		// the pro rider's Start lets the drop go before the challenge's Start may hold it (tutorial 2 waits for the switch)
		ProRidersManager pros = Obj("ProRiders", hud, 0f, 0f, -20f).AddComponent<ProRidersManager>();
		pros.guiCamera = gui;
		pros.topMask = Shown("Blackmask Top", pros.transform, 0f, 220f);
		pros.bottomMask = Shown("Blackmask Bottom", pros.transform, 0f, -220f);
		pros.bioBg = Shown("Bio", pros.transform, 100f, 50f);
		pros.textBio1 = Text("BioName", pros.bioBg.transform, 100f, 150f);
		pros.textBio2 = Text("BioText", pros.bioBg.transform, 100f, 50f);
		pros.textBubble = Shown("Bubble", pros.transform, 100f, 50f);
		pros.textSpeech = Text("Speech", pros.textBubble.transform, 100f, 50f);
		pros.playButton = Button("Play", pros.transform, 300f, -200f, 120f, 60f);
		pros.backButton = Button("Back", pros.transform, -60f, -200f, 120f, 60f);
		pros.nextButton = Button("Next", pros.transform, 120f, -200f, 120f, 60f);
		// proPosition is set directly as a vector and is not a transform under ProRiders, so the
		// shift below does not change it.
		pros.proPosition = new Vector3(-250f, -150f, -50f);
		// Every transform returned for ProRiders is shifted 20 further along -z after all its
		// children exist, including ProRiders itself, which Obj already placed at -20. A piece
		// added after this loop would miss the shift.
		foreach (Transform t in pros.GetComponentsInChildren<Transform>())
			t.position += new Vector3(0f, 0f, -20f);

		ChallengeManager challenges = Obj("ChallengeManager", hud, -250f, 170f).AddComponent<ChallengeManager>();
		game.challengeManager = challenges;
		Shown("Run Icon", challenges.transform, -370f, 200f);
		challenges.switchArrow = Shown("SwitchArrow", challenges.transform, -330f, 120f);
		challenges.challengeName = Text("ChallengeName", challenges.transform, -250f, 200f);
		// The shadow text sits one unit right and one unit down from the challenge name.
		challenges.challengeShadow = Text("ChallengeShadow", challenges.transform, -249f, 199f);
		// ChallengeStep, with its Image and Text children, is a template the manager reads.
		// stepDescriptions starts empty here.
		challenges.challengeStepPrefab = Obj("ChallengeStep", challenges.transform, -250f, 170f, -1f);
		Shown("Image", challenges.challengeStepPrefab.transform, -250f, 170f);
		Text("Text", challenges.challengeStepPrefab.transform, -250f, 170f);
		challenges.challengeCompletedColor = Color.green;
		challenges.stepDescriptions = new string[0];
	}

	/// <summary>
	/// The lists, their tabs and the drag area are built open and then switched off at the end.
	/// Building in this order means every child exists before SetActiveRecursively hides the whole
	/// tree.
	/// </summary>
	static TrickologyGameplay BuildTrickology(Transform hud, Camera gui)
	{
		TrickologyGameplay trickology = Obj("Trickology", hud, 0f, 0f, -30f).AddComponent<TrickologyGameplay>();
		trickology.guiCamera = gui;
		trickology.rayCastDistance = 100f;
		trickology.dragCollider = Obj("TrickologyDrag", trickology.transform, 0f, -20f, -30f);
		// The drag collider is a fixed 600 by 380, not sized from Screen like the touch area.
		trickology.dragCollider.AddComponent<BoxCollider>().size = new Vector3(600f, 380f, 1f);
		trickology.lists = Obj("TrickologyLists", trickology.transform, 0f, 0f, -31f);
		Transform lists = trickology.lists.transform;
		trickology.takeoffSkate = Text("TakeoffSkate", lists, 0f, 0f, TakeoffSkate).gameObject;
		trickology.airSkate = Text("AirSkate", lists, 0f, 0f, AirSkate).gameObject;
		trickology.takeOffBmx = Text("TakeoffBMX", lists, 0f, 0f, TakeoffBmx).gameObject;
		trickology.airBmx = Text("AirBMX", lists, 0f, 0f, AirBmx).gameObject;
		trickology.backButton = Button("TrickologyBack", lists, -330f, 210f, 100f, 50f);
		trickology.takeoffButton = Button("TakeoffTab", lists, -100f, 210f, 160f, 50f);
		trickology.takeoffButton.AddComponent<PackedSprite>();
		trickology.airButton = Button("AirTab", lists, 100f, 210f, 160f, 50f);
		trickology.airButton.AddComponent<PackedSprite>();
		// The back and tab buttons are pushed 32 further along -z, past the lists object at -31.
		foreach (GameObject button in new[] { trickology.backButton, trickology.takeoffButton, trickology.airButton })
			button.transform.position += new Vector3(0f, 0f, -32f);
		trickology.lists.SetActiveRecursively(false);
		trickology.dragCollider.active = false;
		return trickology;
	}

	static void BuildScreens(Transform hud, Camera gui, GamePlayManager game)
	{
		// The end screen sits at -40 and its results image is moved another 40 along -z. The
		// medal, texts and button are then moved a further 41, after Sprite, Text and Button have
		// placed them.
		EndRunScreen end = Obj("EndRunScreen", hud, 0f, 0f, -40f).AddComponent<EndRunScreen>();
		game.endRunScreen = end;
		end.guiCamera = gui;
		end.screen = Shown("Results", end.transform, 0f, 0f);
		end.screen.transform.position += new Vector3(0f, 0f, -40f);
		// The medal has five frames, from locked through gold, in this order.
		end.medal = Sprite("Medal", end.screen.transform, 0f, 120f, "LOCKED", "NO MEDAL", "BRONZE", "SILVER", "GOLD");
		end.scoreText = Text("EndScore", end.screen.transform, 0f, 60f);
		end.megasText = Text("EndMegas", end.screen.transform, 0f, 0f);
		end.continueButton = Button("Continue", end.screen.transform, 0f, -150f, 200f, 60f);
		foreach (Component c in new Component[] { end.medal, end.scoreText, end.megasText, end.continueButton.transform })
			c.transform.position += new Vector3(0f, 0f, -41f);
		end.achievementTime = 3f;
		// SetActiveRecursively hides the results and everything under them until a run ends.
		end.screen.SetActiveRecursively(false);

		AchievementManager achievements = Obj("AchievementManager", hud, 0f, 0f, -50f).AddComponent<AchievementManager>();
		// The popup slides between y 400 and y 150 at GuiZ - 45. It is built at y 400, the hidden
		// position.
		achievements.popUpHidePosition = new Vector3(0f, 400f, GuiZ - 45f);
		achievements.popUpShowPosition = new Vector3(0f, 150f, GuiZ - 45f);
		achievements.popUp = Shown("AchievementPopUp", achievements.transform, 0f, 400f);
		achievements.popUpTitle = Text("AchievementTitle", achievements.popUp.transform, 0f, 415f);
		achievements.popUpDescription = Text("AchievementDescription", achievements.popUp.transform, 0f, 390f);
		achievements.popUpLogo = Shown("AchievementLogo", achievements.popUp.transform, -170f, 400f);
		// This flattens the z of every transform under the manager to GuiZ - 45, so the z that Obj
		// gave to the manager and its children no longer matters.
		foreach (Transform t in achievements.GetComponentsInChildren<Transform>())
			t.position = new Vector3(t.position.x, t.position.y, GuiZ - 45f);

		// The catalogue is created with StartMale only to read the achievement ids used as titles.
		ResourceManager catalogue = ScriptableObject.CreateInstance<ResourceManager>();
		catalogue.StartMale();
		TextAsset descriptions = Resources.Load("LanguageFiles/Achievements_EN") as TextAsset;
		// Carriage returns are stripped so that a file with CRLF line endings yields the same
		// lines. If the language file is missing, every description is empty.
		string[] lines = descriptions != null ? descriptions.text.Replace("\r", string.Empty).Split('\n') : new string[0];
		achievements.achievementList = new Achievement[Achievements.GetLength(0)];
		for (int i = 0; i < achievements.achievementList.Length; i++)
		{
			int index = (int)Achievements[i, 2];
			achievements.achievementList[i] = new Achievement
			{
				achievementType = (Achievement.E_ACHIEVEMENT)Achievements[i, 0],
				targetValue = (int)Achievements[i, 1],
				achievIdx = (Achievement.E_ACHIEV_IDX)index,
				title = catalogue.achievements[index].id,
				description = index < lines.Length ? lines[index] : string.Empty,
				logo = Scenes.Tex("achievement " + index)
			};
		}
	}
}
