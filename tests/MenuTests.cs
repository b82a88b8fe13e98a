// The room from the start: a saved rider boots into the room built by RoomScene, the player's
// taps and swipes go through the start's Player, then what the screen shows, the objects' state or what PlayerPrefs keeps.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test saves a rider, boots into the room through Room or Boot, and then checks one of three
/// things: the Player's transcript in Shown, live scene objects looked up by name, or PlayerPrefs
/// read back after Engine.Reset.
/// </summary>
public class MenuTests : GameTest
{
	// a rider as the rider creation saves it, with the test's changes, then the boot into the room
	void Room(Action<PlayerPreferencesRevamp> setup, params string[] actions)
	{
		PlayerPreferencesRevamp rider = SaveRider();
		setup(rider);
		// SaveRider has already saved before the setup runs, so this second Save is what puts the
		// setup's changes into the saved profile before Boot starts the game.
		rider.Save();
		Boot(actions);
	}

	/// <summary>
	/// This is looked up again on every access, so it finds the MenuManager that is live at the
	/// moment of the call. If none is active, GameObject.Find returns null and the GetComponent
	/// call throws.
	/// </summary>
	static MenuManager Menu { get { return GameObject.Find("MenuManager").GetComponent<MenuManager>(); } }

	/// <summary>
	/// GameObject.Find also takes a slash path here, such as Challs/chall_01/Medal, to reach a
	/// child through its hierarchy.
	/// </summary>
	static Transform Find(string path) { return GameObject.Find(path).transform; }

	// the texture on the rider's piece of clothing
	static string Worn(string piece, string material)
	{
		// Only the male rider's clone is searched for, so Worn works only for riders like
		// SaveRider's default male.
		GameObject rider = GameObject.Find("Character Male(Clone)");
		// This reads the renderer's material instances, not the shared ones, and takes the first
		// whose name starts with the prefix. For example, Worn("legs02", "pants_02") returns the
		// texture name pants_02D. If no material matches, First throws.
		return rider.transform.Find(piece).GetComponent<SkinnedMeshRenderer>().materials.First(m => m.name.StartsWith(material)).mainTexture.name;
	}

	/// <summary>
	/// Only the font reference is compared: an entry is lit when its Name uses Eurostyle[1], and
	/// any other font reads as unlit.
	/// </summary>
	static bool Lit(Transform entry) { return entry.Find("Name").GetComponent<TextMesh>().font == Menu.Eurostyle[1]; }

	[Fact]
	public void TurnEnterReturnAndQuit()
	{
		// Escape does two jobs in this run. Inside a menu it steps back, and from the challenge
		// list it returns to the ramp browser that the list line shows. At the top level, Back and
		// Escape both raise the quit popup, where No dismisses it and Yes quits.
		Room(p => { }, "wait 2", "swipe left", "wait 1", "tap trickology", "wait 2", "tap Back", "wait 1.5", "swipe left", "wait 1",
			"tap gamedata", "wait 2", "key Escape", "wait 1.5", "swipe right 400 300", "wait 1", "swipe right", "wait 1", "tap play", "wait 2",
			"tap ColliderForDrag", "wait 1", "key Escape", "wait 1.5", "list", "tap Back", "wait 1.5", "tap Back", "tap PopupNo", "key Escape",
			"tap PopupYes", "wait 3");
		// AssertShown checks order only, so other lines may come between these. The quit text
		// appears twice because Back and then Escape each raised it, and Yes passes through
		// level_preload before the quit level.
		AssertShown("text Message: Swipe to turn to the next corner\\nof the room", "text Message: Tap an object in the room\\nto open its menu",
			"> tap trickology", "sound TRICKOLOGY", "text Message: Switch between air tricks\\nand takeoff tricks", "> tap Back",
			"text Message: Swipe to turn to the next corner\\nof the room", "> tap gamedata", "sound GAMEDATA", "> key Escape",
			"text Message: Swipe to turn to the next corner\\nof the room", "> tap play", "sound PLAY", "text Message: Swipe to browse the ramps",
			"> key Escape", "tappable GUI Camera: Back, ShoppingCart, SwitchSkate, ColliderForDrag", "> tap Back",
			"text Text: Are you sure\\nyou want to quit?", "> key Escape", "text Text: Are you sure\\nyou want to quit?",
			"> tap PopupYes", "level level_preload", "level megaramp_quit");
		// The transcript may show either music track, and the test accepts either one.
		Assert.Contains(Shown.Split('\n'), l => l == "sound Bring Back The Boom" || l == "sound Shake The Ground");
	}

