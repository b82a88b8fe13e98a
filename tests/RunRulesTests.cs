// The rules the run rests on, through the game's classes in a ramp scene built by RampScene: the trick tables
// and what megas buy, rotation caps, takeoff scores and the multiplier, challenge steps matched by phase and stance,
// points challenges over their runs and the medal a completion earns.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the game's trick, score, challenge and medal rules by calling its classes directly inside
/// a live ramp scene, without playing moves. Ramp saves a rider profile with the wanted megas and
/// sport, installs it as the global profile, hands the challenge over and starts the scene. Each
/// test then builds a TrickManagerV2 or reads Game.challengeManager and
/// ScoreDisplayManager.instance. Swipes turns a trick table into the set of names it gives over
/// every direction key. Much of the state is static (Global, GameprayData) and several tests change
/// it midway, so later assertions in a test depend on the earlier lines having run first.
/// </summary>
public class RunRulesTests : RampTest
{
	/// <summary>
	/// Eight compass directions plus NONE, so Swipes tries 9 one-finger keys or 81 two-finger keys
	/// such as "NE NONE".
	/// </summary>
	static readonly string[] Directions = { "N", "NE", "E", "SE", "S", "SW", "W", "NW", "NONE" };

	// the ramp of that challenge, entered with this profile
	void Ramp(string challenge, int index, int megas = 0, bool bmx = false)
	{
		// Order matters: the profile is saved, then what Saved() returns becomes
		// Global.playerPrefsRevamp before the challenge is handed over and the scene started, so
		// the scene and every later table lookup read this profile's megas.
		SaveRider(index, megas, bmx);
		Global.playerPrefsRevamp = Saved();
		HandOver(challenge, index);
		Start(GameprayData.RAMP_NAME, "wait 0.5");
	}

	/// <summary>
	/// Calls the table with every one-finger key, or with every ordered pair of directions joined
	/// by one space, and returns the distinct names it gives; a trick reached by many swipes is
	/// counted once.
	/// </summary>
	static HashSet<string> Swipes(Func<string, string> table, bool twoFingers)
	{
		var tricks = new HashSet<string>();
		foreach (string first in Directions)
			foreach (string second in twoFingers ? Directions : new[] { string.Empty })
				tricks.Add(table(twoFingers ? first + " " + second : first));
		// The empty name is what a key with no earned trick gives, as the MuteS tweak shows, so it
		// is not counted as a trick.
		tricks.Remove(string.Empty);
		return tricks;
	}

	[Fact]
	public void TricksFollowTheSwipeOnceTheirMegasAreEarned()
	{
		// At 174 skate megas, all 81 two-finger gap keys give only Ollie_edited and all nine grab
		// keys only Indy.
		Ramp("woodward_west_skate_00", 0, 174);
		TrickManagerV2 tricks = new TrickManagerV2();
		Assert.Equal(new[] { "Ollie_edited" }, Swipes(tricks.GetGapSkateTakeOffTrickName, true));
		Assert.Equal(new[] { "Indy" }, Swipes(tricks.GetSkateGrabTrickName, false));
		Assert.Equal("Indy_Tuck_Knee", tricks.GetSkateTweakTrickName("IndyS"));
		Assert.Equal(string.Empty, tricks.GetSkateTweakTrickName("MuteS"));
		// The same TrickManagerV2 reads megasSkate at each call: one more mega, 175, makes NE NONE
		// a Kickflip on the gap and, under its _Qtr name, on the quarter, while N N stays an
		// Ollie.
		Global.playerPrefsRevamp.megasSkate = 175;
		Assert.Equal("Kickflip_edited", tricks.GetGapSkateTakeOffTrickName("NE NONE"));
		Assert.Equal("Kickflip_Qtr_edited", tricks.GetQuarterSkateTakeOffTrickName("NE NONE"));
		Assert.Equal("Ollie_Qtr_edited", tricks.GetQuarterSkateTakeOffTrickName("N N"));
	}

