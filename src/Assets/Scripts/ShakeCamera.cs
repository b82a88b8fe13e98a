/*
 * Jitters the object's local position on each physics step. Every holdToPosTime seconds it picks a
 * random entry of cameraPositions as an offset and eases x and y toward it. It tracks the applied
 * offset so that the unshaken position is recovered first.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour {

	public float shakingIntensity;
	public float holdToPosTime;
	public Vector3[] cameraPositions;
	
	private float startShakeTime;
	private System.Random _random;
	private int _shakeIdx;
	private int _upperBound;
	private Vector3 _shakeOffset;
	
	void Start()
	{
		_random = new System.Random();
		_upperBound = cameraPositions.Length; 
	}
	
	void FixedUpdate()
	{
		Shake();
	}
	private void Shake()
	{
		// Gives the fraction moved per step: 50 gives 0.5, and values wrap at 101, so 150 gives
		// 0.49.
		var intensity = (shakingIntensity % 101) / 100;
		if(Time.time - startShakeTime > holdToPosTime)
		{
			_shakeIdx = _random.Next(_upperBound);
			startShakeTime = Time.time;
		}
		Vector3 shakingDisplacement = cameraPositions[_shakeIdx];
		Vector3 origin = base.transform.localPosition - _shakeOffset;
		Vector3 desiredPosition = new Vector3(origin.x + shakingDisplacement.x,
										   origin.y + shakingDisplacement.y,
										   origin.z);
		base.transform.localPosition = Vector3.Lerp(base.transform.localPosition,desiredPosition,intensity);
		_shakeOffset = base.transform.localPosition - origin;
	}
}
