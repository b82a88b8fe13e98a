/*
 * Shuts the app down on scene start: stops the Android billing service, ends the Flurry session,
 * destroys the two billing objects, then kills the process five seconds later.
 */
using UnityEngine;
using System.Collections;
using Utils;

public class Quit : MonoBehaviour {	
	void Start () {
		IABAndroid.stopBillingService();
		FlurryAndroid.onEndSession();		
		Destroy(GameObject.Find("IABAndroidManager"));		
		Destroy(GameObject.Find("IABEventListener"));
		
		StartCoroutine("WaitForQuit");
	}	
	
	void Update () {		
	}
	
	IEnumerator WaitForQuit()
	{
		yield return new WaitForSeconds(5.0f);		
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}
}	// end class Quit
