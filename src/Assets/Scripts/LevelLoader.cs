/*
 * Picks a loading screen for the level about to be played, shows its pages, then loads that level
 * asynchronously. Start maps the ramp name, or failing that the challenge index, to a
 * loading-screen name, defaulting to "quarto". Screens with a positive cycleTime advance on a
 * timer and load automatically at the end. Other screens advance on each click of nextButton,
 * which gives way to playButton after the last page, and playButton starts the load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelLoader : MonoBehaviour
{
    public Camera guiCamera;
    public LoadingScreen[] loadingScreens;
    public GameObject nextButton;
    public GameObject playButton;
    public GameObject splashScreen;
    public GameObject hint;
    public TextMesh trickName;
    public TextMesh loadingText;

    private LoadingScreen _current;

    private void Start()
    {
        trickName.transform.renderer.material.color = Color.black;
        loadingText.transform.renderer.material.color = Color.black;
        Dictionary<string, string> dict = 
            new Dictionary<string, string>()
            {
                { "1", "skate tutorial 1"},
                { "2", "skate tutorial 2"},
                { "3", "skate tutorial 3"},
                { "4", "skate tutorial 4"},
                { "5", "skate tutorial 5"},
                { "6", "skate tutorial 6"},
                { "8", "skate tutorial 8"},
                { "11", "bmx tutorial 1"},
                { "12", "bmx tutorial 2"},
                { "13", "bmx tutorial 3"},
                { "14", "bmx tutorial 4"},
                { "15", "bmx tutorial 5"},
                { "16", "bmx tutorial 6"},
                { "18", "bmx tutorial 8"},

                { "megaramp_quarto", "quarto"},
                { "megaramp_characterchoosing", "initial loading"},
                { "level_preload", "initial loading"},
                { "megaramp_installer", "quarto"},
                { "megaramp_quit", "quarto"}
            };

        Debug.Log(Global.CHALLENGE_IDX + string.Empty);
        // The ramp name is checked before the challenge index; e.g. an unmatched ramp with
        // CHALLENGE_IDX 12 shows "bmx tutorial 2", while index 7 has no entry and falls back to
        // "quarto".
        if (dict.ContainsKey(GameprayData.RAMP_NAME))
            GameprayData.LOADING_TO_DISPLAY = dict[GameprayData.RAMP_NAME + string.Empty];

        else if (dict.ContainsKey(Global.CHALLENGE_IDX + string.Empty))
            GameprayData.LOADING_TO_DISPLAY = dict[Global.CHALLENGE_IDX + string.Empty];
        else
            GameprayData.LOADING_TO_DISPLAY = "quarto";


        ShowLoadingScreen(GameprayData.LOADING_TO_DISPLAY);
        GameprayData.LOADING_TO_DISPLAY = string.Empty;
    }

    private void Update()
    {
        // Reacts only on the frame the primary mouse button goes down; the click becomes a
        // 100-unit raycast from the GUI camera matched by object name.
        if (!Input.GetMouseButtonDown(0)) return;

        Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 100.0f))
        {
            string hitName = hit.transform.name;
            if (hitName.Equals(nextButton.name))
            {
                // Advances one page; once no pages remain, the next button is swapped for the play
                // button.
                if(!ShowSkippingLoadingScreen(_current))
                {
                    nextButton.active = false;
                    playButton.active = true;
                }
            }
            else if (hitName.Equals(playButton.name))
            {
                playButton.active = false;
                loadingText.text = "Loading...";
                loadingText.gameObject.active = true;
                Load();
            }
        }
    }

    public void ShowLoadingScreen(string loadingScreen)
    {
        Debug.Log("Loading screen: " + loadingScreen);
        ShowLoadingScreens(loadingScreen);
    }

    private void ShowLoadingScreens(string loadingScreen)
    {
        foreach (LoadingScreen ls in loadingScreens)
        {
            // Names are compared case-insensitively; with no match the first configured screen is
            // used.
            if (ls.name.ToLower().Equals(loadingScreen.ToLower()))
            {
                _current = ls;
                break;
            }
        }

        if (_current == null)
        {
            _current = loadingScreens[0]; // starting loading screen
        }

        trickName.text = _current.trickName;
        hint.active = _current.trickologyHint.Length > 0;

        // A positive cycleTime means timed pages with no buttons; otherwise the first page shows
        // now and the buttons depend on whether more pages follow.
        if (_current.cycleTime > 0)
        {
            nextButton.active = false;
            playButton.active = false;
            hint.active = false;
            _current.SetScreenObjects(splashScreen, hint, trickName);
            StartCoroutine(ShowCyclingLoadingScreen(_current));
        }
        else
        {
            _current.SetScreenObjects(splashScreen, hint, trickName);
            bool moreScreens = ShowSkippingLoadingScreen(_current);
            nextButton.active = moreScreens;
            playButton.active = !moreScreens;
        }
        
        GameprayData.LOADING_TO_DISPLAY = string.Empty;
    }

    private IEnumerator ShowCyclingLoadingScreen(LoadingScreen loadingScreen)
    {
        // Waits cycleTime seconds after each page and loads the level once ShowNextLoadingScreen
        // reports no more pages, without waiting after the last one.
        while (loadingScreen.ShowNextLoadingScreen())
        {
            yield return new WaitForSeconds(loadingScreen.cycleTime);
        }

        Debug.Log("Cleaning some stuff...");
        Load();
    }

    private bool ShowSkippingLoadingScreen(LoadingScreen loadingScreen)
    {
        return loadingScreen.ShowNextLoadingScreen();
    }

    private void Load()
    {
        // Frees unused assets and runs garbage collection before starting the async load of
        // GameprayData.RAMP_NAME.
        Resources.UnloadUnusedAssets();
        GC.Collect();
        Application.LoadLevelAsync(GameprayData.RAMP_NAME);
    }
}