	[Fact]
	public void ChallengeListStepsAndPlay()
	{
		// The two swipes turn the ramp browser away and back again, so ColliderForDrag then opens
		// the first ramp, which ChallTitle shows as WOODWARD WEST.
		Room(p => { }, "tap play", "wait 2", "swipe left", "wait 1", "swipe right 500 250", "wait 1", "tap ColliderForDrag", "wait 1");
		// medals: chall_01 open (NONE), chall_02 locked
		Assert.Equal((int)GameprayData.E_MEDAR_TYPE.NONE, Find("Challs/chall_01/Medal").GetComponent<PackedSprite>().CurAnimIndex);
		// CurAnimIndex is compared with the enum cast to int, so the medal sprite's animation
		// order must follow E_MEDAR_TYPE.
		Assert.Equal((int)GameprayData.E_MEDAR_TYPE.LOCKED, Find("Challs/chall_02/Medal").GetComponent<PackedSprite>().CurAnimIndex);
		// A locked challenge still opens its panel and shows its steps. Back returns to the list
		// before chall_01 is opened and played.
		Do("tap chall_02", "wait 1", "tap Back", "wait 1", "tap chall_01", "wait 1", "tap PlayInChall");
		// Each step ends in an escaped \n and ChallTitle carries a trailing space, so the strings
		// must match exactly.
		AssertShown("text ChallTitle: WOODWARD WEST ", "> tap chall_02", "text Steps: SWITCH OLLIE\\n", "> tap chall_01",
			"text Steps: DROP IN\\nOLLIE\\nLANDING AFTER GAP\\nOLLIE\\nLANDING AFTER QUARTER\\n", "text Value: 25", "> tap PlayInChall", "level level_preload");
		// The ramp name is cut from the challenge id before _skate_: woodward_west_skate_01 gives
		// megaramp_woodward_west.
		Assert.Equal("woodward_west_skate_01", GameprayData.CHALLENGE);
		Assert.Equal("megaramp_woodward_west", GameprayData.RAMP_NAME);
	}

	[Fact]
	public void CustomizeCyclesClothesAndBuysALockedPair()
	{
		// The 8000 credits cover the 7200 price and leave 800. Each tap on a Custom button moves
		// that piece to its next item. Shoes are tapped twice, and the item on show after the last
		// tap is the one UnlockClothes offers.
		Room(p => p.credits = 8000, "swipe right", "wait 1", "tap customize", "wait 3", "tap CustomShirt", "wait 1", "tap CustomPants", "wait 1",
			"tap CustomShoes", "wait 1", "tap CustomShoes", "wait 1");
		Assert.Equal("Shirt_02D", Worn("torso02", "Shirt_02"));
		Assert.Equal("pants_02D", Worn("legs02", "pants_02"));
		Assert.Equal("shoes_01A", Worn("shoes_01", "shoes"));
		Do("tap UnlockClothes", "wait 1", "tap PopupYes", "wait 1", "tap Back", "wait 2");
		AssertShown("text Price: x 7200", "text Text: Buy this item?\\nYou will have 800 credits left.", "> tap PopupYes", "text CreditsDisplay: 800");
		// Engine.Reset drops the running game, so the reads below see only what was saved to
		// PlayerPrefs.
		Engine.Reset();
		Assert.Equal(800, PlayerPrefs.GetInt("Credits"));
		Assert.Equal("Shirt_02D", PlayerPrefs.GetString("torsoId"));
		// The saved key for pants is legId, not a name matching the profile's pantsId field.
		Assert.Equal("pants_02D", PlayerPrefs.GetString("legId"));
		Assert.Equal("shoes_01A", PlayerPrefs.GetString("shoesId"));
		// Only bit 0 of Gen is checked here. It is 1 after this purchase and 0 in the next test,
		// where nothing was bought.
		Assert.Equal(1, PlayerPrefs.GetInt("Gen") & 1);
	}

