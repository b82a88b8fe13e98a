/*
 * Plain serializable data holding the limits MegarampCamera2 uses to set its animated camera's
 * speed and field of view.
 */
using UnityEngine;

[System.Serializable]
public class AnimatedCameraSettings
{
	public float maxDistance;
	public float maxCameraSpeed;
	public float minCameraSpeed;
	public float maxAcc;
	public float maxFov;
	public float bailDistanceOffset;
	
	public bool shouldNotPassPassPlayer;
}
