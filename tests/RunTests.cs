// The run from the start: a ramp scene built by RampScene as the start builds it, entered the way the room's
// PlayInChall enters it (GameprayData.RAMP_NAME and CHALLENGE, Global.CHALLENGE_IDX, then level_preload), played with
// the player's actions through the example's Player; what the screen shows, the game's state and what the profile
// keeps. Each test has its own PlayerPrefs folder.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays whole runs through the scene with scripted move strings (tap, down, hold, move, up,
/// release, swipe, wait, list) and checks what was shown, the game's state and what was persisted.
/// Play starts a run from a profile, a challenge name, its index and lists of moves; Moves and Do
/// carry on the run already going. Shown is one growing log of text, sound, level and tappable
/// lines, and a test keeps its length as a mark to check only what came later. Persisted values are
/// read from a freshly loaded profile, apart from the in-memory Global one.
/// </summary>
public class RunTests : RampTest
{
	/// <summary>
	/// A new profile loaded from PlayerPrefs rather than Global.playerPrefsRevamp, so assertions
	/// see only what was stored; Load must succeed. Returns the record of the challenge at that
	/// index.
	/// </summary>
	static ResourceChallenge Saved(int challenge)
	{
		PlayerPreferencesRevamp profile = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();
		Assert.True(profile.Load());
		return profile.rm.challenges[challenge];
	}

	[Fact]
	public void ATouchSkipsTheCinematicTheArrowsChangeLaneAndTwoFingersDropIn()
	{
		Play(SaveRider(), "woodward_west_skate_01", 1, new[] { "wait 1" });
		Assert.Equal(E_GAME_PHASE.CINEMATIC, Game.GamePhase);
		// A tap anywhere skips the cinematic into DROP; one right arrow moves the rider from x 0
		// to x 6.
		Moves(new[] { "tap 400 240", "tap RightArrow" });
		Assert.Equal(E_GAME_PHASE.DROP, Game.GamePhase);
		Assert.Equal(6f, Rider.position.x);
		// The left arrow brings the rider back to x 0; two fingers are a touch at 200 240 held
		// with another at 600 240.
		Moves(new[] { "tap LeftArrow", "down 200 240", "hold 600 240", "wait 1" });
		AssertShown("text ChallengeName: Tutorial 1", "text Text: Drop in", "sound Drop-in Skate1");
		Assert.Equal(0f, Rider.position.x);
		Assert.True(Rider.position.z > 0f && Rider.position.y < RampRide.DeckHeight, "the rider rolls down the ramp");
	}

	[Fact]
	public void AProRiderTalksBeforeHisChallengeUntilPlay()
	{
		Play(SaveRider(21), "woodward_east_skate_01", 21, new[] { "wait 5", "tap 400 240", "wait 4" });
		AssertShown("text BioName: RIDER ONE\\nMega Ramp Skateboard pro");
		// Back returns to the speech before: the log shows the first line, the second, then the
		// first again.
		Moves(new[] { "tap Next", "tap Next", "tap Back" });
		AssertShown("text Speech: Welcome to Woodward East!\\nLet me show you the basics.", "text Speech: Hold two fingers on the screen\\nto drop in.",
			"text Speech: Welcome to Woodward East!\\nLet me show you the basics.");
		Assert.Equal(E_GAME_PHASE.CINEMATIC, Game.GamePhase);
		// Only Play ends the talk; the two-finger hold then drops in.
		Moves(new[] { "tap Play", "down 200 240", "hold 600 240", "wait 1" });
		Assert.Equal(E_GAME_PHASE.DROP, Game.GamePhase);
		Assert.True(Game.AlreadyDropped);
	}