	// every trick the skate tables give can be earned in the catalogue, is named on the screen and scores
	[Fact]
	public void EverySkateTrickOfTheTablesCanBeEarnedIsNamedAndScores()
	{
		// 10000 megas earn every entry, so the counts are the full tables: 32 distinct takeoff
		// names over gap and quarter together, 6 grabs, 12 tweaks.
		Ramp("woodward_west_skate_00", 0, 10000);
		TrickManagerV2 tricks = new TrickManagerV2();
		var takeoffs = Swipes(tricks.GetGapSkateTakeOffTrickName, true).Union(Swipes(tricks.GetQuarterSkateTakeOffTrickName, true)).ToList();
		var grabs = Swipes(tricks.GetSkateGrabTrickName, false).ToList();
		var tweaks = grabs.SelectMany(grab => Swipes(direction => tricks.GetSkateTweakTrickName(grab + direction), false)).ToList();
		Assert.Equal(17 + 15, takeoffs.Count);
		Assert.Equal(6, grabs.Count);
		Assert.Equal(12, tweaks.Count);
		foreach (string trick in takeoffs.Concat(grabs).Concat(tweaks))
			Assert.True(DisplayTricksManager.instance.GetTrickRealName(trick).Length > 0, trick + " has a name");
		foreach (string trick in takeoffs)
			Assert.True(tricks.GetScoreForTakeoffTrick(trick) > 0, trick + " scores");
		foreach (string trick in grabs)
			Assert.True(tricks.GetScoreForAirTrick(trick) > 0, trick + " scores");
	}

	// BMX flips, grabs and tweaks are earned at the catalogue's price (a tweak by its One Hander or One Footer Tweak),
	// named on the screen and scored
	[Fact]
	public void BmxTricksOfTheTablesAreEarnedAtTheirCataloguePriceNamedAndScored()
	{
		// At 100 BMX megas the One Hander tweak of No_Footer is already earned but Xup's One
		// Footer is not; raising to 600 earns all seven grabs and XupS.
		Ramp("woodward_west_skate_00", 0, 100);
		TrickManagerV2 tricks = new TrickManagerV2();
		Assert.Equal("No_Footer_OneHand", tricks.GetBmxTweakTrickName("No_FooterN"));
		Assert.Equal(string.Empty, tricks.GetBmxTweakTrickName("XupS"));
		Global.playerPrefsRevamp.megasBMX = 600;
		// BMX grabs are looked up with two-finger keys, unlike skate grabs; the ordinal sort keeps
		// the comparison independent of set order.
		Assert.Equal(new[] { "CanCan", "LookBack", "NacNacSeatGrab", "No_Footer", "Tobbogan", "TurnDown", "Xup" },
			Swipes(tricks.GetBmxGrabTrickName, true).OrderBy(t => t, StringComparer.Ordinal));
		Assert.Equal("Xup_OneFoot", tricks.GetBmxTweakTrickName("XupS"));
		Global.playerPrefsRevamp.megasBMX = 10000;
		var takeoffs = Swipes(tricks.GetGapBmxTakeOffTrickName, true).Union(Swipes(tricks.GetQuarterBmxTakeOffTrickName, true)).ToList();
		var grabs = Swipes(tricks.GetBmxGrabTrickName, true).ToList();
		Assert.Equal(6, takeoffs.Count);
		Assert.Equal(13, grabs.Count);
		foreach (string trick in takeoffs.Where(t => t != "Takeoff_Bike_edited").Concat(grabs))
			Assert.True(DisplayTricksManager.instance.GetTrickRealName(trick).Length > 0, trick + " has a name");
		Assert.All(new[] { "Tobbogan", "SupermanSitgrab", "NacNacSeatGrab" }, grab => Assert.True(tricks.GetScoreForAirTrick(grab) > 0, grab));
		Assert.True(tricks.GetScoreForTakeoffTrick("Flair_edited") > 0);
	}

