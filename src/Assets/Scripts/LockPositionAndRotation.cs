/*
 * Keeps an object's local position and/or rotation fixed: the values present at Start are captured
 * and written back every frame in Update, undoing changes made since the last frame.
 */
using UnityEngine;

public class LockPositionAndRotation : MonoBehaviour
{
    public bool lockPosition = false;
    public bool lockRotation = false;

    private Vector3 _lockedPosition;
    private Quaternion _lockedRotation;

    private void Start()
    {
        if (lockPosition)
        {
            _lockedPosition = transform.localPosition;
        }
        if (lockRotation)
        {
            _lockedRotation = transform.localRotation;
        }
    }

    private void Update()
    {
        if (lockPosition)
        {
            transform.localPosition = _lockedPosition;
        }
        if (lockRotation)
        {
            transform.localRotation = _lockedRotation;
        }
    }
}
