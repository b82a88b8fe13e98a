/*
 * Defines one configurable achievement, the test that decides whether the run just finished
 * completes it, and the AchievementData bag of counters that the test reads. CheckForCompletion
 * switches on achievementType and compares a counter from AchievementData or GameprayData against
 * targetValue. It skips anything isAchievCompleted already reports for the matching E_ACHIEV_IDX.
 * Most cases also write achievIdx, which the caller then saves, so that field must be read after
 * the check. The gold and silver cases first call the Update*Medals helpers, which can raise
 * lower-tier counts in the shared AchievementData and set GameprayData flags that later checks in
 * the same pass read.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class Achievement 
{
	/// <summary>
	/// Selects which branch of CheckForCompletion runs; one type can back several entries with
	/// different targetValue, such as the medal and score tiers.
	/// </summary>
	public enum E_ACHIEVEMENT
	{
		BRONZER_SKATE,
		SILVERWARE_SKATE,
		GOLD_STANDARD_SKATE,
		BRONZER_BMX,
		SILVERWARE_BMX,
		GOLD_STANDARD_BMX,
		UNLOCK_ALL_SKATE_TRICKS,
		UNLOCK_ALL_BMX_TRICKS,
		SPIN_DOCTOR,
		DECKED_OUT,
		FULL_FRAME,
		WELL_WORN,
		ENTER_THE_BAILIFF,
		SCORE,
		ICARUS,
		TRAVEL_THE_WORLD,
		MIND_THE_GAP,
		HANDS_ON,
		TWEAKED,
		TRICKY,
		LOOK_MA,
		GO_FOR_PRO,
		DRESS_TO_IMPRESS,
		EXTRA_CREDIT,
		MAD_SKILLS,
		RAMP_SKATE_TROPHY,
		RAMP_BMX_TROPHY,
		ALL_SKATE_CHALLENGES,
		ALL_BMX_CHALLENGES,
		WEST,
		EAST,
		NY,
		ZURICH,
		MEXICO,
		SAO_PAULO,
		SANTIAGO,
		STAPLES,
		ECO,
		CHINA,
	}
	
	/// <summary>
	/// Key of each achievement, passed as an int to isAchievCompleted and addAchiev, so inserting
	/// or reordering members changes those ints.
	/// </summary>
	public enum E_ACHIEV_IDX
	{
		SKATE_BRONZER_5,
		SKATE_BRONZER_15,
		SKATE_BRONZER_35,
		SKATE_BRONZER_50,
		SKATE_BRONZER_ALL,
		
		SKATE_SILVER_5,
		SKATE_SILVER_15,
		SKATE_SILVER_35,
		SKATE_SILVER_50,
		SKATE_SILVER_ALL,
		
		SKATE_GOLD_5,
		SKATE_GOLD_15,
		SKATE_GOLD_35,
		SKATE_GOLD_50,
		SKATE_GOLD_ALL,
		
		BMX_BRONZER_5,
		BMX_BRONZER_15,
		BMX_BRONZER_35,
		BMX_BRONZER_50,
		BMX_BRONZER_ALL,
		
		BMX_SILVER_5,
		BMX_SILVER_15,
		BMX_SILVER_35,
		BMX_SILVER_50,
		BMX_SILVER_ALL,
		
		BMX_GOLD_5,
		BMX_GOLD_15,
		BMX_GOLD_35,
		BMX_GOLD_50,
		BMX_GOLD_ALL,
		
		SKATEOLOGY,
		BMXOLOGY,
		SPIN_DOCTOR,
		DECKED_OUT,
		FULL_FRAME,
		WELL_WORN,
		ENTER_THE_BAILIFF,
		
		SCORE_25K,
		SCORE_50K,
		SCORE_75K,
		SCORE_100K,
		SCORE_125K,
		SCORE_150K,
		SCORE_275K,
		
		ICARUS,
		TRAVEL_THE_WORLD,
		MIND_THE_GAP,
		HANDS_ON,
		TWEAKED,
		TRICKY,
		LOOK_MA,
		DRESS_TO_IMPRESS,
		GO_FOR_PRO,
		EXTRA_CREDIT,
		MAD_SKILLS,
		
		
		WEST,
		EAST,
		NY,
		ZURICH,
		MEXICO,
		SAO_PAULO,
		SANTIAGO,
		STAPLES,
		ECO,
		CHINA,
		
		
		
		
	}
	
	public E_ACHIEVEMENT achievementType;
	/// <summary>
	/// Threshold compared against the chosen counter; for medal and score types it also picks the
	/// tier from achievDic, and a value absent from that dictionary never completes.
	/// </summary>
	public int targetValue;

	public string title;
	public string description;
	public Texture logo;
	public float showTime;
	
	/// <summary>
	/// Set by CheckForCompletion in most cases, for the tier lookups even when the check fails;
	/// callers read it after the check.
	/// </summary>
	public E_ACHIEV_IDX achievIdx;

	/// <summary>
	/// Returns whether this entry is newly completed by the current run, reading
	/// Global.CHALLENGE_IDX, GameprayData flags and playerPrefsRevamp as well as achievementData.
	/// </summary>
	public bool CheckForCompletion(AchievementData achievementData)
	{
		// Challenges are grouped per ramp in blocks of NUMCHALLRAMP*2, skate half first and BMX
		// half second. Example with NUMCHALLRAMP 5 and CHALLENGE_IDX 13: rampIndex 1, rampStartIdx
		// 10, skate 10 to 14, BMX 15 to 19.
		int currentIdx = Global.CHALLENGE_IDX;
		int rampIndex = currentIdx/(Global.NUMCHALLRAMP*2);
		int rampStartIdx = rampIndex * Global.NUMCHALLRAMP*2;

		Dictionary<int,E_ACHIEV_IDX> achievDic;
		bool completed = false;
		
		switch(achievementType)
		{
		// A medal tier needs the count to equal targetValue exactly, a medal of that colour in
		// this run, and the tier not yet recorded, so each tier fires only on the run that reaches
		// it.
		case E_ACHIEVEMENT.BRONZER_BMX:
		
			achievDic = new Dictionary<int, E_ACHIEV_IDX>
				(){
				{5,E_ACHIEV_IDX.BMX_BRONZER_5},
				{15,E_ACHIEV_IDX.BMX_BRONZER_15},
				{35,E_ACHIEV_IDX.BMX_BRONZER_35},
				{50,E_ACHIEV_IDX.BMX_BRONZER_50}
				};			
			if(achievDic.ContainsKey(targetValue))
			{
				achievIdx = achievDic[targetValue];
			}
			return (achievementData.bronzeMedalsBmx == targetValue && achievDic.ContainsKey(targetValue) 
			&& GameprayData.WON_BRONZE_MEDAL && !Global.playerPrefsRevamp.isAchievCompleted((int)achievDic[targetValue]));
										
			
		case E_ACHIEVEMENT.BRONZER_SKATE:
			
			achievDic = new Dictionary<int, E_ACHIEV_IDX>
				(){
				{5,E_ACHIEV_IDX.SKATE_BRONZER_5},
				{15,E_ACHIEV_IDX.SKATE_BRONZER_15},
				{35,E_ACHIEV_IDX.SKATE_BRONZER_35},
				{50,E_ACHIEV_IDX.SKATE_BRONZER_50}
				};
			if(achievDic.ContainsKey(targetValue))
			{
				achievIdx = achievDic[targetValue];
			}
			return (achievementData.bronzeMedalsSkate == targetValue && achievDic.ContainsKey(targetValue) 
			&& GameprayData.WON_BRONZE_MEDAL && !Global.playerPrefsRevamp.isAchievCompleted((int)achievDic[targetValue]));

			
		case E_ACHIEVEMENT.DECKED_OUT:
			// achievIdx is set only when the check passes.
			completed = (achievementData.skateParts == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.DECKED_OUT));
			if(completed)
			{	
				achievIdx = E_ACHIEV_IDX.DECKED_OUT;
			}
			return completed;
			
			
		// This case and the others that only break drop through to the final return false.
		case E_ACHIEVEMENT.DRESS_TO_IMPRESS:
			break;
			
			
		case E_ACHIEVEMENT.ENTER_THE_BAILIFF:
			// Bail points must match targetValue exactly.
			return (achievementData.bailPoints == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.ENTER_THE_BAILIFF));

		case E_ACHIEVEMENT.EXTRA_CREDIT:
			// Reads extraCredit from playerPrefsRevamp directly rather than from achievementData
			// and ignores targetValue; it completes when the stored value is 1.
			completed = (!Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.EXTRA_CREDIT) && Global.playerPrefsRevamp.extraCredit == 1);

			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.EXTRA_CREDIT;
			}
			return completed;
		case E_ACHIEVEMENT.FULL_FRAME:
			completed = (achievementData.bmxParts == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.FULL_FRAME));
			
			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.FULL_FRAME;
			}
			return completed;

		case E_ACHIEVEMENT.GOLD_STANDARD_BMX:
			// Runs before the gold test: a gold on a challenge whose saved medal was none or
			// bronze also counts as a new silver for this run.
			UpdateBmxSilverMedals(achievementData);
			
			achievDic = new Dictionary<int, E_ACHIEV_IDX>
				(){
				{5,E_ACHIEV_IDX.BMX_GOLD_5},
				{15,E_ACHIEV_IDX.BMX_GOLD_15},
				{35,E_ACHIEV_IDX.BMX_GOLD_35},
				{50,E_ACHIEV_IDX.BMX_GOLD_50}
				};			
			if(achievDic.ContainsKey(targetValue))
			{
				achievIdx = achievDic[targetValue];
			}
			return (achievementData.goldMedalsBmx == targetValue && achievDic.ContainsKey(targetValue) 
			&& GameprayData.WON_GOLD_MEDAL && !Global.playerPrefsRevamp.isAchievCompleted((int)achievDic[targetValue]));
		
			
		
		case E_ACHIEVEMENT.GOLD_STANDARD_SKATE:
			UpdateSkateSilverMedals(achievementData);
			achievDic = new Dictionary<int, E_ACHIEV_IDX>
				(){
				{5,E_ACHIEV_IDX.SKATE_GOLD_5},
				{15,E_ACHIEV_IDX.SKATE_GOLD_15},
				{35,E_ACHIEV_IDX.SKATE_GOLD_35},
				{50,E_ACHIEV_IDX.SKATE_GOLD_50}
				};
			if(achievDic.ContainsKey(targetValue))
			{
				achievIdx = achievDic[targetValue];
			}
			return (achievementData.goldMedalsSkate == targetValue && achievDic.ContainsKey(targetValue) 
			&& GameprayData.WON_GOLD_MEDAL && !Global.playerPrefsRevamp.isAchievCompleted((int)achievDic[targetValue]));
			
			
		case E_ACHIEVEMENT.GO_FOR_PRO:
			break;
		
				
	
		case E_ACHIEVEMENT.HANDS_ON:
			// Trick counters, like parts and bail points, must equal targetValue exactly.
			completed = (achievementData.skateAirTricks == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.HANDS_ON));

			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.HANDS_ON;
			}
			return completed;
		case E_ACHIEVEMENT.ICARUS:
			 
			// Compares this run's ACHIEVED_HEIGHT with targetValue for exact equality.
			completed = (GameprayData.ACHIEVED_HEIGHT == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.ICARUS));
			
			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.ICARUS;
			}
			return completed;
		case E_ACHIEVEMENT.LOOK_MA:
			
			completed = (achievementData.bmxTweaks == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.LOOK_MA));
			
			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.LOOK_MA;
			}
			return completed;
			
		case E_ACHIEVEMENT.MAD_SKILLS:
			break;
		case E_ACHIEVEMENT.MIND_THE_GAP:
			completed = (achievementData.skateTakeoff == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.MIND_THE_GAP));

			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.MIND_THE_GAP;
			}
			return completed;

		case E_ACHIEVEMENT.SCORE:
			achievDic = new Dictionary<int, E_ACHIEV_IDX>
				(){
				{25000,E_ACHIEV_IDX.SCORE_25K},
				{50000,E_ACHIEV_IDX.SCORE_50K},
				{75000,E_ACHIEV_IDX.SCORE_75K},
				{100000,E_ACHIEV_IDX.SCORE_100K},
				{125000,E_ACHIEV_IDX.SCORE_125K},
				{150000,E_ACHIEV_IDX.SCORE_150K},
				{275000,E_ACHIEV_IDX.SCORE_275K}
				};
			if(achievDic.ContainsKey(targetValue))
			{
				achievIdx = achievDic[targetValue];
			}
			// Uses >= rather than ==, so any run at or above a tier qualifies until that tier is
			// reported completed. A score of 160000 meets the 25K to 150K tiers but not 275K.
			return (GameprayData.GAME_SCORE >= targetValue && achievDic.ContainsKey(targetValue) 
			&& !Global.playerPrefsRevamp.isAchievCompleted((int)achievDic[targetValue]));
			
		case E_ACHIEVEMENT.SILVERWARE_BMX:
			// A silver on a challenge with no saved medal also counts as a new bronze.
			UpdateBmxBronzeMedals(achievementData);
			achievDic = new Dictionary<int, E_ACHIEV_IDX>
				(){
				{5,E_ACHIEV_IDX.BMX_SILVER_5},
				{15,E_ACHIEV_IDX.BMX_SILVER_15},
				{35,E_ACHIEV_IDX.BMX_SILVER_35},
				{50,E_ACHIEV_IDX.BMX_SILVER_50}
				};			
			if(achievDic.ContainsKey(targetValue))
			{
				achievIdx = achievDic[targetValue];
			}
			return (achievementData.silverMedalsBmx == targetValue && achievDic.ContainsKey(targetValue) 
			&& GameprayData.WON_SILVER_MEDAL && !Global.playerPrefsRevamp.isAchievCompleted((int)achievDic[targetValue]));
			
		case E_ACHIEVEMENT.SILVERWARE_SKATE:
			UpdateSkateBronzeMedals(achievementData);
			achievDic = new Dictionary<int, E_ACHIEV_IDX>
				(){
				{5,E_ACHIEV_IDX.SKATE_SILVER_5},
				{15,E_ACHIEV_IDX.SKATE_SILVER_15},
				{35,E_ACHIEV_IDX.SKATE_SILVER_35},
				{50,E_ACHIEV_IDX.SKATE_SILVER_50}
				};			
			if(achievDic.ContainsKey(targetValue))
			{
				achievIdx = achievDic[targetValue];
			}
			return (achievementData.silverMedalsSkate == targetValue && achievDic.ContainsKey(targetValue) 
			&& GameprayData.WON_SILVER_MEDAL && !Global.playerPrefsRevamp.isAchievCompleted((int)achievDic[targetValue]));
			
		case E_ACHIEVEMENT.SPIN_DOCTOR:
			// achievIdx is set before the test, so it changes even when the rotation does not
			// match.
			achievIdx = E_ACHIEV_IDX.SPIN_DOCTOR;
			return (achievementData.rotation == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)achievIdx));
		
		case E_ACHIEVEMENT.TRAVEL_THE_WORLD:
			break;
		
		case E_ACHIEVEMENT.TRICKY:
			completed = (achievementData.bmxAirTricks == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.TRICKY));
			
			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.TRICKY;
			}
			return completed;
			
		case E_ACHIEVEMENT.TWEAKED:
			completed = (achievementData.skateTweaks == targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.TWEAKED));
			
			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.TWEAKED;
			}
			return completed;

		case E_ACHIEVEMENT.UNLOCK_ALL_BMX_TRICKS:
			// Unlike most counters, the megas count passes at or above targetValue.
			completed = (achievementData.megasBmx >= targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.BMXOLOGY));
			
			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.BMXOLOGY;
			}
			return completed;
			
		case E_ACHIEVEMENT.UNLOCK_ALL_SKATE_TRICKS:
			completed = (achievementData.megasSkate >= targetValue && !Global.playerPrefsRevamp.isAchievCompleted((int)E_ACHIEV_IDX.SKATEOLOGY));
			
			if(completed)
			{
				achievIdx = E_ACHIEV_IDX.SKATEOLOGY;
			}
			return completed;

		case E_ACHIEVEMENT.WELL_WORN:
			break;
		case E_ACHIEVEMENT.RAMP_SKATE_TROPHY:
			
			int num = 0;
			// Counts skate challenges of this ramp that hold a saved medal or, since && binds
			// before ||, are the current challenge just completed in this run. The result is true
			// only when that count is exactly NUMCHALLRAMP - 1, for example 4 when NUMCHALLRAMP is
			// 5.
			for(int i = rampStartIdx;i<rampStartIdx + Global.NUMCHALLRAMP;i++)
			{
				//completed!
				if(Global.playerPrefsRevamp.rm.challenges[i].medal > GameprayData.E_MEDAR_TYPE.NONE || i == currentIdx && GameprayData.COMPLETED_CHALLENGE)
				{
					num++;
				}
			}
			return (num == Global.NUMCHALLRAMP - 1);
			
		case E_ACHIEVEMENT.RAMP_BMX_TROPHY:
			
			int bmxNum = 0;
			// Same count over the BMX half of the ramp block.
			for(int i = rampStartIdx + Global.NUMCHALLRAMP;i<rampStartIdx + Global.NUMCHALLRAMP*2;i++)
			{
				//completed!
				if(Global.playerPrefsRevamp.rm.challenges[i].medal > GameprayData.E_MEDAR_TYPE.NONE || i == currentIdx && GameprayData.COMPLETED_CHALLENGE)
				{
					bmxNum++;
				}
			}
			return (bmxNum == Global.NUMCHALLRAMP - 1);
			
			

			
			
		case E_ACHIEVEMENT.ALL_BMX_CHALLENGES:
			int numBmxChall = 0;
			// Counts medalled challenges whose id contains the case-sensitive substring bmx, and
			// passes when that equals half the total list size after integer division; with 40
			// challenges it needs exactly 20.
			foreach(ResourceChallenge c in Global.playerPrefsRevamp.rm.challenges)
			{
				if(c.medal != GameprayData.E_MEDAR_TYPE.NONE && c.id.Contains("bmx"))
				{
					numBmxChall++;
				}
			}
			return (numBmxChall == Global.playerPrefsRevamp.rm.challenges.Count/2);
			
		case E_ACHIEVEMENT.ALL_SKATE_CHALLENGES:
			int numSkateChall = 0;
			// Same count for ids containing skate.
			foreach(ResourceChallenge c in Global.playerPrefsRevamp.rm.challenges)
			{
				if(c.medal != GameprayData.E_MEDAR_TYPE.NONE && c.id.Contains("skate"))
				{
					numSkateChall++;
				}
			}
			return (numSkateChall == Global.playerPrefsRevamp.rm.challenges.Count/2);
			
		}
		// Reached by the cases that break and by types with no case, such as the city ones.
		return false;
	}
	
	/// <summary>
	/// Called from the GOLD_STANDARD_BMX case. Only after a gold win: if the current challenge's
	/// saved medal was none or bronze, silverMedalsBmx rises by one and WON_SILVER_MEDAL is set for
	/// later checks. Example: saved BRONZE and 4 stored silvers gives 5, so SILVERWARE_BMX with
	/// target 5 can pass.
	/// </summary>
	public void UpdateBmxSilverMedals(AchievementData achievementData)
	{
		if(!GameprayData.WON_GOLD_MEDAL){return;}
		GameprayData.E_MEDAR_TYPE medal = Global.playerPrefsRevamp.rm.challenges[Global.CHALLENGE_IDX].medal;
		if(medal == GameprayData.E_MEDAR_TYPE.NONE ||
			medal == GameprayData.E_MEDAR_TYPE.BRONZE)
		{
			achievementData.silverMedalsBmx++;
			GameprayData.WON_SILVER_MEDAL = true;
		}
	}
	
	/// <summary>
	/// Called from SILVERWARE_BMX. After a silver win, whether real or set by
	/// UpdateBmxSilverMedals, a challenge with no saved medal also earns a bronze; a saved bronze
	/// adds nothing.
	/// </summary>
	public void UpdateBmxBronzeMedals(AchievementData achievementData)
	{
		if(!GameprayData.WON_SILVER_MEDAL){return;}
		GameprayData.E_MEDAR_TYPE medal = Global.playerPrefsRevamp.rm.challenges[Global.CHALLENGE_IDX].medal;
		if(medal == GameprayData.E_MEDAR_TYPE.NONE)
		{
			achievementData.bronzeMedalsBmx++;
			GameprayData.WON_BRONZE_MEDAL = true;
		}
	}
	
	/// <summary>
	/// Skate counterpart of UpdateBmxSilverMedals, called from GOLD_STANDARD_SKATE.
	/// </summary>
	public void UpdateSkateSilverMedals(AchievementData achievementData)
	{
		if(!GameprayData.WON_GOLD_MEDAL){return;}
		GameprayData.E_MEDAR_TYPE medal = Global.playerPrefsRevamp.rm.challenges[Global.CHALLENGE_IDX].medal;
		if(medal == GameprayData.E_MEDAR_TYPE.NONE ||
			medal == GameprayData.E_MEDAR_TYPE.BRONZE)
		{
			achievementData.silverMedalsSkate++;
			GameprayData.WON_SILVER_MEDAL = true;
		}
	}
	
	/// <summary>
	/// Skate counterpart of UpdateBmxBronzeMedals, called from SILVERWARE_SKATE.
	/// </summary>
	public void UpdateSkateBronzeMedals(AchievementData achievementData)
	{
		if(!GameprayData.WON_SILVER_MEDAL){return;}
		GameprayData.E_MEDAR_TYPE medal = Global.playerPrefsRevamp.rm.challenges[Global.CHALLENGE_IDX].medal;
		if(medal == GameprayData.E_MEDAR_TYPE.NONE)
		{
			achievementData.bronzeMedalsSkate++;
			GameprayData.WON_BRONZE_MEDAL = true;
		}
	}
	
}


/// <summary>
/// Plain counters read by CheckForCompletion; the gold and silver cases change the medal counts in
/// place, so one instance is shared across a whole pass.
/// </summary>
public class AchievementData
{
	public int goldMedalsSkate;
	public int silverMedalsSkate;
	public int bronzeMedalsSkate;

	public int goldMedalsBmx;
	public int silverMedalsBmx;
	public int bronzeMedalsBmx;
	
	public int skateParts;
	public int bmxParts;
	public int bailPoints;
	public int rotation;
	
	public int skateAirTricks;
	public int bmxAirTricks;
	public int skateTweaks;
	public int bmxTweaks;
	public int skateTakeoff;
	public int bmxTakeoff;
	public int megasSkate;
	public int megasBmx;
	public int extraCredit;
	public int dressToImpress;
	
	/// <summary>
	/// Every parameter is an int taken by position, so callers must keep this order; a swapped
	/// argument still compiles and silently feeds the wrong achievement.
	/// </summary>
	public AchievementData (int skateGoldMedals, int skateSilverMedals, int skateBronzeMedals, int bmxGoldMedals, 
	                        int bmxSilverMedals, int bmxBronzeMedals, int unlockedSkateParts, int unlockedBmxParts,
							int bailPointsLost, int lifetimeRotation,int performedSkateAirTricks, int performedBmxAirTricks,
							int performedSkateTweaks, int performedBmxTweaks, int performedSkateTakeoffs,
							int performedBmxTakeoffs, int nmrMegasSkate, int nmrMegasBmx, int earnedExtraCredit, int dressedToImpress)
	{
		goldMedalsSkate = skateGoldMedals;
		silverMedalsSkate = skateSilverMedals;
		bronzeMedalsSkate = skateBronzeMedals;
		goldMedalsBmx = bmxGoldMedals;
		silverMedalsBmx = bmxSilverMedals;
		bronzeMedalsBmx = bmxBronzeMedals;
		skateParts = unlockedSkateParts;
		bmxParts = unlockedBmxParts;
		bailPoints = bailPointsLost;
		rotation = lifetimeRotation;	
		skateAirTricks = performedSkateAirTricks;
		bmxAirTricks = performedBmxAirTricks;
		skateTweaks = performedSkateTweaks;
		bmxTweaks = performedBmxTweaks;
		megasSkate = nmrMegasSkate;
		megasBmx = nmrMegasBmx;
		skateTakeoff = performedSkateTakeoffs;
		bmxTakeoff = performedBmxTakeoffs;
		extraCredit = earnedExtraCredit;
		dressToImpress = dressedToImpress;
	}
}