	[Fact]
	public void RotationCapsGrowWithTheMegasUpToTheTricksOwn()
	{
		Ramp("woodward_west_skate_00", 0);
		TrickManagerV2 tricks = new TrickManagerV2();
		var megas = new[] { 0, 300, 675, 1450, 1700, 1950 };
		// Select is deferred: each megas value is set and its cap read while Assert.Equal
		// enumerates, one after another, so every cap is read right after its own megas; the last
		// element leaves megasSkate at 1950.
		var caps = megas.Select(m =>
		{
			Global.playerPrefsRevamp.megasSkate = m;
			return tricks.GetTrickCapRotation(E_GAME_PHASE.TAKE_OFF, "Ollie_edited", false, TrickManagerV2.E_ROTATION_DIRECTION.CW);
		});
		// Each step from 0 to 1450 megas raises the Ollie's cap by 180; 1700 reaches 900 and 1950
		// adds nothing.
		Assert.Equal(new[] { 180, 360, 540, 720, 900, 900 }, caps);
		// With megasSkate still 1950, the quarter Ollie caps at 540, and a cap asked for in the
		// GAP phase is 0.
		Assert.Equal(540, tricks.GetTrickCapRotation(E_GAME_PHASE.PRE_QUARTER, "Ollie_Qtr_edited", false, TrickManagerV2.E_ROTATION_DIRECTION.CW));
		Assert.Equal(0, tricks.GetTrickCapRotation(E_GAME_PHASE.GAP, "Ollie_edited", false, TrickManagerV2.E_ROTATION_DIRECTION.CW));
	}

	[Fact]
	public void TakeoffScoresGrowWithHalfTurnsAndTheMultiplierBetweenTwoAndTen()
	{
		Ramp("woodward_west_skate_00", 0);
		GameprayData.LOST_BAIL_SCORE = 0;
		TrickManagerV2 tricks = new TrickManagerV2();
		ScoreDisplayManager score = ScoreDisplayManager.instance;
		Assert.Equal(1000, tricks.GetScoreForTakeoffTrickWithRotation("Ollie_edited", 0f));
		score.IncreaseMultiplier(1);
		Assert.Equal(2, score.CurrentMultiplier);
		// Written as 2000 × 3 × 2: three half turns in 540 degrees, whatever the sign, times the
		// multiplier 2, giving 12000.
		Assert.Equal(2000 * 3 * 2, tricks.GetScoreForTakeoffTrickWithRotation("Kickflip_edited", -540f));
		// Twelve more steps from 2 would reach 14; the multiplier stops at 10.
		for (int i = 0; i < 12; i++)
			score.IncreaseMultiplier(1);
		Assert.Equal(10, score.CurrentMultiplier);
		score.AddToExistingScore(4000);
		// After the buffer is cleared, RemoveLastEarnedScore takes back only the 2500 added since:
		// the target stays 4000, and the 2500 is recorded in LOST_BAIL_SCORE.
		score.ClearScoreBuffer();
		score.AddToExistingScore(2500);
		score.RemoveLastEarnedScore();
		Assert.Equal(4000, score.TargetScore);
		Assert.Equal(2500, GameprayData.LOST_BAIL_SCORE);
	}

	// a BMX spin held in a grab after the quarter takeoff scores the more the more it turns: 180, 540, 900
	[Fact]
	public void ABmxSpinAfterTheQuarterScoresTheMoreTheMoreItTurns()
	{
		Ramp("woodward_west_bmx_00", 10, 2000, true);
		TrickManagerV2 tricks = new TrickManagerV2();
		var scores = new[] { 180f, 540f, 900f }.Select(rotation => tricks.GetScoreForTakeoffTrickWithRotation("Takeoff_Bike_edited", rotation)).ToList();
		Assert.True(scores[0] < scores[1] && scores[1] < scores[2], string.Join(" ", scores));
	}

