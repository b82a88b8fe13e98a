// The profile from the start (a run kept and shown in the room, the game data, the sport switch) and the rules it
// rests on: what a run hands to PlayerPreferencesRevamp.ManageRun, what Save keeps and Load reads back.
using UnityEngine;
using Xunit;
using Medal = GameprayData.E_MEDAR_TYPE;

/// <summary>
/// Most tests build a profile with SaveRider, read it back with Reloaded, and feed runs straight to
/// ManageRun without loading a ramp.
/// </summary>
public class ProfileTests : GameTest
{
	// the figures a run leaves for the profile (EndRunScreen.SaveData), then the profile takes them
	static void RunEnds(PlayerPreferencesRevamp profile, int challenge, Medal medal, int score)
	{
		// COMPLETED_CHALLENGE is true for any medal but NONE. The derived figures are fixed
		// fractions of the score: 5000 gives BEST_COMBO 2500 and a height of 50.
		GameprayData.COMPLETED_CHALLENGE = medal != Medal.NONE;
		GameprayData.MEDAL_WON = medal;
		GameprayData.SUCCESSFUL = true;
		GameprayData.GAME_SCORE = score;
		GameprayData.BEST_COMBO = score / 2;
		GameprayData.BEST_COMBO_NAME = "Kickflip";
		GameprayData.MAXIMUM_ACHIEVED_HEIGHT = score / 100f;
		// The counters are zeroed so that no earlier run's counts reach ManageRun.
		GameprayData.NUMBER_TAKEOFFS = GameprayData.NUMBER_GRABS = GameprayData.NUMBER_TWEAKS = 0;
		GameprayData.TOTAL_ROTATION = GameprayData.LOST_BAIL_SCORE = 0;
		profile.ManageRun(challenge);
	}

	// medals on the challenges from..to of the profile's sport, as earlier runs left them
	static void Won(PlayerPreferencesRevamp profile, int from, int to)
	{
		// Won(profile, 1, 4) gives bronze to challenges 1 through 4 and opens challenge 5 with no
		// medal, so the next RunEnds plays the first unmedalled challenge.
		for (int i = from; i <= to; i++)
		{
			profile.rm.challenges[i].unlocked = true;
			profile.rm.challenges[i].medal = Medal.BRONZE;
		}
		profile.rm.challenges[to + 1].unlocked = true;
		profile.rm.challenges[to + 1].medal = Medal.NONE;
	}

	[Fact]
	public void ARunsProgressIsKeptAndShownInTheRoom()
	{
		SaveRider();
		// The reloaded profile is also set as the game's Global.playerPrefsRevamp, so the run's
		// result lands in the profile the room shows.
		PlayerPreferencesRevamp profile = Global.playerPrefsRevamp = Reloaded();
		GameprayData.RAMP_NAME = "megaramp_woodward_west";
		RunEnds(profile, 1, Medal.GOLD, 5000);
		profile.Save();
		// The ramp name is changed after the run is saved and before level_preload starts, which
		// then leads into the room that the taps below use.
		GameprayData.RAMP_NAME = "megaramp_quarto";
		Start("level_preload", "wait 3", "tap play", "wait 2", "tap ColliderForDrag", "wait 1", "tap chall_01", "wait 1", "tap Back", "wait 1",
			"tap chall_02", "wait 1", "list", "tap Back", "tap Back", "tap Back", "wait 1.5", "swipe left", "wait 1", "swipe left 300 300", "wait 1",
			"tap gamedata", "wait 2", "tap Progress", "wait 1");
		AssertShown("text MegasDisplay: 25", "> tap chall_01", "text Value: 5000", "> tap chall_02", "tappable GUI Camera: Back, ShoppingCart, UnlockSkip, PlayInChall",
			"text BS_Val: 5000", "text MR_Val: WOODWARD WEST");
		// 2500 and 50 are score/2 and score/100 from the 5000 run.
		Assert.Equal(2500, PlayerPrefs.GetInt("BestTrickSkate"));
		Assert.Equal(50f, PlayerPrefs.GetFloat("HeightAchieved", 0f));
	}

