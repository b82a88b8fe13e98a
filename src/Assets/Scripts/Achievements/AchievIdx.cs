/*
 * Lets a scene object carry one Achievement.E_ACHIEV_IDX value, set in the Inspector.
 */
using UnityEngine;


[System.Serializable]
public class AchievIdx : MonoBehaviour {

	public Achievement.E_ACHIEV_IDX idx;
	

}
