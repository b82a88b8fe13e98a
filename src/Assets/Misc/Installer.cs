using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// Unity component that starts billing setup in Start and continues only from the billing callback.
/// It then picks a ramp name and loads level_preload, either directly or after fetching a bundle
/// chosen for the device's GPU.
/// </summary>
public class Installer : MonoBehaviour {

    public TextMesh LoadingText;
	public PlayerPreferencesRevamp playerPreferences;
    private bool _iabIsReady = false;

    /// <summary>
    /// The handler is registered before init so that the billing-supported callback is not missed.
    /// </summary>
    void Start () {
        IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
        string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        IABAndroid.init (publicKey);
    }

    /// <summary>
    /// isSupported is only logged, so the loader starts whether or not billing is supported.
    /// </summary>
    private void billingSupportedEvent(bool isSupported)
    {
        Debug.Log("IABURU ISU PURIPERUDU: " + isSupported);
        StartLoader();
    }

    private void StartLoader()
    {
		GameprayData.RAMP_NAME = string.Empty;
        FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
        FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
		Global.playerPrefsRevamp = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();
		
		// With SKIP_DL set, no bundle is fetched. A successful preferences load leads to the room
		// ramp, and a failed one leads to character choosing.
		if (Global.SKIP_DL)
		{
			if(playerPreferences.Load())
			{
				Resources.UnloadUnusedAssets();
				GameprayData.RAMP_NAME = "megaramp_quarto";
				Application.LoadLevel("level_preload");
			}
			else
			{
				Resources.UnloadUnusedAssets();
				GameprayData.RAMP_NAME = "megaramp_characterchoosing";
				Application.LoadLevel("level_preload");
			}
		}
		else
		{
			string CPUType = GetCPUType();
			
			StartCoroutine("StartDownload",CPUType);
		}
	}

	/// <summary>
	/// Maps the lowercased graphicsDeviceName to a bundle suffix. For example, "adreno (tm) 320"
	/// contains both "adreno" and "320", so it gives "highSnap". An Nvidia name must equal "nvidia
	/// tegra 3" exactly to give "highNvidia", and any other name gives "low".
	/// </summary>
	private string GetCPUType()
	{
		List <string> highSnapModels = new List<string>();
		List <string> highNvidiaModels = new List<string>();
		List <string> midSnapModels = new List<string>();
		List <string> midNvidiaModels = new List<string>();
		
		string[] newSnap = {"203", "220", "225", "305", "320"};
		string[] newNvidia = {"nvidia tegra 3"};
		
		highSnapModels.AddRange(newSnap);
		highNvidiaModels.AddRange(newNvidia);
		
		string deviceName = SystemInfo.graphicsDeviceName.ToLower();

		if(ContainsModel(newSnap, deviceName))
		{
			return "highSnap";
		}
		else if(highNvidiaModels.Contains(deviceName))
		{
			return "highNvidia";
		}
		else if(midSnapModels.Contains(deviceName))
		{
			return "midSnap";
		}
		else if(midNvidiaModels.Contains(deviceName))
		{
			return "midNvidia";
		}
		else
		{
			return "low";
		}
	}

	/// <summary>
	/// Returns true only when dn contains "adreno" and also contains one of the listed numbers as a
	/// substring. A name without "adreno" returns false.
	/// </summary>
	private bool ContainsModel (string [] arr, string dn)
	{
		if (dn.Contains("adreno")) 
		{
			for(int i = 0; i < arr.Length; i++)
			{
				if(dn.Contains(arr[i]))
				{
					return true;
				}
			}
		}
		
		return false;
	}

	private IEnumerator StartDownload (string cpuType)
	{
		Debug.Log ("CPUTYPE: " + cpuType);
		// The 1 is the cache version, so a bundle already cached for this URL and version is
		// loaded from the cache instead of being downloaded again.
		WWW download = WWW.LoadFromCacheOrDownload("http://content.example/megarampgame/MR/MARKET/mr" + 
			                                           cpuType + ".unity3d", 1);
		download.threadPriority = ThreadPriority.High;
		// Waits a frame so that isDone can already be true on a cache hit.
		yield return 1;
	
		if (download.isDone)
		{				
			Debug.Log ("Download SKIP!");
		}
		
		yield return new WaitForSeconds (0.1f);
		LoadingText.text = string.Empty;
	
		// The threshold is in MB and is compared with systemMemorySize: 250 for the low bundle and
		// 350 for the others.
		int memsize = (cpuType.Equals("low")) ? 250 : 350;

		if (!download.isDone)
		{
			if(SystemInfo.systemMemorySize < memsize)
			{
				LoadingText.text = string.Format("Not enough available space in the device. You need " + memsize + 
					"mb of free space.Quiting now.", new object[0]);
				
				StartCoroutine("WaitForQuit");
				yield break;
			}
			else
			{
				// Progress is shown every 0.25 s with no decimals, so a progress of 0.423 reads
				// "42". After a lost connection the check is repeated 3 s later, and the app quits
				// only if it is still lost.
				while (!download.isDone)
				{				
					LoadingText.text = string.Format("30MB Update needed to play!\nDownloading " + cpuType + 
							"version: {0:0} Percent", (download.progress * 100.0f));
							
							yield return new WaitForSeconds(0.25f);
							if(Application.internetReachability == NetworkReachability.NotReachable)
							{
								yield return new WaitForSeconds(3);
								
								if(Application.internetReachability == NetworkReachability.NotReachable)
								{
									LoadingText.text = string.Format("Unreachable Host, please check your " + 
										"Internet connection. Quiting now.", new object[0]);
									
									StartCoroutine("WaitForQuit");
									yield break;
								}
							}
				}
			}
		}
		
		// A download error is checked before isDone, so the error path wins when both are set.
		if (download.error != null)
		{
			Debug.LogError (download.error);
			
			LoadingText.text = string.Format("Unreachable Host,\nplease check your " + 
				"Internet connection. Quiting now.", new object[0]);
			
			StartCoroutine("WaitForQuit");
			StopCoroutine("Wait");
		}
		else if (download.isDone)
		{
			LoadingText.text = string.Format("Please Wait", new object[0]);
			yield return download;
			
			if(playerPreferences.Load())
			{
				Resources.UnloadUnusedAssets();
				GameprayData.RAMP_NAME = "megaramp_quarto";
				Application.LoadLevel("level_preload");
			}
			else
			{
				Resources.UnloadUnusedAssets();
				GameprayData.RAMP_NAME = "megaramp_characterchoosing";
				Application.LoadLevel("level_preload");
			}
		}
		else
		{
			// A message that is already on screen is kept, and only a blank text gets the generic
			// error.
			if(LoadingText.text.Equals(string.Empty))
			{
				LoadingText.text = string.Format("An error was found, the application will now quit.", new object[0]);
			}
			
			StartCoroutine("WaitForQuit");
			StopCoroutine("Wait");
		}
	}
    /// <summary>
    /// Quitting goes through level_preload with the ramp name "megaramp_quit" after a short delay.
    /// </summary>
    private IEnumerator WaitForQuit()
    {
        yield return new WaitForSeconds(0.01f);
		 GameprayData.RAMP_NAME = "megaramp_quit";
            Application.LoadLevel("level_preload");
    }
}
