/*
 * A lazily created singleton component that fades every Renderer under a GameObject toward a
 * target alpha. ChangeObjectsAlphaOverTime adds the object to a list and starts a coroutine. The
 * coroutine steps alpha in 0.01-second intervals, snaps it to the exact target at the end, and
 * then takes the object off the list. While a fade is running, a new request for the same object
 * is ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Utilites : MonoBehaviour
{
    #region Singleton
    private static Utilites _instance = null;
    /// <summary>
    /// The first access creates a GameObject named "Utilities" and adds this component to it, which
    /// then serves every later call.
    /// </summary>
    public static Utilites instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("Utilities").AddComponent<Utilites>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Unity builds the component through this constructor, so the instance is registered and the
    /// tracking list exists before any fade request.
    /// </summary>
    public Utilites ()
    {
        _instance = this;
        _objectsBeingProcessed = new LinkedList<GameObject>();
    }
    #endregion

   LinkedList<GameObject> _objectsBeingProcessed;
   /// <summary>
   /// The target alpha is clamped to 0..1 and a negative duration is made positive, so the fade is
   /// always a forward step toward a valid alpha.
   /// </summary>
   public void ChangeObjectsAlphaOverTime(GameObject obj, float targetAlpha, float durationInSeconds)
    {

        //check if this obj is already being fade away
        if (ObjectIsBeingProcessed(obj))
            return;

        _objectsBeingProcessed.AddLast(obj);

        targetAlpha = Mathf.Clamp(targetAlpha, 0, 1);
        durationInSeconds = Mathf.Abs(durationInSeconds);

        StartCoroutine(ChangeObjectsAlphaOverTimeAux(obj, targetAlpha, durationInSeconds));
    }

    bool ObjectIsBeingProcessed (GameObject obj)
    {
        foreach (GameObject go in _objectsBeingProcessed)
        {
            if (go == obj)
                return true;
        }

        return false;
    }

    void RemoveObjectFromList (GameObject obj)
    {
        GameObject actualObjectInList = null;
        foreach (GameObject go in _objectsBeingProcessed)
        {
            if (go == obj)
            {
                actualObjectInList = go;
                break;
            }
        }

        _objectsBeingProcessed.Remove (actualObjectInList);
    }

    IEnumerator ChangeObjectsAlphaOverTimeAux(GameObject obj, float targetAlpha, float durationInSeconds)
    {
        Renderer[] rends = obj.GetComponentsInChildren<Renderer>();

        // When the duration is zero, the stepped loop is skipped and the alpha jumps straight to
        // the target.
        if (durationInSeconds > 0)
        {
            float interval = 0.01f;
            // For example, 0.5 s / 0.01 = 50 steps, and a duration below 0.01 s gives 0 steps, so
            // only the final snap runs.
            int numberOfIntervals = (int)(durationInSeconds / interval);
            for (int i = 0; i < numberOfIntervals; i++)
            {
                foreach (Renderer rend in rends)
                {
                    Material mat = rend.material;
                    Color c = mat.color;
                    float alphaDif = Mathf.Abs(rend.material.color.a - targetAlpha);
                    // The remaining gap is divided by the number of remaining steps, so the step
                    // size adapts if something else changes the alpha. On the last step (i = n-1)
                    // the whole remaining gap is closed.
                    float alphaPerInterval = alphaDif / (numberOfIntervals - i);
                    float sign = (rend.material.color.a < targetAlpha) ? 1 : -1;
                    c.a = mat.color.a + alphaPerInterval * sign;
                    mat.color = c;
                    rend.material = mat;
                }

                // The wait is multiplied by Time.timeScale, and WaitForSeconds is itself scaled
                // time, so the real-time length of each step changes with the time scale.
                yield return new WaitForSeconds(interval*Time.timeScale);
            }
        }

        // The final pass writes the exact target, which removes rounding left over from the
        // stepped updates.
        foreach (Renderer rend in rends)
        {
            Material mat = rend.material;
            Color c = mat.color;
            c.a = targetAlpha;
            mat.color = c;
            rend.material = mat;
        }

        // Only after this removal can the same object be faded again.
        RemoveObjectFromList(obj);
    }

}