	// too few credits: the popup's Yes opens the store, nothing is spent, and leaving puts the unpaid pair back
	[Fact]
	public void TooFewCreditsOpenTheStoreAndTheUnpaidItemGoesBack()
	{
		// With only 10 credits the price cannot be paid, so PopupYes opens the store instead of
		// buying.
		Room(p => p.credits = 10, "swipe right", "wait 1", "tap customize", "wait 3", "tap CustomShoes", "wait 1", "tap CustomShoes", "wait 1",
			"tap UnlockClothes", "wait 1", "tap PopupYes", "wait 1");
		AssertShown("text Text: You don't have enough credits.\\nDo you want to buy more?", "> tap PopupYes", "text Title: STORE");
		Assert.Equal(10, Global.playerPrefsRevamp.credits);
		// The first Back leaves the store and the second leaves customizing. Leaving with an
		// unpaid item on show puts shoes_02D back, both on the rider and in the saved shoesId.
		Do("tap Back", "wait 1", "tap Back", "wait 2");
		Assert.Equal("shoes_02D", Worn("shoes_01", "shoes"));
		Engine.Reset();
		Assert.Equal("shoes_02D", PlayerPrefs.GetString("shoesId"));
		Assert.Equal(0, PlayerPrefs.GetInt("Gen") & 1);
	}

	[Fact]
	public void WorkshopCyclesPartsBuysOneAndPutsTheUnpaidBack()
	{
		// The part on show after WorkMid costs 3950 out of 4000, leaving 50 credits. WorkBot then
		// shows a part priced 3750 that cannot be paid for.
		Room(p => p.credits = 4000, "swipe right", "wait 1", "tap workshop", "wait 4", "tap WorkTop", "wait 1", "tap WorkMid", "wait 1",
			"tap UnlockParts", "wait 1", "tap PopupYes", "wait 1", "tap WorkBot", "wait 1");
		AssertShown("text Price: x 3950", "text Text: Buy this item?\\nYou will have 50 credits left.", "> tap PopupYes", "text CreditsDisplay: 50", "text Price: x 3750");
		// The array holds the Material objects themselves, so reading them again after Back shows
		// textures changed in place.
		Material[] parts = Menu.workshopParts;
		Assert.Equal(new[] { "skateboard_a", "skateboard_d", "skateboard_f" }, new[] { parts[0], parts[1], parts[2] }.Select(m => m.mainTexture.name));
		Do("tap Back", "wait 2");
		// Leaving puts the unpaid part back, and material 0 now carries skateboard_sony.
		Assert.Equal("skateboard_sony", parts[0].mainTexture.name);
		Engine.Reset();
		Assert.Equal(50, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(new[] { "skateboard_f", "skateboard_d", "skateboard_sony" },
			new[] { "skategrip", "skateboard", "skatewheels" }.Select(PlayerPrefs.GetString));
		// Bit 11 of Parts_Skate is 1 after this purchase.
		Assert.Equal(1, (PlayerPrefs.GetInt("Parts_Skate") >> 11) & 1);
	}

	[Fact]
	public void TrophyShelfAndLitAchievements()
	{
		Room(p =>
		{
			// Trophies and achievements are unlocked by catalogue index. The shelf shows trophy
			// 11's text first, and both RArrow and a left swipe on ColliderForDrag move on to
			// trophy 14's.
			p.rm.trophies[11].unlocked = true;
			p.rm.trophies[14].unlocked = true;
			p.rm.achievements[1].unlocked = true;
		}, "tap trophies", "wait 3", "tap TrophiesTrophies", "wait 1", "tap RArrow", "wait 1", "tap LArrow", "wait 1", "swipe left ColliderForDrag", "wait 1");
		AssertShown("> tap TrophiesTrophies", "text TrophyText: COMPLETED ALL THE WOODWARD WEST\\nSKATE CHALLENGES",
			"> tap RArrow", "text TrophyText: COMPLETED ALL THE ZURICH RAMP\\nSKATE CHALLENGES", "> tap LArrow",
			"text TrophyText: COMPLETED ALL THE WOODWARD WEST\\nSKATE CHALLENGES", "> swipe left ColliderForDrag",
			"text TrophyText: COMPLETED ALL THE ZURICH RAMP\\nSKATE CHALLENGES");
		Do("tap Back", "wait 2", "tap TrophiesAchievs", "wait 1");
		Transform list = Menu.menuAchievements.transform;
		// Only the second entry is lit, matching achievements[1], so the list's first children
		// follow catalogue order.
		Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(i => Lit(list.GetChild(i))));
		float top = list.position.y;
		// A swipe up on CFD2 scrolls the list, which shows as its world y rising.
		Do("swipe up CFD2", "wait 1");
		Assert.True(list.position.y > top);
	}