	[Fact]
	public void ARetriedProChallengeTalksAgain()
	{
		Play(SaveRider(21), "woodward_east_skate_01", 21, new[] { "wait 9", "tap Play", "down 200 240", "hold 600 240", "wait 1", "up", "release" });
		int mark = Shown.Length;
		Moves(new[] { "tap RetryButton", "wait 5", "list" });
		// Only lines after the retry count: the level reloads, and the pro's bio with its Play and
		// Next buttons comes back.
		AssertShownAfter(mark, "level megaramp_woodward_east", "text BioName: RIDER ONE\\nMega Ramp Skateboard pro", "tappable GUI Camera: Touch Area, Play, Next");
	}

	[Fact]
	public void LettingGoOnTimeIsPerfectGivesTheOptimalSpeedAndAMultiplier()
	{
		Play(SaveRider(), "woodward_west_skate_01", 1, DropIn, new[] { "wait 1" });
		Assert.True(ScoreDisplayManager.instance.multiplier.transform.localScale.x > 3f, "the multiplier bounces up toward 7 times its size");
		Moves(new[] { "wait 1" });
		// A second later the bar has judged PERFECT and the multiplier shows x2; the rider is in
		// TAKE_OFF at 19 to 22 along z, not bailing.
		AssertShown("text MessageText: RELEASE", "text Multiplier: x2", "text SpeedBarFeedback: PERFECT");
		Assert.Equal(E_GAME_PHASE.TAKE_OFF, Game.GamePhase);
		Assert.False(Game.playerShouldBail);
		Assert.InRange(PhysicsManager.instance.characterPhysics.rigidbody.velocity.z, 19f, 22f);
	}

	// too soon or too late, the rider bails at the kicker, screaming and crunching; OK goes on
	[Theory]
	[InlineData("1.6", "TOO SOON", true)]
	[InlineData("2.4", "OK", false)]
	[InlineData("4.2", "TOO LATE", true)]
	public void TheSpeedBarJudgesTheReleaseAndOffTimeBailsAtTheKicker(string holdFor, string feedback, bool bails)
	{
		// Only the hold time differs between cases: 1.6 s is too soon, 2.4 OK, 4.2 too late.
		Play(SaveRider(), "woodward_west_skate_01", 1, new[] { "wait 1", "tap 400 240", "down 200 240", "hold 600 240", "wait " + holdFor, "up", "release", "wait 5" });
		AssertShown("text SpeedBarFeedback: " + feedback);
		Assert.Equal(bails, Game.Bailed);
		if (bails)
			AssertShownAfter(0, "sound Homem_0*", "sound Bone Crunch*", "sound Body Tumble*");
		else
			Assert.Equal(E_GAME_PHASE.GAP, Game.GamePhase);
	}

	[Fact]
	public void ASwipeAndACircleMakeAFrontside180OllieScoredInSlowMotion()
	{
		Play(SaveRider(), "woodward_west_skate_01", 1, DropIn, Ollie180, new[] { "wait 2.5" });
		// The rotation text has two spaces before 180, and the multiplier shows x3, one above the
		// x2 at release.
		AssertShown("text TrickName: Ollie", "text TrickDirection: FS", "text TrickRotation:  180", "text Score: 4000", "text Multiplier: x3");
		Assert.Equal(E_GAME_PHASE.GAP, Game.GamePhase);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal("Ollie_edited", Game.nameOfTakeOffTrickPerformed);
		// Per-run counters after the Ollie: one takeoff, 180 degrees.
		Assert.Equal(1, GameprayData.NUMBER_TAKEOFFS);
		Assert.Equal(180, GameprayData.TOTAL_ROTATION);
	}

	// on BMX each turn at the kicker adds 2000 to the takeoff (the rotation is doubled): two turns, 4000 + 4 x 2000
	[Fact]
	public void ABmxSpinAtTheKickerAddsToTheTakeoffsScore()
	{
		Play(SaveRider(11, 1000, true), "woodward_west_bmx_01", 11, DropIn, Ollie180, HalfTurn, HalfTurn, HalfTurn, new[] { "wait 3" });
		AssertShown("text Score: 12000");
	}

