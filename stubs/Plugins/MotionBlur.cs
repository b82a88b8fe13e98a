// Stand-in for Standard Assets' MotionBlur image effect: nothing is rendered here, the camera keeps the amount it is given.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}
