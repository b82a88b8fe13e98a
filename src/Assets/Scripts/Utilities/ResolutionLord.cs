/*
 * Rescales a portrait GUI object's X and Y in Awake by the screen's width-to-height ratio over
 * 640:960, unless isLandscape or isCam is set, and afterwards deactivates it when disable is set.
 * An object named Menus skips the mesh height measurement. The two black mask objects are moved by
 * half the height their mesh gained, the bottom one up and the top one down.
 */
using UnityEngine;

public class ResolutionLord : MonoBehaviour {

    public bool isLandscape = false;
	public bool disable = false;
    public bool isCam = false;
    private float _AR;
	
    private float _ARDEF = (640f / 960f);

	private Camera guiCamera;

    void Awake()
    {
		if (isLandscape)
		{
				
		}
		else
		{
			_AR = (float)Screen.width / (float)Screen.height;	
			Resize();
		}
		
		
		if (disable)
		{ gameObject.SetActiveRecursively(false); }
		
	}
	
	private void Resize()
	{
		if (isCam)	
		{ return; }
		Camera[] cams = Camera.allCameras;
		
		foreach (Camera cam in cams) {
			if(cam.name.Equals("GUI Camera"))
			{
				guiCamera = cam;
				break;
			}
		}
		
		Transform tf = transform;		
		
		//	length of mesh before scaling	
		float heightBeforeResize = 0;
		float heightAfterResize = 0;
			
		//	exception menus have no meshrenderer thus auto sized		
		if(!tf.name.Equals("Menus"))
		{
			heightBeforeResize = GetComponent<MeshRenderer>().bounds.size.y;
		}
		
		//	backups the scale magnitude
		float scaleYbefore = tf.localScale.y;		
		
		tf.localScale = new Vector3(tf.localScale.x * _AR / _ARDEF, scaleYbefore * _AR / _ARDEF, tf.localScale.z);
		
		//	exception menus have no meshrenderer thus auto sized
		if(!tf.name.Equals("Menus"))
		{
			heightAfterResize = GetComponent<MeshRenderer>().bounds.size.y;
		}
			
		//	calcs the height difference
		float heightDifference = (heightAfterResize - heightBeforeResize) / 2.0f;
		
		
		if (tf.name.Equals("Blackmask Bottom"))
		{
			tf.Translate(new Vector3(0, heightDifference, 0));
		}
		else if (tf.name.Equals("Blackmask Top"))
		{
			tf.Translate(new Vector3(0, -1*heightDifference, 0));
		}
		
	}
}