	// no trophy yet: the empty shelf says so and Back leaves it
	[Fact]
	public void NoTrophiesYetThenBack()
	{
		// Locking this trophy leaves the profile with no unlocked trophy, and the empty-shelf text
		// depends on that.
		Room(p => p.GetTrophy("mount_sony").unlocked = false, "tap trophies", "wait 3", "tap TrophiesTrophies", "wait 1", "tap Back", "wait 2", "list");
		AssertShown("text NoTrophies: NO TROPHIES YET", "> tap Back", "tappable GUI Camera: Back, ShoppingCart, SwitchSkate, TrophiesTrophies, TrophiesAchievs");
		Assert.DoesNotContain("exception", Shown);
	}

	[Fact]
	public void TrickListsLightWhatTheMegasUnlock()
	{
		// With 300 skate megas, only the entries those megas unlock are lit, in both the air list
		// and the takeoff list.
		Room(p => p.megasSkate = 300, "swipe left", "wait 1", "tap trickology", "wait 2");
		Transform air = Menu.AirSkate.transform;
		Assert.True(air.gameObject.active);
		Assert.True(Lit(air.Find("Mute Body Varial")));
		Assert.False(Lit(air.Find("Stalefish")));
		// SwitchTakeoff hides the air list (its old-style active flag goes false) and shows the
		// takeoff list.
		Do("tap SwitchTakeoff", "wait 1");
		Transform takeoff = Menu.TakeoffSkate.transform;
		Assert.False(air.gameObject.active);
		Assert.True(Lit(takeoff.Find("Kickflip")));
		Assert.False(Lit(takeoff.Find("Nollie Kickflip")));
		float top = takeoff.position.y;
		Do("swipe up CFD2", "wait 1");
		Assert.True(takeoff.position.y > top);
	}

	[Fact]
	public void SoundTogglesAreSavedOnLeaving()
	{
		// One tap on each toggle leaves it saved as 0 once Back leaves the menu.
		Room(p => { }, "swipe left", "wait 1", "swipe left 400 300", "wait 1", "tap sound", "wait 3", "tap ToggleMusic", "wait 1",
			"tap ToggleSound", "wait 1", "tap Back", "wait 1");
		AssertShown("> tap sound", "sound SOUND", "text Message: Turn the music and the sound\\neffects on or off", "> tap Back");
		// No SELECT sound follows the ToggleSound tap, so turning effects off takes hold at once.
		Assert.DoesNotContain("sound SELECT", Shown.Substring(Shown.IndexOf("> tap ToggleSound")));
		Engine.Reset();
		Assert.Equal(0, PlayerPrefs.GetInt("MusicToggle"));
		Assert.Equal(0, PlayerPrefs.GetInt("SoundFXToggle"));
	}

