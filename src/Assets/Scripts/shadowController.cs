/*
 * Looks up two named objects at start and destroys its own GameObject if either is missing;
 * otherwise it stays, and Update does no work.
 */
using UnityEngine;

public class shadowController : MonoBehaviour {

	public Transform Blob;
	public Transform Cam;
	GameObject CamTransform;
	GameObject BlobTransform;
	bool active = false;
	
	
	
	
	void Start() {
		CamTransform = GameObject.Find("ShadowCameraTransform");
		BlobTransform = GameObject.Find ("ShadowProjectorTransform");
		if (CamTransform != null && BlobTransform != null)
			active = true;
		else
			Destroy(gameObject);
	}
	
	void Update () {
		if(!active)
			return;
	}
}
