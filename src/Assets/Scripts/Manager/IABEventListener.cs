using UnityEngine;

// The purchase listener the scenes hold (GameObject "IABEventListener", destroyed by Quit with the billing manager):
// a paid product reaches the profile in use, which keeps it.
public class IABEventListener : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
	}

	void OnDestroy()
	{
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
	}

	void purchaseSucceededEvent(string productId)
	{
		Global.playerPrefsRevamp.ManagePurchase(productId);
		Global.playerPrefsRevamp.Save();
	}
}