	// without a spin the BMX takeoff earns no spin points: 4000 alone
	[Fact]
	public void ABmxTakeoffWithoutASpinEarnsNoSpinPoints()
	{
		Play(SaveRider(11, 1000, true), "woodward_west_bmx_01", 11, DropIn, new[] { "swipe up", "wait 3" });
		Assert.Equal(4000, ScoreDisplayManager.instance.TargetScore);
	}

	// a Pop Shove-It turns up to its own cap, 360, though the megas would let a trick turn 540
	[Fact]
	public void APopShoveItSpinsUpToItsOwnCap()
	{
		Play(SaveRider(1, 1000), "woodward_west_skate_01", 1, DropIn, new[] { "swipe right" }, HalfTurn, HalfTurn, HalfTurn, new[] { "wait 3" });
		AssertShown("text TrickName: Pop Shove It", "text TrickRotation:  360", "text Score: 12000");
		// Checked against the whole log, so 540 was never shown at any point in the run.
		Assert.DoesNotContain("TrickRotation:  540", Shown);
	}

	[Fact]
	public void GrabTweakLandOnTwoFingersAndDoItAgainOnTheQuarter()
	{
		// A grab swipe from 400 to 200 across, then a tweak swipe from 400 240 to 400 420, giving
		// Indy then Indy Nosebone.
		string[] grabAndTweak = { "down 400 240", "move 200 240", "up", "down 400 240", "move 400 420", "up" };
		Play(SaveRider(6, 300), "woodward_west_skate_06", 6, DropIn, new[] { "swipe up", "wait 3.5" }, grabAndTweak,
			new[] { "wait 1", "down 200 240", "hold 600 240", "wait 3.5", "up", "release" });
		AssertShown("text TrickName: Indy", "text TrickName: Indy Nosebone");
		Assert.Equal(E_GAME_PHASE.PRE_QUARTER, Game.GamePhase);
		// On the quarter the tweak swipe ends at 400 60 instead, which makes it Indy Tuck Knee; a
		// 4 s hold then lands the quarter.
		Moves(new[] { "wait 5", "down 400 240", "move 200 240", "up", "down 400 240", "move 400 60", "up" },
			new[] { "down 200 240", "hold 600 240", "wait 4", "up", "release", "wait 3" });
		AssertShown("text TrickName: Indy", "text TrickName: Indy Nosebone", "text TrickName: Ollie", "text TrickName: Indy",
			"text TrickName: Indy Tuck Knee", "sound OBJECTIVE COMPLETE", "text Medal: GOLD");
		Assert.False(Game.Bailed);
		// The gold is in the stored record for challenge 6, not only on screen.
		Assert.Equal(GameprayData.E_MEDAR_TYPE.GOLD, Saved(6).medal);
	}

	[Fact]
	public void TheBmxTakesOffASecondTimeWhereTheQuarterBegins()
	{
		// Over the gap a single swipe from 400 240 to 400 420 gives the BMX X-Up.
		Play(SaveRider(11, 300, true), "woodward_west_bmx_01", 11, DropIn, new[] { "swipe up", "wait 3.5", "down 400 240", "move 400 420", "up" },
			new[] { "wait 1", "down 200 240", "hold 600 240", "wait 3.5", "up", "release", "wait 2" });
		AssertShown("text TrickName: X-Up");
		Assert.Equal(E_GAME_PHASE.PRE_QUARTER, Game.GamePhase);
		Assert.Equal(180f, GameInputManager.instance.PlayerRotation);
		Moves(new[] { "wait 3" });
		// Three seconds on, the quarter has begun, and the takeoff recorded is the bike's second
		// takeoff, Takeoff_Bike_edited.
		Assert.Equal(E_GAME_PHASE.QUARTER, Game.GamePhase);
		Assert.Equal("Takeoff_Bike_edited", Game.nameOfTakeOffTrickPerformed);
		Moves(new[] { "down 200 240", "hold 600 240", "wait 4", "up", "release", "wait 3" });
		AssertShown("sound OBJECTIVE COMPLETE", "text Medal: GOLD");
	}