	[Fact]
	public void HighScoresComeBackForTheirOwnChallenge()
	{
		PlayerPreferencesRevamp profile = SaveRider();
		// The indices cover 0 to 199. getTHS adds the six saved scores: 6 × 1000 plus
		// 0+1+9+21+141+199 = 371, so every other challenge must hold 0.
		int[] challenges = { 0, 1, 9, 21, 141, 199 };
		foreach (int i in challenges)
			profile.rm.challenges[i].highScore = 1000 + i;
		profile.Save();
		profile = Reloaded();
		foreach (int i in challenges)
			Assert.Equal(1000 + i, profile.rm.challenges[i].highScore);
		Assert.Equal(6000 + 371, profile.getTHS());
		// a worse run keeps the best score
		RunEnds(profile, 9, Medal.NONE, 500);
		// A score of 500 does not replace 1009.
		Assert.Equal(1009, profile.rm.challenges[9].highScore);
	}

	[Fact]
	public void ABetterMedalIsKeptAndAChallengeIsClearedOnce()
	{
		SaveRider();
		PlayerPreferencesRevamp profile = Reloaded();
		RunEnds(profile, 1, Medal.SILVER, 100);
		// A bronze after a silver leaves the silver in place, and the gold that follows replaces
		// it.
		RunEnds(profile, 1, Medal.BRONZE, 100);
		Assert.Equal(Medal.SILVER, profile.rm.challenges[1].medal);
		RunEnds(profile, 1, Medal.GOLD, 100);
		Assert.Equal(Medal.GOLD, profile.rm.challenges[1].medal);
		// One run of each medal leaves each medal counter at 1, while the challenge is counted as
		// cleared once. megasSkate ends at 25, the same as after the first test's single gold run.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { profile.SkateBronze, profile.SkateSilver, profile.SkateGold });
		Assert.Equal(1, profile.ChallClearedSkate);
		Assert.Equal(25, profile.megasSkate);
		// Clearing challenge 1 does not open challenge 3.
		Assert.False(profile.rm.challenges[3].unlocked);
	}

	[Fact]
	public void SixMedalsOpenTheLastThreeChallengesAndTheNextRamp()
	{
		SaveRider();
		PlayerPreferencesRevamp profile = Reloaded();
		Won(profile, 1, 4);
		// A fifth medal opens only challenge 6. The sixth opens challenges 7 to 9 and the next
		// ramp for skate only.
		RunEnds(profile, 5, Medal.BRONZE, 100);
		Assert.True(profile.rm.challenges[6].unlocked);
		Assert.False(profile.rm.challenges[7].unlocked);
		RunEnds(profile, 6, Medal.BRONZE, 100);
		Assert.True(profile.rm.challenges[7].unlocked && profile.rm.challenges[8].unlocked && profile.rm.challenges[9].unlocked);
		Assert.True(profile.rm.levels[1].unlocked);
		Assert.False(profile.rm.levels[1].unlockedBMX);
		Assert.Equal(Medal.NONE, profile.rm.challenges[21].medal);
	}

	[Fact]
	public void AClearedRampGivesItsOwnTrophyAndAllClearedTheAllChallengesTrophies()
	{
		SaveRider();
		PlayerPreferencesRevamp profile = Reloaded();
		// Medals on 81 through 89 earn the trophy with this id, while the other ramp's trophy
		// stays locked.
		Won(profile, 81, 88);
		RunEnds(profile, 89, Medal.BRONZE, 100);
		Assert.True(profile.GetTrophy("mount_skate_mexico").unlocked);
		Assert.False(profile.GetTrophy("mount_skate_brasil").unlocked);
		// the last BMX challenge of all, on China
		profile.type = PlayerPreferencesRevamp.EType.BMX;
		// Skate is already counted as 90 cleared, and BMX at 89 is one short, so the run on 199
		// completes BMX and both the BMX and overall all-challenges trophies unlock.
		profile.ChallClearedSkate = 90;
		profile.ChallClearedBMX = 89;
		Won(profile, 191, 198);
		RunEnds(profile, 199, Medal.BRONZE, 100);
		Assert.True(profile.GetTrophy("mount_bmx_china").unlocked);
		Assert.True(profile.GetTrophy("mount_bmx_all_challenges").unlocked);
		Assert.True(profile.GetTrophy("mount_all_challenges").unlocked);
		Assert.False(profile.GetTrophy("mount_skate_all_challenges").unlocked);
	}

