using UnityEngine;

[System.Serializable]
public class MegarampCameraSettings 
{
	public string settingsName;
	
	public float positionDamp;
	public float lookAtDamp;
	public float fieldOfView;
	public float fovDamp;
	
	public Vector3 positionOffset;
	public Vector3 lookAtOffset;
	
}