	// (a step may name the quarter's trick, "_Qtr" and all)
	[Fact]
	public void ChallengeStepsMatchTheTrickThePhaseTheStanceAndTheRotation()
	{
		var takeoffs = new LinkedList<MegarampTrick>();
		// A YES step is met by a switch takeoff; each call returns the step indices it ticks.
		takeoffs.AddLast(new MegarampTrick("Ollie_edited", -1, E_TRICK_PHASE.TAKE_OFF, -1, E_TRICK_SWITCH.YES, new[] { 0 }));
		// This ONLY step is ticked through the pre-quarter takeoff and only in switch: the
		// NO_SWITCH try returns nothing.
		takeoffs.AddLast(new MegarampTrick("Ollie_Qtr_edited", -1, E_TRICK_PHASE.LANDING, -1, E_TRICK_SWITCH.ONLY, new[] { 1 }));
		takeoffs.AddLast(new MegarampTrick("Nollie_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.NO, new[] { 2, 3 }));
		var grabs = new LinkedList<MegarampTrick>();
		grabs.AddLast(new MegarampTrick("Indy", -1, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new[] { 4 }));
		var challenge = new TrickChallenge("Steps", takeoffs, grabs, grabs, false, 1, 25);

		Assert.Equal(new[] { 0 }, challenge.OnTakeoff("Ollie_edited", 180, E_TRICK_SWITCH.SWITCH));
		Assert.Empty(challenge.OnPreQuarterTakeoff("Ollie_Qtr_edited", 180, E_TRICK_SWITCH.NO_SWITCH));
		Assert.Equal(new[] { 1 }, challenge.OnPreQuarterTakeoff("Ollie_Qtr_edited", 180, E_TRICK_SWITCH.SWITCH));
		// Before EASY is set, neither try ticks the Nollie's steps: -180 without switch, or 180 in
		// switch against a NO step.
		Assert.Empty(challenge.OnTakeoff("Nollie_edited", -180, E_TRICK_SWITCH.NO_SWITCH));
		Assert.Empty(challenge.OnTakeoff("Nollie_edited", 180, E_TRICK_SWITCH.SWITCH));
		Assert.False(challenge.ChallengeCompleted(1));
		// With EASY set, the quarter Nollie at -180 without switch returns both indices of the one
		// entry, 2 and 3.
		Global.GAME_DIFFICULTY = Global.E_GAME_DIFFICULTY.EASY;
		Assert.Equal(new[] { 2, 3 }, challenge.OnPreQuarterTakeoff("Nollie_Qtr_edited", -180, E_TRICK_SWITCH.NO_SWITCH));
		Assert.Equal(new[] { 4 }, challenge.OnGrabOnQuarter("Indy", 0));
		Assert.True(challenge.ChallengeCompleted(1));
	}

	// a challenge of at least one trick list is not completed by a list it leaves empty, nor after its last run
	[Fact]
	public void AChallengeOfAtLeastOneTrickIsNotCompletedByItsEmptyLists()
	{
		var takeoffs = new LinkedList<MegarampTrick>();
		takeoffs.AddLast(new MegarampTrick("Ollie_edited", 180, E_TRICK_PHASE.AIR, -1, E_TRICK_SWITCH.YES, new[] { 0 }));
		var challenge = new TrickChallenge("One", takeoffs, new LinkedList<MegarampTrick>(), new LinkedList<MegarampTrick>(), true, 1, 25);
		Assert.False(challenge.ChallengeCompleted(1));
		challenge.OnTakeoff("Ollie_edited", 180, E_TRICK_SWITCH.NO_SWITCH);
		Assert.True(challenge.ChallengeCompleted(1));
		Assert.False(challenge.ChallengeCompleted(2));
	}

	// each step is ticked by the trick it names, and only its own step: names as the tables give them, in the list
	// of their kind, at the step's index
	[Theory]
	[InlineData("woodward_east_skate_06", 26, "takeoff", "Kickflip_edited", 0, 1)]
	[InlineData("mexico_skate_05", 85, "takeoff", "Ollie_edited", 360, 1)]
	[InlineData("brasil_skate_08", 108, "takeoff", "Kickflip_edited", 0, 0)]
	[InlineData("zurich_skate_06", 66, "takeoff", "FS_PopShuveIt_edited", 0, 2)]
	[InlineData("brasil_skate_01", 101, "grab", "Tailgrab", 0, 0)]
	[InlineData("woodward_east_skate_08", 28, "tweak", "Mute_Body_Varial_edited", 0, 2)]
	[InlineData("mexico_bmx_06", 96, "takeoff", "Backflip_Bike_edited", 0, 0)]
	[InlineData("mexico_bmx_01", 91, "grab", "NacNacSeatGrab", 0, 1)]
	[InlineData("brasil_bmx_02", 112, "grab", "Xup", 0, 1)]
	[InlineData("eco_cup_bmx_01", 171, "grab", "LookBack", 0, 1)]
	[InlineData("times_square_bmx_07", 57, "grab", "Tobbogan", 0, 6)]
	[InlineData("staples_center_bmx_03", 153, "tweak", "FrontPegGrab_OneFoot", 0, 1)]
	[InlineData("woodward_west_bmx_05", 15, "tweak", "Xup_OneFoot", 0, 1)]
	[InlineData("santiago_bmx_05", 135, "grab", "SupermanSitgrab", 540, 1)]
	[InlineData("woodward_east_skate_04", 24, "takeoff", "Ollie_edited", 0, 0)]
	public void EachChallengeStepIsTickedByTheTrickItNames(string challengeName, int index, string kind, string trick, int rotation, int step)
	{
		Ramp(challengeName, index);
		ChallengeManager challenge = Game.challengeManager;
		if (kind == "takeoff")
			challenge.OnTakeoff(trick, rotation, E_TRICK_SWITCH.NO_SWITCH);
		else if (kind == "grab")
			challenge.OnGrabOnGap(trick, rotation);
		else
			challenge.OnTweakOnGap(trick, rotation);
		// Collects the indices of every completed step and demands exactly the expected one, so a
		// trick that ticks none, a wrong one or an extra one fails; Kickflip_edited in
		// woodward_east_skate_06 must tick step 1 alone.
		Assert.Equal(new[] { step }, Enumerable.Range(0, challenge.challengeSteps.Length).Where(i => challenge.challengeSteps[i].completed));
	}

	// Woodward East's ninth: 25k in one run and 80k over at most four runs; the score runs on from run to run
	[Fact]
	public void APointsChallengeCountsTheBestRunAndTheRunsTotalAndItsMedalTheRunsItTook()
	{
		Ramp("woodward_east_skate_09", 29);
		Global.CURRENT_NUMBER_OF_RUNS = 0;
		IMegarampChallenge challenge = Game.challengeManager.CurrentChallenge;
		var medals = new List<GameprayData.E_MEDAR_TYPE>();
		// Running totals are 30000, 60000 and 90000: each run passes 25k, but only the third takes
		// the total past 80k, so the first two end with no medal and the third with bronze.
		foreach (int runScore in new[] { 30000, 30000, 30000 })
		{
			Global.CURRENT_NUMBER_OF_RUNS++;
			ScoreDisplayManager.instance.AddToExistingScore(runScore);
			challenge.OnEnd();
			Game.endRunScreen.SaveData();
			medals.Add(GameprayData.MEDAL_WON);
		}
		Assert.Equal(new[] { GameprayData.E_MEDAR_TYPE.NONE, GameprayData.E_MEDAR_TYPE.NONE, GameprayData.E_MEDAR_TYPE.BRONZE }, medals);
		// Saving again as if the same total had taken two runs gives silver: the medal follows the
		// number of runs used.
		Global.CURRENT_NUMBER_OF_RUNS = 2;
		Game.endRunScreen.SaveData();
		Assert.Equal(GameprayData.E_MEDAR_TYPE.SILVER, GameprayData.MEDAL_WON);
	}

	// medal and score achievements are won at their counts: the fifth silver medal, 25,000 points
	[Fact]
	public void MedalAndScoreAchievementsAreWonAtTheirCounts()
	{
		Ramp("woodward_west_skate_07", 7);
		Global.playerPrefsRevamp.SkateSilver = 4;
		// Only the silver flag is set, so this run adds one silver to the profile's four and no
		// other medal.
		GameprayData.WON_GOLD_MEDAL = GameprayData.WON_BRONZE_MEDAL = false;
		GameprayData.WON_SILVER_MEDAL = true;
		GameprayData.GAME_SCORE = 25000;
		Assert.True(AchievementManager.instance.CheckForCompletedAchievements());
		Assert.True(Global.playerPrefsRevamp.isAchievCompleted((int)Achievement.E_ACHIEV_IDX.SKATE_SILVER_5));
		Assert.True(Global.playerPrefsRevamp.isAchievCompleted((int)Achievement.E_ACHIEV_IDX.SCORE_25K));
		Assert.False(Global.playerPrefsRevamp.isAchievCompleted((int)Achievement.E_ACHIEV_IDX.SCORE_50K));
	}

	[Fact]
	public void AFreeRunNeverCompletes()
	{
		Ramp("woodward_west_skate_00", 0);
		Global.CURRENT_NUMBER_OF_RUNS = 1;
		// The free ramp reports itself completed for run 1, yet SaveData records neither a
		// completion nor a medal.
		Assert.True(Game.challengeManager.CurrentChallenge.ChallengeCompleted(1));
		Game.endRunScreen.SaveData();
		Assert.False(GameprayData.COMPLETED_CHALLENGE);
		Assert.Equal(GameprayData.E_MEDAR_TYPE.NONE, GameprayData.MEDAL_WON);
	}
}
