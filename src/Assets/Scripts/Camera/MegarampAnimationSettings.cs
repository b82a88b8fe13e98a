/*
 * Serializable record naming a camera animation clip together with its playback speed and start
 * delay.
 */
using UnityEngine;

[System.Serializable]
public class MegarampAnimationSettings 
{
	public string animationName;
	public float animationSpeed;
	public float animationDelay;
}