	[Fact]
	public void ALandingWithoutTwoFingersBailsTakesTheJumpsPointsAndEndsTheRun()
	{
		// No two-finger hold follows the Ollie, so the landing fails.
		Play(SaveRider(), "woodward_west_skate_01", 1, DropIn, Ollie180, new[] { "wait 7.5" });
		Assert.True(Game.Bailed);
		Assert.True(AnimationManager.instance.AnimationIsPlaying("Fail01"));
		Assert.Equal(E_GAME_PHASE.END, Game.GamePhase);
		Moves(new[] { "wait 3" });
		// From the start of the log, in order: the 4000 earned, the tumble, the score dropped to
		// 0, then failure, no medal and an end score of 0.
		AssertShownAfter(0, "text Score: 4000", "sound Body Tumble*", "text Score: 0", "sound OBJECTIVE FAILED", "text Medal: NO MEDAL", "text EndScore: 0");
		// The lost 4000 stays in the profile's bailScore.
		Assert.Equal(4000, Global.playerPrefsRevamp.bailScore);
	}

	// a rider coming in slow drops into the gap and hits its floor
	[Fact]
	public void AShortJumpHitsTheGapsFloorAndBails()
	{
		Play(SaveRider(), "woodward_west_skate_01", 1, DropIn, new[] { "swipe up", "wait 0.8" });
		// Just after takeoff the speed is set to 9 along z, under half the 19 to 22 of a perfect
		// release, and the gradual speed-up is turned off so it stays low.
		PhysicsManager.instance.characterPhysics.rigidbody.velocity = new Vector3(0f, 0f, 9f);
		PhysicsManager.instance.ActivateGradualSpeedUp(false);
		Moves(new[] { "wait 6" });
		Assert.True(Game.Bailed);
		AssertShownAfter(0, "sound Takeoff Skate*", "text TrickName: Ollie", "sound Homem_0*", "sound Bone Crunch*", "text Score: 0");
	}

	[Fact]
	public void TheEndOfTheRunShowsTheMedalSavesTheRunAndLeadsBackToTheRoom()
	{
		Play(SaveRider(), "woodward_west_skate_01", 1, DropIn, Ollie180, LandGap, LandQuarter);
		// The 25 megas shown at the end are what the stored megasSkate holds below.
		AssertShown("sound OBJECTIVE COMPLETE", "text Medal: GOLD", "text EndMegas: 25");
		int score = ScoreDisplayManager.instance.TargetScore;
		AssertShown("text EndScore: " + score);
		PlayerPreferencesRevamp saved = Saved();
		Assert.Equal(GameprayData.E_MEDAR_TYPE.GOLD, saved.rm.challenges[1].medal);
		// The next challenge's record is left as it was.
		Assert.Equal(GameprayData.E_MEDAR_TYPE.NONE, saved.rm.challenges[2].medal);
		Assert.Equal(25, saved.megasSkate);
		Assert.Equal(score, saved.rm.challenges[1].highScore);
		// The profile gains two takeoffs, gap and quarter, and its rotation reads 360, while the
		// per-run NUMBER_TAKEOFFS is back to 0 after the end.
		Assert.Equal(2, saved.SkateTOTricks);
		Assert.Equal(360, Global.playerPrefsRevamp.rotation);
		Assert.InRange(saved.height, 15f, 25f);
		Assert.Equal(0, GameprayData.NUMBER_TAKEOFFS);
		Moves(new[] { "tap Continue", "wait 3" });
		AssertShown("level megaramp_quarto");
	}

	// a lower score later does not take the challenge's high score away
	[Fact]
	public void TheChallengeKeepsItsBestRunsScore()
	{
		Play(SaveRider(), "woodward_west_skate_01", 1, DropIn, Ollie180, LandGap, LandQuarter);
		int best = ScoreDisplayManager.instance.TargetScore;
		// A second run with a plain takeoff and no spin scores less; the stored high score stays
		// the first run's.
		Play("woodward_west_skate_01", 1, DropIn, new[] { "swipe up" }, LandGap, LandQuarter);
		Assert.True(ScoreDisplayManager.instance.TargetScore < best);
		Assert.Equal(best, Saved(1).highScore);
	}

