/*
 * Controls a spinnable wheel. It starts locked, a touch after its first release stops the spin by
 * making the body kinematic, and each release spins it about Z in the direction of its angle,
 * faster for larger angles.
 */
using UnityEngine;

public class MegaRampWheel : MonoBehaviour
{
    public RotateAlong outerWheel;
    public GameObject outerWheelGlow;

    void Start()
    {
        LockOuterWheel();

        outerWheel.OnObjectReleased += ReleaseOuterWheel;
        outerWheel.OnObjectTouched += TouchedOuterWheel;
    }

    void Update()
    {

    }

    public void ActivateGlow(bool activate)
    {
        outerWheelGlow.active = activate;
    }

    public void LockOuterWheel()
    {
        MyDebug.Log("Wheel got locked!");
        outerWheel.shouldAcceptInput = false;
    }

    public void UnlockOuterWheel()
    {
        MyDebug.Log("Wheel got unlocked!");
        outerWheel.shouldAcceptInput = true;
    }

    private void TouchedOuterWheel()
    {
        if (!outerWheel.wasReleasedAtLeastOnce ||
            outerWheel.rigidbody.isKinematic ||
            !outerWheel.shouldAcceptInput)
        {
            return;
        }

        outerWheel.rigidbody.angularVelocity = Vector3.zero;
        outerWheel.rigidbody.isKinematic = true;
    }

    private void ReleaseOuterWheel()
    {
        // Once a touch has made the body kinematic, releases no longer spin it in this class.
        if (outerWheel.rigidbody.isKinematic)
        {
            return;
        }

        float boost = WheelBoost(outerWheel.AngleInDegrees);
        outerWheel.rigidbody.angularVelocity = outerWheel.AngleInDegrees > 0 ? new Vector3(0.0f, 0.0f, 0.25f) * boost :
                                                            new Vector3(0.0f, 0.0f, -0.25f) * boost;
    }

    private float WheelBoost(float angle)
    {
        float max = 10.0f;
        float maxAngle = 540;
        angle = Mathf.Abs(angle);
        // Scales linearly to 10 at 540 degrees, with a floor of 1: 270 degrees gives 5, so the
        // spin is 1.25; 27 degrees gives 0.5, raised to 1.
        float lin = max * (angle / maxAngle);
        lin = Mathf.Clamp(lin, 1.0f, max);
        return lin;
    }
}
