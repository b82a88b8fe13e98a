/*
 * Each frame, eases this object's position and rotation toward targets taken from PhysicsManager,
 * covering a fraction of the remaining gap. Only the chosen rotation axes follow the target; the
 * others keep this object's own angle.
 */
using UnityEngine;

public class MySmoothFollow : MonoBehaviour
{
	public bool shouldFollowPosition;
	public bool shouldFollowRotation;
	public bool followRotX;
	public bool followRotY;
	public bool followRotZ;
	public GameObject targetToFollow;
	public GameObject targetToFollowRotation;
	public float positionDamp;
	public float rotationDamp;
	public Vector3 rotationOffset;
	
	private Quaternion _rotation;
	private Vector3 _euler;

	// Use this for initialization
	void Start () {
        // Start overwrites any targets assigned in the Inspector.
        targetToFollow = PhysicsManager.instance.characterPhysics;
        targetToFollowRotation = PhysicsManager.instance.characterToFollow;
	}
	
	// Update is called once per frame
	void Update () {
		if (shouldFollowPosition == true)
		{
			// Lerp clamps t to 0..1; with positionDamp 5 and deltaTime 0.02, t is 0.1, so each
			// frame covers 10% of the remaining distance, and t of 1 or more snaps.
			this.gameObject.transform.position = Vector3.Lerp(
				this.gameObject.transform.position,
				targetToFollow.transform.position,
				Time.deltaTime * positionDamp);
		}

		if (shouldFollowRotation == true)
		{
			Vector3 newEulerAngles = 
				new Vector3(targetToFollowRotation.transform.rotation.eulerAngles.x,
				targetToFollowRotation.transform.rotation.eulerAngles.y,
				targetToFollowRotation.transform.rotation.eulerAngles.z);

			// An unfollowed axis takes this object's current angle, so the Slerp leaves it
			// unchanged.
			if (followRotX == false)
			{
				newEulerAngles.x = this.gameObject.transform.rotation.eulerAngles.x;
			}
			else
			{
				// The offset is applied to X only.
				newEulerAngles.x += rotationOffset.x;
			}

			if (followRotY == false)
			{
				newEulerAngles.y = this.gameObject.transform.rotation.eulerAngles.y;
			}

			if (followRotZ == false)
			{
				newEulerAngles.z = this.gameObject.transform.rotation.eulerAngles.z;
			}

			Quaternion newQuat = Quaternion.Euler(newEulerAngles);

			// Uses the same clamped easing as position.
			this.gameObject.transform.rotation = Quaternion.Slerp(
				this.gameObject.transform.rotation,
				newQuat,
				Time.deltaTime * rotationDamp);
		}
	}
}