	// Tutorial 7 over its two runs: a switch Ollie and a Fakie (switch Nollie) on the first, an Ollie and a Nollie on the
	// second; the challenge counts both runs, done on the second it is silver
	[Fact]
	public void TheNextRunFollowsWhileTheChallengeHasRunsLeft()
	{
		string[] drop = { "down 200 240", "hold 600 240", "wait 3.4", "up", "release", "swipe down" };
		// SwitchButton is tapped before the first drop only, so the first run is ridden switch.
		Play(SaveRider(7, 250), "woodward_west_skate_07", 7, new[] { "wait 1", "tap 400 240", "tap SwitchButton" }, drop, LandGap, LandQuarter);
		int mark = Shown.Length;
		// Waits up to 20 half seconds for the ramp level to load again after the first run,
		// stopping as soon as it appears.
		for (int i = 0; i < 20 && !Shown.Substring(mark).Contains("level megaramp_woodward_west"); i++)
			Do("wait 0.5");
		Assert.Equal(2, Global.CURRENT_NUMBER_OF_RUNS);
		// No medal line has been shown yet, although the first run has ended.
		Assert.DoesNotContain("Medal:", Shown);
		Moves(new[] { "wait 1" });
		Assert.Equal(E_GAME_PHASE.DROP, Game.GamePhase);
		// The second run repeats the moves without the switch tap.
		Moves(drop, LandGap, LandQuarter);
		AssertShownAfter(mark, "text TrickName: Nollie", "sound OBJECTIVE COMPLETE", "text Medal: SILVER");
		Assert.Equal(GameprayData.E_MEDAR_TYPE.SILVER, Saved(7).medal);
	}

	[Fact]
	public void TheTutorialListsItsStepsHintsEachMoveAndTicksTheStepsDone()
	{
		Play(SaveRider(), "woodward_west_skate_01", 1, new[] { "wait 1", "tap 400 240" });
		// The five steps are listed in order, with an Ollie for the gap and one for the quarter.
		AssertShown("text Text: Drop in", "text Text: Ollie", "text Text: Landing after Gap", "text Text: Ollie", "text Text: Landing after Quarter");
		Moves(new[] { "down 200 240", "hold 600 240", "wait 3.4", "up", "release" });
		AssertShown("text MessageText: HOLD", "text MessageText: RELEASE");
		Assert.True(DisplayTricksManager.instance.oneFinger.renderer.enabled, "the swipe up is shown");
		ChallengeStep[] steps = Game.challengeManager.challengeSteps;
		// After the drop-in only the first step is ticked.
		Assert.Equal(new[] { true, false, false, false, false }, steps.Select(s => s.completed));
		Moves(Ollie180, LandGap);
		// The Ollie and the gap landing tick steps 1 and 2; the quarter's Ollie and landing stay
		// open.
		Assert.Equal(new[] { true, true, true, false, false }, steps.Select(s => s.completed));
		Moves(LandQuarter);
		// Once the quarter is landed, every step's background has alpha 0.8.
		Assert.All(steps, s => Assert.Equal(0.8f, s.challengeStepBackground.renderer.material.color.a));
		AssertShown("text Medal: GOLD");
	}

	// Tutorial 2's arrow at the switch button floats 40 up from its place
	[Fact]
	public void TheTutorialsSwitchArrowFloatsUp()
	{
		Play(SaveRider(2), "woodward_west_skate_02", 2, new[] { "wait 1" });
		Transform arrow = Game.challengeManager.switchArrow.transform;
		// The place is read before the tap that skips the cinematic, then compared 0.7 s later.
		float y = arrow.localPosition.y;
		Do("tap 400 240", "wait 0.7");
		Assert.True(arrow.localPosition.y > y + 30f, "the arrow floats up");
	}

