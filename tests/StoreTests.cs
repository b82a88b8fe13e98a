// From the start: credits spent in the room, pro riders and the store. The billing stand-in answers
// unpaid; only the store's own message (purchaseSucceeded on the "IABAndroidManager" object) pays a product.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test saves a rider, boots the game, drives it with taps, swipes and waits, then checks the
/// shown texts, PlayerPrefs or the profile read back by Reloaded.
/// </summary>
public class StoreTests : GameTest
{
	// what the store's native side sends when a purchase is paid
	static void StorePays(string productId)
	{
		// SendMessage calls purchaseSucceeded on every script of that object, so a test can pay a
		// product at any point in the flow; if the object is missing, Find returns null and the
		// call throws.
		GameObject.Find("IABAndroidManager").SendMessage("purchaseSucceeded", productId);
	}

	[Fact]
	public void CreditsUnlockALockedRampAndSkipAChallenge()
	{
		// 10 credits: the ramp costs 6, leaving 4; the skip costs 1, leaving 3; the pack paid
		// below adds 10, giving 13.
		SaveRider(credits: 10);
		Boot("tap play", "wait 2", "swipe left", "wait 1", "tap UnlockRamp", "wait 1", "tap PopupYes",
			"wait 1", "tap ColliderForDrag", "wait 1", "tap chall_01", "wait 1", "tap UnlockSkip", "wait 1", "tap PopupYes", "wait 1");
		AssertShown("text Price: x 6", "text Text: Unlock the WOODWARD EAST ramp (Skate)?\\nYou will have 4 credits left.", "text CreditsDisplay: 4",
			"text ChallTitle: WOODWARD EAST ", "text Text: Skip this Skate challenge?\\nYou will have 3 credits left.", "text CreditsDisplay: 3");
		// the room is still the room: bought credits are shown
		StorePays("com.allelor.mra.c10");
		Do("wait 0.1");
		AssertShown("text CreditsDisplay: 13");
		PlayerPreferencesRevamp profile = Reloaded();
		Assert.Equal(13, profile.credits);
		Assert.True(profile.rm.levels[1].unlocked);
		Assert.Equal(GameprayData.E_MEDAR_TYPE.BRONZE, profile.rm.challenges[6].medal);
		Assert.Equal(GameprayData.E_MEDAR_TYPE.BRONZE, profile.rm.challenges[21].medal);
		Assert.Equal(7, profile.ChallClearedSkate);
	}

	[Fact]
	public void TooFewCreditsOpenTheStoreAndSpendNothing()
	{
		SaveRider();
		// With no credits, confirming the unlock opens the store popup instead of spending.
		Boot("tap play", "wait 2", "swipe left", "wait 1", "tap UnlockRamp", "wait 1", "tap PopupYes", "wait 1");
		AssertShown("text Text: You don't have enough credits.\\nDo you want to buy more?", "text Title: STORE");
		Do("tap ShoppingCart", "swipe right 500 250", "wait 1", "tap ColliderForDrag", "wait 1", "tap chall_01", "wait 1", "tap UnlockSkip", "wait 1", "tap PopupYes", "wait 1");
		// The skip asks for a credit too, so it also ends at the store and nothing is spent.
		AssertShown("> tap chall_01", "text Text: You don't have enough credits.\\nDo you want to buy more?", "text Title: STORE");
		PlayerPreferencesRevamp profile = Reloaded();
		Assert.Equal(0, profile.credits);
		Assert.False(profile.rm.levels[1].unlocked);
		Assert.Equal(GameprayData.E_MEDAR_TYPE.NONE, profile.rm.challenges[1].medal);
	}

	[Fact]
	public void BoughtCreditsComeOnlyWithTheStoresAnswer()
	{
		SaveRider();
		// With verbose output the purchase call's log line is recorded in Shown, which the next
		// assertion needs.
		_verbose = true;
		Boot("tap ShoppingCart", "wait 1", "tap SwitchTakeoff", "wait 1", "tap BuyC10", "wait 1", "tap PopupYes", "wait 1");
		AssertShown("text Amount: 10", "text Text: This feature uses Data.\\nDo you wish to procceed?", "log IABAndroid.purchaseProduct com.allelor.mra.c10: no store here, unpaid, nothing is bought");
		// Until the store answers, neither the display nor the saved Credits value changes.
		Assert.DoesNotContain("text CreditsDisplay: 10", Shown);
		Assert.Equal(0, PlayerPrefs.GetInt("Credits"));
		StorePays("com.allelor.mra.c10");
		Do("wait 0.1");
		AssertShown("text CreditsDisplay: 10");
		Assert.Equal(10, Reloaded().credits);
	}

	[Fact]
	public void EachCreditPackAddsItsAmountAndIsKept()
	{
		SaveRider(credits: 5);
		Boot();
		// Both packs are paid before a single wait, so the display already shows 5 + 30 + 100 =
		// 135.
		StorePays("com.allelor.mra.c30");
		StorePays("com.allelor.mra.c100");
		Do("wait 0.1");
		AssertShown("text CreditsDisplay: 135");
		Assert.Equal(135, Reloaded().credits);
	}

	[Fact]
	public void AnUnownedProGoesToThePurchaseAndAnOwnedOneIsUsed()
	{
		SaveRider();
		Boot("swipe right", "wait 1", "tap customize", "wait 2", "tap ChangePro", "wait 1", "tap BuyChar2", "wait 1", "tap PopupYes", "wait 1");
		AssertShown("text Name: Rider", "text Name: BRUNO K.", "text Text: This feature uses Data.\\nDo you wish to procceed?");
		Assert.DoesNotContain("text Name: INDY", Shown);
		Assert.Equal(0, PlayerPrefs.GetInt("Pros"));
		// The paid pro is stored at once, with no wait: Pros becomes 2 and isPro 1.
		StorePays("com.allelor.mra.probruno");
		Assert.Equal(2, PlayerPrefs.GetInt("Pros"));
		Assert.Equal(1, PlayerPrefs.GetInt("isPro"));
		Do("tap ShoppingCart", "tap Back", "tap Back", "wait 1.5", "tap customize", "wait 2", "tap ChangePro", "wait 1", "tap OwnAvatar", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("isPro"));
		// Once owned, the same button uses the pro directly: no confirmation popup, isPro goes
		// back to 1 and the rider model is spawned.
		Do("tap ChangePro", "wait 1", "tap BuyChar2", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("isPro"));
		Assert.NotNull(GameObject.Find("RiderTwo(Clone)"));
	}

	[Fact]
	public void APlayerWhoUsesAProStartsInTheRoom()
	{
		SaveRider();
		// The saved prefs already hold a pro in use before the game boots.
		PlayerPrefs.SetInt("Pros", 2);
		PlayerPrefs.SetInt("isPro", 1);
		Boot("swipe right", "wait 1", "list");
		AssertShown("tappable Main Camera: customize, workshop");
		Assert.NotNull(GameObject.Find("RiderTwo(Clone)"));
	}
}
