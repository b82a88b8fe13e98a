// Stand-ins for the Prime31 Android plug-ins: in-app billing (IABAndroid, IABAndroidManager), Flurry analytics
// (FlurryAndroid) and Facebook (FacebookAndroid, Facebook). There is no store, analytics service or network here:
// every call is logged through Debug.Log, nothing is posted and nothing is bought.
using System;
using UnityEngine;

// Billing: the service is supported, a purchase is never paid; only the store's native message
// (IABAndroidManager.purchaseSucceeded, which nothing here sends) reports a success.
public class IABAndroid
{
	public static void init(string publicKey)
	{
		Debug.Log("IABAndroid.init");
		IABAndroidManager.BillingSupported(true);
	}

	public static void purchaseProduct(string productId)
	{
		Debug.Log("IABAndroid.purchaseProduct " + productId + ": no store here, unpaid, nothing is bought");
	}

	public static void restoreTransactions()
	{
		Debug.Log("IABAndroid.restoreTransactions: nothing to restore");
	}

	public static void stopBillingService()
	{
		Debug.Log("IABAndroid.stopBillingService");
	}
}

// The scenes hold a GameObject "IABAndroidManager" with this component: the store's native side sends it its answers.
public class IABAndroidManager : MonoBehaviour
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;

	// the store's answers reach the game in every scene: the manager lives until Quit destroys it
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	internal static void BillingSupported(bool supported)
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent(supported);
	}

	public void purchaseSucceeded(string productId)
	{
		Debug.Log("IABAndroidManager.purchaseSucceeded " + productId);
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(productId);
	}
}

public class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool enableTestAds, bool enableLocation)
	{
		Debug.Log("FlurryAndroid.onStartSession");
	}

	public static void onEndSession()
	{
		Debug.Log("FlurryAndroid.onEndSession");
	}

	public static void logEvent(string eventName)
	{
		Debug.Log("FlurryAndroid.logEvent " + eventName);
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		Debug.Log("FlurryAndroid.logEvent " + eventName + (isTimed ? " (timed)" : ""));
	}
}

public class FacebookAndroid
{
	public static void init(string appId)
	{
		Debug.Log("FacebookAndroid.init");
	}

	public static void loginWithRequestedPermissions(string[] permissions)
	{
		Debug.Log("FacebookAndroid.loginWithRequestedPermissions " + string.Join(",", permissions) + ": not logged in, no network");
	}

	public static void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption)
	{
		Debug.Log("FacebookAndroid.showPostMessageDialogWithOptions " + link + " \"" + caption + "\": nothing posted");
	}
}

public class Facebook
{
	public static Facebook instance { get; } = new Facebook();

	// no network: the completion gets the error a failed request gets, and no result
	public void graphRequest(string graphPath, Action<string, object> completionHandler)
	{
		completionHandler("Facebook graph request \"" + graphPath + "\" failed: no network", null);
	}
}