	[Fact]
	public void TheaterThumbnailsOpenTheirLinks()
	{
		// Thumbnails are tapped by their index names, and each tap shows a url line in the
		// transcript.
		Room(p => { }, "swipe left", "wait 1", "tap theater", "wait 2", "tap 0", "wait 1", "tap 5", "wait 1");
		AssertShown("> tap 0", "url http://content.example/megarampgame/videos/1", "> tap 5", "url http://www.youtube.com/watch?feature=player_embedded&v=TbZytF0XaOQ");
		// With the network reachable (GameTest's default), thumbnail 0 shows the texture named
		// thumbnail and thumbnail 5 the one named wfl.
		Assert.Equal(new[] { "thumbnail", "wfl" }, new[] { 0, 5 }.Select(i => Menu.thumbnails[i].GetComponent<MeshRenderer>().material.mainTexture.name));
	}

	// the network gone after the boot: every thumbnail shows "not available"
	[Fact]
	public void WithoutNetworkTheThumbnailsSayNotAvailable()
	{
		SaveRider();
		// Start is called directly so that the network can be cut between the installer's two
		// waits, before the room sets up its thumbnails.
		Start("megaramp_installer", "wait 1");
		Engine.Reachability = NetworkReachability.NotReachable;
		Do("wait 3");
		Assert.All(Menu.thumbnails, t => Assert.Equal("not_available", t.GetComponent<MeshRenderer>().material.mainTexture.name));
	}

	[Fact]
	public void PortugueseHintsTrophiesAchievementsStoreAndProgress()
	{
		// The saved language is PT, so the menus speak Portuguese until ChangeLang switches to
		// English. The English hint and quit popup follow, and EN is what gets saved.
		Room(p => p.language = ManagerLanguage.ELANG.PT, "tap trophies", "wait 3", "tap TrophiesTrophies", "wait 1", "tap Back", "wait 2",
			"tap TrophiesAchievs", "wait 1", "tap Back", "wait 1", "tap Back", "wait 1", "tap ShoppingCart", "wait 1", "tap SwitchTakeoff", "wait 1",
			"tap ShoppingCart", "wait 1", "swipe left", "wait 1", "swipe left 400 300", "wait 1", "tap gamedata", "wait 2", "tap Progress", "wait 1",
			"tap Back", "wait 1", "tap ChangeLang", "tap Back", "wait 1", "tap Back");
		AssertShown("text Message: Desliza para virar para o canto\\nseguinte do quarto", "> tap TrophiesTrophies",
			"text TrophyText: ORGULHOSO DONO DE UM SONY XPERIA", "> tap TrophiesAchievs", "text Description: Ganha 5 medalhas de bronze em desafios de Skate",
			"> tap SwitchTakeoff", "text Title: COMPRAR CRÉDITOS", "> tap Progress", "text GP: PROGRESSO DO JOGO", "> tap ChangeLang",
			"text Message: Swipe to turn to the next corner\\nof the room", "text Text: Are you sure\\nyou want to quit?");
		Engine.Reset();
		Assert.Equal((int)ManagerLanguage.ELANG.EN, PlayerPrefs.GetInt("Language"));
	}

	// every reader takes as many lines as it needs, in both languages
	[Fact]
	public void LanguageFilesHaveTheLinesTheirReadersTake()
	{
		ResourceManager catalogue = ScriptableObject.CreateInstance<ResourceManager>();
		// StartMale fills the catalogue whose trophy and achievement counts the language files
		// must match.
		catalogue.StartMale();
		// The files are read from the test output folder, so they must be copied there with the
		// build.
		string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "LanguageFiles");
		foreach (string en in Directory.GetFiles(folder, "*_EN.txt"))
			Assert.Equal(File.ReadAllLines(en).Length, File.ReadAllLines(en.Replace("_EN.txt", "_PT.txt")).Length);
		// The integer value of EHints.End must equal the number of hint lines.
		Assert.Equal((int)MenuManager.EHints.End, File.ReadAllLines(Path.Combine(folder, "Hints_EN.txt")).Length);
		Assert.Equal(catalogue.trophies.Count, File.ReadAllLines(Path.Combine(folder, "Trophies_EN.txt")).Length);
		Assert.Equal(catalogue.achievements.Count, File.ReadAllLines(Path.Combine(folder, "Achievements_EN.txt")).Length);
	}
}