	// the sixth tutorial shows the Indy Tuck Knee's two swipes over the gap
	[Fact]
	public void TheSixthTutorialShowsItsTweakOverTheGap()
	{
		Play(SaveRider(6), "woodward_west_skate_06", 6, DropIn, new[] { "swipe up", "wait 2.6" });
		Assert.True(DisplayTricksManager.instance.twoFingers.renderer.enabled);
	}

	// every challenge a player reaches loads with its name over its steps: Staples Center's BMX data stands under
	// la_stadium, two placeholders had an empty name that StartAux waits for
	[Theory]
	[InlineData("staples_center_bmx_02", 152, "LA Stadium BMX 2")]
	[InlineData("staples_center_bmx_03", 153, "LA Stadium BMX 3")]
	[InlineData("staples_center_bmx_05", 155, "LA Stadium BMX 5")]
	[InlineData("staples_center_bmx_06", 156, "LA Stadium BMX 6")]
	[InlineData("staples_center_bmx_08", 158, "LA Stadium BMX 8")]
	[InlineData("staples_center_bmx_09", 159, "LA Stadium BMX 9")]
	[InlineData("staples_center_bmx_04", 154, "Tutorial 4")]
	[InlineData("china_bmx_04", 194, "Tutorial 4")]
	public void EveryChallengeLoadsWithItsNameAndSteps(string challenge, int index, string name)
	{
		// Every case uses a BMX profile with 0 megas for its own index.
		Play(SaveRider(index, 0, true), challenge, index, new[] { "wait 1", "tap 400 240", "wait 1" });
		AssertShown("text ChallengeName: " + name);
		Assert.NotEmpty(Game.challengeManager.challengeSteps);
		// An exception anywhere in the log fails the load.
		Assert.DoesNotContain("exception", Shown);
	}

	[Fact]
	public void AchievementsAreCheckedAfterTheRunAwardedAndShownOneAfterAnother()
	{
		Play(SaveRider(), "woodward_west_skate_01", 1, new[] { "wait 0.1" });
		// Set on the live profile after the scene starts and before the run's tricks.
		Global.playerPrefsRevamp.SkateAirTricks = 10;
		Global.playerPrefsRevamp.SkateTweakTricks = 10;
		// With no landing hold after the Ollie the run ends in a bail; the first achievement is
		// checked 12.5 s on.
		Moves(DropIn, Ollie180, new[] { "wait 7.5", "wait 5" });
		AssertShown("text AchievementTitle: Hands On", "text AchievementDescription: Do enough Skate grabs");
		Moves(new[] { "wait 3" });
		// Three seconds later the second achievement follows the first.
		AssertShown("text AchievementTitle: Hands On", "text AchievementTitle: Tweaked");
		PlayerPreferencesRevamp saved = Saved();
		Assert.True(saved.isAchievCompleted((int)Achievement.E_ACHIEV_IDX.HANDS_ON));
		Assert.True(saved.isAchievCompleted((int)Achievement.E_ACHIEV_IDX.TWEAKED));
		// The stored achievement record is also marked unlocked.
		Assert.True(saved.rm.achievements[(int)Achievement.E_ACHIEV_IDX.TWEAKED].unlocked);
	}

	// a retried run is abandoned: its takeoffs and spins are not counted with the next run's
	[Fact]
	public void ARetriedRunsFiguresAreNotCountedWithTheNextRun()
	{
		// Retry during the gap after the Ollie; Next and Play then start the same challenge again.
		Play(SaveRider(), "woodward_west_skate_01", 1, DropIn, Ollie180, new[] { "wait 2.5", "tap RetryButton", "tap Next", "tap Play", "wait 1" });
		Assert.Equal(E_GAME_PHASE.DROP, Game.GamePhase);
		// Both per-run counters are back to zero, so the abandoned Ollie's takeoff and 180 degrees
		// are gone.
		Assert.Equal(0, GameprayData.NUMBER_TAKEOFFS);
		Assert.Equal(0, GameprayData.TOTAL_ROTATION);
	}

