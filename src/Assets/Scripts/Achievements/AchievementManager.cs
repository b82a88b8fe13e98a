/*
 * Collects the achievements earned at the end of a run and shows them one at a time in a pop-up.
 * CheckForCompletedAchievements builds an AchievementData from saved totals plus this run's medal.
 * It asks each entry of achievementList whether it is complete, records each hit through addAchiev
 * and adds it to a queue. ShowNextAchievement then walks that queue using _currentAchievement.
 * Start must run first, because it creates the queue and hides the pop-up.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementManager : MonoBehaviour {
	
	private static AchievementManager _instance = null;
	
	/// <summary>
	/// Returns the last AchievementManager whose constructor ran, since the constructor stores
	/// itself in _instance; a new one is built only while none has been constructed yet.
	/// </summary>
	public static AchievementManager instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new AchievementManager();
			}
			
			return _instance;
		}
	}
	/// <summary>
	/// True after HidePopUp and false after ShowPopUp; the backing field starts false until Start
	/// calls HidePopUp.
	/// </summary>
	public bool Hidden
	{
		get{return _hidden;}
	}
	
	private bool _hidden;
	public GameObject popUp;
	public TextMesh popUpTitle;
	public TextMesh popUpDescription;
	public GameObject popUpLogo;
	public Vector3 popUpShowPosition;
	public Vector3 popUpHidePosition;
	/// <summary>
	/// Achievements are checked in this order by CheckForCompletedAchievements, and the order
	/// matters because some checks change the shared AchievementData that later entries read.
	/// </summary>
	public Achievement[] achievementList;
	
	public AchievementManager ()
	{
		_instance = this;
	}
	private List<Achievement> _completedAchievements;
	
	/// <summary>
	/// Index into _completedAchievements of the pop-up the next ShowNextAchievement call will show.
	/// </summary>
	private int _currentAchievement;
	
	// Use this for initialization
	void Start () {
		_currentAchievement = 0;
		_completedAchievements = new List<Achievement>();
		HidePopUp();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public bool CheckForCompletedAchievements()
	{
		// Before Start has run the queue is null, so nothing is checked and false is returned.
		if(_completedAchievements == null){return false;}
		

		AchievementData achievData = new AchievementData 
		(Global.playerPrefsRevamp.SkateGold,Global.playerPrefsRevamp.SkateSilver,
		Global.playerPrefsRevamp.SkateBronze,Global.playerPrefsRevamp.BMXGold,
		Global.playerPrefsRevamp.BMXSilver,Global.playerPrefsRevamp.BMXBronze,
		0,0,Global.playerPrefsRevamp.bailScore,Global.playerPrefsRevamp.rotation,
		Global.playerPrefsRevamp.SkateAirTricks,Global.playerPrefsRevamp.BMXAirTricks,
		Global.playerPrefsRevamp.SkateTweakTricks,Global.playerPrefsRevamp.BMXTweakTricks,
		Global.playerPrefsRevamp.SkateTOTricks,Global.playerPrefsRevamp.numTBMX, 
		Global.playerPrefsRevamp.megasSkate, Global.playerPrefsRevamp.megasBMX, 
		Global.playerPrefsRevamp.extraCredit, Global.playerPrefsRevamp.dressToImpress);
		
		
		// Only the best medal of this run is added: gold, else silver, else bronze, to the BMX or
		// skate counter chosen by PlayingWithBike. Example: stored SkateGold 4 plus a skate gold
		// now gives goldMedalsSkate 5.
		if(GameprayData.WON_GOLD_MEDAL)
		{
			if(GamePlayManager.instance.PlayingWithBike)
			{
				achievData.goldMedalsBmx++;
			}
			else{
				achievData.goldMedalsSkate++;
			}
			
		}
		else if(GameprayData.WON_SILVER_MEDAL)
		{
			if(GamePlayManager.instance.PlayingWithBike)
			{
				achievData.silverMedalsBmx++;
			}
			else{
				achievData.silverMedalsSkate++;
			}
			
		}
		else if(GameprayData.WON_BRONZE_MEDAL)
		{
			if(GamePlayManager.instance.PlayingWithBike)
			{
				achievData.bronzeMedalsBmx++;
			}
			else{
				achievData.bronzeMedalsSkate++;
			}
		}
		

		
		
		// Every entry that reports completion is logged, queued and saved through addAchiev, using
		// the achievIdx its check has just set.
		foreach(Achievement a in achievementList)
		{
			if(a.CheckForCompletion(achievData))
			{
				Debug.Log ("ACHIEVEMENT: " + a.achievementType);
				_completedAchievements.Add(a);
				Global.playerPrefsRevamp.addAchiev(a.achievIdx);

			}
		}
		
		// True if the queue holds anything, including entries from earlier calls, since nothing
		// here clears it.
		return _completedAchievements.Count > 0;
	}
	
	
	/// <summary>
	/// Shows the queued achievement at _currentAchievement and advances the index only if another
	/// one follows; returns whether one does. With two queued, the first call shows item 0 and
	/// returns true, the second shows item 1 and returns false, and further calls keep showing item
	/// 1.
	/// </summary>
	public bool ShowNextAchievement()
	{
		if(_completedAchievements == null || _completedAchievements.Count <= 0){return false;}

		ShowPopUp(_completedAchievements[_currentAchievement]);

		
		bool ret = (_currentAchievement+1 < _completedAchievements.Count);
		
		if(ret)
		{
			_currentAchievement++;
		}
	
		
		return ret;
	}
	
	public bool ThereAreAnyMoreAchievements()
	{
		return (_completedAchievements != null && _currentAchievement+1 < _completedAchievements.Count);
	}
	
	/// <summary>
	/// Turns on the pop-up's renderers, fills the title, description and logo texture from the
	/// achievement, and slides the pop-up to popUpShowPosition over one second with iTween. It then
	/// asks FacebookAndroid for publish permission and opens a post dialog.
	/// </summary>
	public void ShowPopUp(Achievement achievement)
	{
		if(achievement == null){return;}
		popUp.transform.renderer.enabled = true;
		popUpDescription.renderer.enabled = true;
		popUpTitle.renderer.enabled = true;
		popUpLogo.renderer.enabled = true;
		
		_hidden = false;
			popUpDescription.text = achievement.description;
			popUpLogo.transform.renderer.material.mainTexture = achievement.logo;
			popUpTitle.text = achievement.title;
			iTween.MoveTo(popUp,popUpShowPosition,1.0f);

			FacebookAndroid.loginWithRequestedPermissions(new string[] { "publish_stream" } );
			FacebookAndroid.showPostMessageDialogWithOptions("http://www.facebook.com/megaramp","AWESOME!",
				"http://203.0.113.10/MR/megalogo.png","HAS WON AN ACHIEVEMENT IN MEGARAMP - THE GAME");
	}
	
	/// <summary>
	/// Slides the pop-up to popUpHidePosition over one second; it leaves on the renderers that
	/// ShowPopUp turned on.
	/// </summary>
	public void HidePopUp()
	{

			_hidden = true;
			iTween.MoveTo(popUp,popUpHidePosition,1.0f);

	}
	
}
