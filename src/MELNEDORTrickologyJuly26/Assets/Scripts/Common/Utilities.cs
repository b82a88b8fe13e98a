using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Utilites : MonoBehaviour
{
    #region Singleton
    private static Utilites _instance = null;
    public static Utilites instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Utilites();         
            }
            return _instance;
        }
    }

    public Utilites ()
    {
        _instance = this;
        _objectsBeingProcessed = new LinkedList<GameObject>();
    }
    #endregion

   LinkedList<GameObject> _objectsBeingProcessed;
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
            if (go.name.Equals(obj.name))
                return true;
        }

        return false;
    }

    void RemoveObjectFromList (GameObject obj)
    {
        GameObject actualObjectInList = null;
        foreach (GameObject go in _objectsBeingProcessed)
        {
            if (go.name.Equals (obj.name))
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

        foreach (Renderer rend in rends)
        {
            Material mat = rend.material;
            Color c = mat.color;

            if (durationInSeconds > 0)
            {
                float alphaDif = Mathf.Abs(rend.material.color.a - targetAlpha);
                float interval = 0.01f;
                int numberOfIntervals = (int)(durationInSeconds / interval);
                float alphaPerInterval = (float) (alphaDif / numberOfIntervals);
                float signal = (rend.material.color.a < targetAlpha) ? 1 : -1;
                for (int i = 0; i < numberOfIntervals; i++)
                {
                    c.a = mat.color.a + alphaPerInterval * signal;
                    mat.color = c;
                    obj.transform.renderer.material = mat;

                    yield return new WaitForSeconds(interval*Time.timeScale);
                }
            }

            c.a = targetAlpha;
            mat.color = c;
            obj.transform.renderer.material = mat;
        }

        RemoveObjectFromList(obj);
    }

}