	// the figures the achievements read are the profile's, kept over a restart: ten takeoffs win Mind the Gap, 36000 degrees
	// Spin Doctor, once
	[Fact]
	public void TheRunsFiguresAreKeptOverARestartAndWinTheirAchievements()
	{
		PlayerPreferencesRevamp profile = SaveRider();
		profile.SkateTOTricks = 8;
		// 8 takeoffs and 35640 degrees: a full run adds 2 takeoffs and 360, reaching 10 and 36000.
		profile.rotation = 36000 - 360;
		Play(profile, "woodward_west_skate_01", 1, DropIn, Ollie180, LandGap, LandQuarter);
		// Reloaded replaces the in-memory profile with the stored one, so these counts only carry
		// on if they were persisted.
		Global.playerPrefsRevamp = Reloaded();
		// A 1.6 s hold bails too soon at the kicker; 12 s lets the run end.
		string[] bail = { "wait 1", "tap 400 240", "down 200 240", "hold 600 240", "wait 1.6", "up", "release", "wait 12" };
		Play("woodward_west_skate_01", 1, bail);
		AssertShown("text AchievementTitle: Spin Doctor", "text AchievementTitle: Mind the Gap");
		int mark = Shown.Length;
		Play("woodward_west_skate_01", 1, bail);
		// Only the log after the second run's start is checked: Spin Doctor is not won again.
		Assert.DoesNotContain("Spin Doctor", Shown.Substring(mark));
	}

	[Fact]
	public void TheHudShowsItsBarsAndButtonsPausesOnTheTrickListAndRetries()
	{
		Play(SaveRider(), "woodward_west_skate_01", 1, new[] { "wait 1", "tap 400 240", "list" });
		GUIManager hud = Game.guiManager;
		// The speed bar's shown x; 100 more is where it sits while not in use.
		float shownX = 360f;
		AssertShown("tappable GUI Camera: RightArrow, Touch Area, SwitchButton, PauseButton");
		Assert.Equal(shownX + 100f, hud.speedBar.transform.position.x);
		Moves(new[] { "tap PauseButton" });
		// Pausing lists the 17 skate takeoffs and stops time.
		AssertShown("text TakeoffSkate: Ollie\\nNollie\\nKickflip\\nHeelflip\\nPop Shove It\\nFS Pop Shove It\\nNollie Kickflip\\nNollie Heelflip\\n"
			+ "Nollie Pop Shove It\\nNollie FS Pop Shove It\\nTre Flip\\nKickflip Varial\\nHeelflip Varial\\nNollie Kickflip Varial\\n"
			+ "Nollie Heelflip Varial\\nBackflip\\nFrontflip");
		Assert.Equal(0f, Time.timeScale);
		// The trick list's back button resumes at full speed, and the two-finger hold brings the
		// speed bar in.
		Moves(new[] { "tap AirTab", "tap TrickologyBack", "down 200 240", "hold 600 240", "wait 1" });
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(shownX, hud.speedBar.transform.position.x);
		// While the fingers hold, retry is the only one of the three buttons offered.
		Assert.True(hud.retryButton.active && !hud.switchButton.active && !hud.pauseButton.active);
		Moves(new[] { "wait 2.4", "up", "release", "swipe up" });
		// After the release and the takeoff swipe the rotation bar is up and the speed bar is out
		// again.
		Assert.True(hud.rotationBar.active);
		Assert.Equal(shownX + 100f, hud.speedBar.transform.position.x);
		int mark = Shown.Length;
		Moves(new[] { "tap RetryButton", "tap Next", "tap Play", "wait 1" });
		// Retry goes through level_preload before the ramp level, and the run count starts again
		// at 1.
		AssertShownAfter(mark, "level level_preload", "level megaramp_woodward_west");
		Assert.Equal(1, Global.CURRENT_NUMBER_OF_RUNS);
		Assert.Equal(E_GAME_PHASE.DROP, Game.GamePhase);
		Assert.DoesNotContain("exception", Shown);
	}
}
