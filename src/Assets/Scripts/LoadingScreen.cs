/*
 * Holds one loading sequence's page and hint textures and steps through them on the screen objects
 * passed to SetScreenObjects, which must be called first.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingScreen
{
    public string name;
    public string trickName;
    public Texture[] loadingScreen;
    public Texture[] trickologyHint;
    public float cycleTime;

    private int _counter = 0;
    private GameObject _screen;
    private GameObject _hint;
    private TextMesh _trickName;

    public void SetScreenObjects(GameObject screen, GameObject hint, TextMesh trick)
    {
        _screen = screen;
        _hint = hint;
        _trickName = trick;
    }

    public bool ShowNextLoadingScreen()
    {
        if (_counter > loadingScreen.Length)
        {
            return false;
        }

        if (_counter < loadingScreen.Length && loadingScreen[_counter] != null)
        {
            _screen.transform.renderer.material.mainTexture = loadingScreen[_counter];
        }

        // The hint and trick name change only on pages that have a hint texture.
        if (_counter < trickologyHint.Length && trickologyHint[_counter] != null)
        {
            _hint.transform.renderer.material.mainTexture = trickologyHint[_counter];
            _trickName.text = trickName;
        }

        _counter++;
        // True while pages remain: with three textures, successive calls show pages 0, 1 and 2 and
        // return true, true, false.
        return _counter < loadingScreen.Length;
    }
}
