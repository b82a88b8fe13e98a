/*
 * Shifts a material's texture offset in discrete jumps, one step each time flashTimeInterval has
 * elapsed.
 */
using UnityEngine;

public class CameraFlashes : MonoBehaviour
{
	public Material flashMaterial;

	public float flashTimeInterval;

	public float uvOffset;

	public float uvOffsetY;

	public bool shouldInvertY;

	private float _lastFlashTime;

	private float _offsetX;

	private float _offsetY;

	// Use this for initialization
	void Start ()
	{
		_lastFlashTime = Time.time;
	}

	// Update is called once per frame
	void Update ()
	{
		if (Time.time > _lastFlashTime + flashTimeInterval) {
			// The offset is applied before it is advanced, so the first flash shows offset (0, 0).
			flashMaterial.SetTextureOffset ("_MainTex", new Vector2 (_offsetX, _offsetY));
			_offsetX += uvOffset;
			_offsetY += uvOffsetY;
			_lastFlashTime = Time.time;
			if (shouldInvertY) {
				// Flipping the Y step after each use makes the vertical offset alternate; with
				// uvOffsetY 0.5 it goes 0, 0.5, 0, 0.5.
				uvOffsetY = -uvOffsetY;
			}
		}
	}
}
