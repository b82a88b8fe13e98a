/*
 * Each frame copies the position and rotation of the object named ShadowBlobTransform onto Blob,
 * and destroys its own GameObject at start if that object is missing.
 */
using UnityEngine;

public class shadowControllerBlob : MonoBehaviour {

	public Transform Blob;
	GameObject BlobTransform;
	bool active = false;

	
	void Start () {
		BlobTransform = GameObject.Find ("ShadowBlobTransform");
		if (BlobTransform != null)
			active = true;
		else
			Destroy(gameObject);

	}
		
	void Update () {
		if(!active)
			return;
		Blob.transform.position = BlobTransform.transform.position;
		Blob.transform.rotation = BlobTransform.transform.rotation;
	}
}