	[Fact]
	public void MegasUnlockClothesPartsAndTricksAndTheyAreKept()
	{
		PlayerPreferencesRevamp profile = SaveRider();
		// 1460 megas plus the gold run's 25 makes 1485, the price bound used for tricks below. The
		// 600 BMX megas are saved but not checked here.
		profile.megasSkate = 1460;
		profile.megasBMX = 600;
		profile.Save();
		profile = Reloaded();
		RunEnds(profile, 1, Medal.GOLD, 100);
		profile.Save();
		profile = Reloaded();
		ResourceClothing Item(System.Collections.Generic.List<ResourceClothing> list, string type, string id) => list.Find(r => r.type == type && r.id == id);
		Assert.True(Item(profile.rm.resources, "torso02", "Shirt_02C").unlocked);
		Assert.False(Item(profile.rm.resources, "helmet_01", "helmet_01C").unlocked);
		Assert.True(Item(profile.rm.parts, "Skate_grip", "skateboard_d").unlocked);
		Assert.False(Item(profile.rm.parts, "Skate_board", "skateboard_a").unlocked);
		// The number of unlocked skate tricks equals the number priced at or below 1485.
		Assert.Equal(profile.rm.tricksSkate.FindAll(t => t.price <= 1485).Count, profile.rm.tricksSkate.FindAll(t => t.unlocked).Count);
		Assert.Equal(720, profile.maxRotationSkate);
	}

	[Fact]
	public void AchievementsAreCountedOnceWhateverTheLoads()
	{
		PlayerPreferencesRevamp profile = SaveRider();
		profile.rm.achievements[0].unlocked = profile.rm.achievements[40].unlocked = true;
		profile.Save();
		profile = Reloaded();
		// The second Load must not add to the count, so two unlocked achievements still give 2.
		profile.Load();
		Assert.Equal(2, profile.numAchievs);
	}

	[Fact]
	public void GameDataTogglesAreKeptAndEraseLeadsToANewRider()
	{
		SaveRider();
		// One tap each on Difficulty, FB and Twitter leaves all three saved as 1, and Difficulty
		// reads back as HARDCORE.
		Boot("swipe left", "wait 1", "swipe left 300 300", "wait 1", "tap gamedata", "wait 2",
			"tap Difficulty", "tap FB", "tap Twitter", "tap Credits", "wait 2", "tap Back", "wait 1", "tap Progress", "wait 1");
		AssertShown("text Roll: MEGARAMP - THE GAME", "text profile_name: RIDER", "text MR: MEGARAMPS", "text Value: 1/10");
		Assert.Equal(Global.E_GAME_DIFFICULTY.HARDCORE, Global.GAME_DIFFICULTY);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("Difficulty"), PlayerPrefs.GetInt("AllowFB"), PlayerPrefs.GetInt("AllowTWT") });
		Do("tap EraseProfile", "wait 1", "tap PopupYes", "wait 3");
		AssertShown("> tap PopupYes", "level level_preload", "level megaramp_characterchoosing");
		// After EraseProfile goes through level_preload to the character choice, Load finds no
		// saved profile and returns false.
		Assert.False(Reloaded().Load());
	}

	[Fact]
	public void TheSavedDifficultyIsPutBackAtStart()
	{
		SaveRider();
		// 1 is stored before boot and is read back at start as HARDCORE.
		PlayerPrefs.SetInt("Difficulty", 1);
		Boot();
		Assert.Equal(Global.E_GAME_DIFFICULTY.HARDCORE, Global.GAME_DIFFICULTY);
	}

	[Fact]
	public void TheSportSwitchBringsTheOtherSportsProgress()
	{
		PlayerPreferencesRevamp profile = SaveRider();
		// BMX progress is set on a skate rider. After SwitchSkate, the room shows the BMX megas,
		// the second ramp's title and the BMX trophy.
		profile.megasBMX = 300;
		profile.rm.levels[1].unlockedBMX = true;
		profile.GetTrophy("mount_bmx_woodward_west").unlocked = true;
		profile.Save();
		Boot("tap SwitchSkate", "wait 1", "tap play", "wait 2", "swipe left", "wait 1", "tap ColliderForDrag", "wait 1",
			"tap Back", "tap Back", "wait 1.5", "tap trophies", "wait 2", "tap TrophiesTrophies", "wait 1");
		AssertShown("text MegasDisplay: 300", "text ChallTitle: WOODWARD EAST ", "text TrophyText: COMPLETED ALL THE WOODWARD WEST\\nBMX CHALLENGES");
		Assert.DoesNotContain("Price", Shown);
	}
}
