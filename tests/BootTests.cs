// From the start: the scenes built by the example's builders, frames and the player's actions through the
// example's Player, what the screen shows and what the profile keeps. Each test has its own PlayerPrefs folder.
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	/// <summary>
	/// SaveRider gives 7 credits. Level index 2 is then unlocked and the profile is saved again so
	/// that flag is stored too. SavedProfileComesBackAfterARestart relies on exactly these values:
	/// 7 credits, levels[2] unlocked and levels[3] still locked.
	/// </summary>
	static void SaveRichProfile(bool male)
	{
		PlayerPreferencesRevamp profile = SaveRider(credits: 7, male: male);
		profile.rm.levels[2].unlocked = true;
		profile.Save();
	}

	[Fact]
	public void NewPlayerBootsIntoRiderCreation()
	{
		Boot();
		AssertShown("text LoadingText: Please Wait", "level level_preload", "level megaramp_characterchoosing");
	}

	[Fact]
	public void ReturningPlayerBootsIntoTheRoom()
	{
		SaveRichProfile(true);
		Boot();
		AssertShown("level level_preload", "level megaramp_quarto");
		Assert.DoesNotContain("characterchoosing", Shown);
		// the content pack fetched once is kept: offline, the next start still reaches the room
		Engine.Reset();
		Engine.Reachability = NetworkReachability.NotReachable;
		// The first boot already put both level entries into Shown. Taking the length as a mark
		// lets AssertShownAfter match only the entries the second, offline boot adds.
		int mark = Shown.Length;
		Boot();
		AssertShownAfter(mark, "level level_preload", "level megaramp_quarto");
	}

	[Fact]
	public void WithoutNetworkTheInstallerSaysSoAndQuits()
	{
		Engine.Reachability = NetworkReachability.NotReachable;
		Boot();
		AssertShown("text LoadingText: Unreachable Host,\\nplease check your Internet connection. Quiting now.", "level level_preload", "level megaramp_quit");
	}

	[Fact]
	public void TutorialScreenIsSkippedWithNextThenPlay()
	{
		// The ramp and challenge are set before Start, and challenge 1 is expected to show the
		// Ollie screen. The ramp's level must not appear until Play is tapped.
		GameprayData.RAMP_NAME = "megaramp_woodward_west";
		Global.CHALLENGE_IDX = 1;
		Start("level_preload", "list", "tap Next", "wait 5", "list");
		AssertShown("text TrickName: Ollie", "tappable GUI Camera: Next", "tappable GUI Camera: Play");
		Assert.DoesNotContain("level megaramp_woodward_west", Shown);
		Player.Do("tap Play");
		AssertShown("> tap Play", "level megaramp_woodward_west");
	}

	[Fact]
	public void EachTutorialEightHasItsSportsScreen()
	{
		GameprayData.RAMP_NAME = "megaramp_woodward_west";
		// Challenge 18 is expected to show the 360 screen instead of the Ollie screen.
		Global.CHALLENGE_IDX = 18;
		Start("level_preload");
		AssertShown("text TrickName: 360");
	}

	[Fact]
	public void QuitEndsBillingAndAnalyticsBeforeTheExit()
	{
		GameprayData.RAMP_NAME = "megaramp_quit";
		_verbose = true;
		Start("level_preload", "wait 2.5");
		AssertShown("level megaramp_quit", "log IABAndroid.stopBillingService", "log FlurryAndroid.onEndSession");
		Player.Do("wait 4");
		// After the further 4 seconds the IABAndroidManager object must be gone, so
		// GameObject.Find gives null.
		Assert.Null(GameObject.Find("IABAndroidManager"));
	}

	[Fact]
	public void NewRiderIsSavedAndGoesToTheRoom()
	{
		// "Marta The Mega Rider" is typed but the saved name is expected to be "Marta The Mega ",
		// its first 15 characters, trailing space included.
		Start("megaramp_installer", "wait 4", "wait 3", "tap GenderButton", "swipe left", "tap OpenKeyboard",
			"type Marta The Mega Rider", "tap ConfirmButton", "wait 1", "tap PopupNo", "wait 3");
		AssertShown("text PlayerName: Marta The Mega ", "> tap PopupNo", "level level_preload", "level megaramp_quarto");
		// The PlayerPrefs values are read only after Engine.Reset, so the asserts see what was
		// kept across the reset.
		Engine.Reset();
		Assert.Equal("Marta The Mega ", PlayerPrefs.GetString("name"));
		// The tap on GenderButton is expected to give isMale 0, and the one swipe left to give
		// charType "asian".
		Assert.Equal("asian", PlayerPrefs.GetString("charType"));
		Assert.Equal(0, PlayerPrefs.GetInt("isMale"));
		// The default of -1 tells a missing AllowFB key apart from a stored 0, and tapping PopupNo
		// is expected to store 0.
		Assert.Equal(0, PlayerPrefs.GetInt("AllowFB", -1));
	}

	[Fact]
	public void SavedProfileComesBackAfterARestart()
	{
		SaveRichProfile(false);
		Engine.Reset();
		PlayerPreferencesRevamp profile = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();
		Assert.True(profile.Load());
		Assert.Equal("Rider", profile.id);
		Assert.False(profile.isMale);
		Assert.Equal(7, profile.credits);
		Assert.True(profile.rm.levels[2].unlocked);
		Assert.False(profile.rm.levels[3].unlocked);
	}

	[Fact]
	public void LoadWithoutAProfileReturnsFalse()
	{
		// Each test has its own PlayerPrefs folder and nothing is saved here, so Load finds no
		// profile and returns false.
		Assert.False(ScriptableObject.CreateInstance<PlayerPreferencesRevamp>().Load());
	}
}
