using UnityEngine;

/// <summary>
/// A wheel turned by dragging a finger around it: the touch that begins on its collider (seen through guiCamera)
/// turns it about its z axis while shouldAcceptInput holds, the finger held it still (kinematic). On release a wheel
/// that was turned is let go to its rigidbody, and AngleInDegrees tells how far and which way the drag turned it
/// (counterclockwise on the screen > 0). The angle of the last turning drag is kept until the next one turns it.
/// </summary>
public class RotateAlong : MonoBehaviour
{
	public delegate void ObjectEvent();

	public event ObjectEvent OnObjectTouched;
	public event ObjectEvent OnObjectReleased;

	public Camera guiCamera;

	public bool shouldAcceptInput = true;
	public bool wasReleasedAtLeastOnce;
	public float AngleInDegrees;

	private int _fingerId = -1;
	private float _lastAngle;
	private bool _turning;

	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began)
			{
				if(_fingerId == -1 && IsTouched(touch.position))
				{
					_fingerId = touch.fingerId;
					_lastAngle = FingerAngle(touch.position);
					_turning = false;
					if(OnObjectTouched != null)
					{
						OnObjectTouched();
					}
				}
			}
			else if(touch.fingerId != _fingerId)
			{
				continue;
			}
			else if(touch.phase == TouchPhase.Moved)
			{
				Turn(touch.position);
			}
			else if(touch.phase != TouchPhase.Stationary)
			{
				Release();
			}
		}
	}

	private bool IsTouched(Vector2 position)
	{
		RaycastHit hit;
		return Physics.Raycast(guiCamera.ScreenPointToRay(position), out hit, 100f) && hit.transform == transform;
	}

	// the finger's angle about the wheel's centre, in degrees counterclockwise
	private float FingerAngle(Vector2 position)
	{
		Vector3 finger = guiCamera.ScreenToWorldPoint(position);
		return Mathf.Atan2(finger.y - transform.position.y, finger.x - transform.position.x) * Mathf.Rad2Deg;
	}

	private void Turn(Vector2 position)
	{
		float angle = FingerAngle(position);
		float delta = angle - _lastAngle;
		_lastAngle = angle;
		if(delta > 180f)
		{
			delta -= 360f;
		}
		else if(delta < -180f)
		{
			delta += 360f;
		}
		if(!shouldAcceptInput)
		{
			return;
		}

		if(!_turning)
		{
			_turning = true;
			AngleInDegrees = 0f;
			rigidbody.angularVelocity = Vector3.zero;
			rigidbody.isKinematic = true;
		}
		transform.Rotate(new Vector3(0f, 0f, delta));
		AngleInDegrees += delta;
	}

	private void Release()
	{
		_fingerId = -1;
		wasReleasedAtLeastOnce = true;
		if(_turning)
		{
			rigidbody.isKinematic = false;
		}
		if(OnObjectReleased != null)
		{
			OnObjectReleased();
		}
	}
}
