/*
 * Pins a GUI object to a screen anchor and scales it to the screen's aspect ratio when it wakes.
 * Resize converts the anchor's screen point to world space through guiCamera and keeps the
 * object's own depth. It then places the object at that point plus an offset multiplied by the
 * current width-to-height ratio over 640:960, and multiplies its X and Y scale by the same ratio.
 * Every object in shutdown is deactivated afterwards, or instead of resizing when DontResize is
 * set.
 */
using UnityEngine;

public class ResolutionHandler : MonoBehaviour
{
    public Camera guiCamera;
    public E_ANCHOR_TYPE anchorType;
    public Vector3 offsetFromAnchor;

    public GameObject[] shutdown;

    public bool FreezeYScale;

    public bool FreezeYMove;

    public bool DontResize;

    public enum E_ANCHOR_TYPE : byte
    {
        UPPER_LEFT,
        UPPER_MIDDLE,
        UPPER_RIGHT,
        MIDDLE_LEFT,
        LOWER_LEFT,
        LOWER_MIDDLE,
        LOWER_RIGHT,
        MIDDLE_RIGHT,
        MIDDLE
    }

    void Awake()
    {
        if (!DontResize) { Resize(); }
        else { Shutdown(); }
    }

    public void Resize()
    {
        Vector3 pivotCamFrustum = Vector3.zero;

        switch (anchorType)
        {
            case (E_ANCHOR_TYPE.UPPER_LEFT):
                pivotCamFrustum = guiCamera.ScreenToWorldPoint(new Vector3(0, Screen.height, 0));
                break;
            case (E_ANCHOR_TYPE.UPPER_MIDDLE):
                pivotCamFrustum = guiCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height, 0));
                break;
            case (E_ANCHOR_TYPE.UPPER_RIGHT):
                pivotCamFrustum = guiCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
                break;
            case (E_ANCHOR_TYPE.MIDDLE_LEFT):
                pivotCamFrustum = guiCamera.ScreenToWorldPoint(new Vector3(0, Screen.height / 2f, 0));
                break;
            case (E_ANCHOR_TYPE.MIDDLE):
                pivotCamFrustum = guiCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
                break;
            case (E_ANCHOR_TYPE.MIDDLE_RIGHT):
                pivotCamFrustum = guiCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2f, 0));
                break;
            case (E_ANCHOR_TYPE.LOWER_LEFT):
                pivotCamFrustum = guiCamera.ScreenToWorldPoint(new Vector3(0, 0, 0));
                break;
            case (E_ANCHOR_TYPE.LOWER_MIDDLE):
                pivotCamFrustum = guiCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2f, 0, 0));
                break;
            case (E_ANCHOR_TYPE.LOWER_RIGHT):
                pivotCamFrustum = guiCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
                break;
        }

        // The screen point was converted with z 0, so depth is taken from the object to keep its
        // layer.
        pivotCamFrustum.z = transform.position.z;

        float defAR = 640f / 960f;
        float curAR = (float)Screen.width / (float)Screen.height;
        // On a 768x1024 screen, 0.75 / 0.6667 = 1.125, so the offset and the X and Y scale grow by
        // 12.5%. On 640x960 the ratio is 1 and nothing changes.
        float ratioOfDefAR = curAR / defAR;


        // Keeps the current y and zeroes the offset's y, so the object is anchored only sideways.
        // The zeroed offset stays on the component for any later Resize call.
        if (FreezeYMove)
        {
            pivotCamFrustum.y = transform.position.y;
            offsetFromAnchor.y = 0;
        }

        transform.position = pivotCamFrustum + offsetFromAnchor * ratioOfDefAR;

        Vector3 localScale = transform.localScale;

        if (FreezeYScale)
        {
            // Dividing here cancels the multiplication below, so the Y scale ends unchanged.
            localScale.y = localScale.y / ratioOfDefAR;
        }

        localScale = new Vector3(
            localScale.x * ratioOfDefAR,
            localScale.y * ratioOfDefAR,
            localScale.z);

        transform.localScale = localScale;

        // Shutdown runs after a resize as well.
        Shutdown();
    }

    void Shutdown()
    {
        foreach (GameObject go in shutdown) { go.SetActiveRecursively(false); }
    }

}
