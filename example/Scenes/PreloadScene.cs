// The loading scene "level_preload" (Assets/Scripts/LevelLoader.cs, LoadingScreen.cs): the loading screens named
// after the values of LevelLoader's dictionary, drawn on the splash, with the hint, the trick's name, the loading text
// and the Next/Play buttons in front of the GUI camera. "initial loading" (the first, used when no other is named)
// and "quarto" cycle by themselves; a tutorial screen has two pages of a trick, skipped with Next, then Play.
using UnityEngine;

public static class PreloadScene
{
	// the tutorials' screens: name and the trick they show (ChallengeManager's woodward_west tutorials)
	static readonly string[,] Tutorials =
	{
		{ "skate tutorial 1", "Ollie" }, { "skate tutorial 2", "Switch Ollie" }, { "skate tutorial 3", "180" },
		{ "skate tutorial 4", "FS 180" }, { "skate tutorial 5", "Indy" }, { "skate tutorial 6", "Indy Tuck Knee" },
		{ "skate tutorial 8", "Nosebone" },
		{ "bmx tutorial 1", "Drop In" }, { "bmx tutorial 2", "X-Up" }, { "bmx tutorial 3", "180" },
		{ "bmx tutorial 4", "One Hand X-Up" }, { "bmx tutorial 5", "One Hand X-Up" }, { "bmx tutorial 6", "FS 180" },
		{ "bmx tutorial 8", "360" }
	};

	public static void Build()
	{
		LevelLoader loader = Scenes.Obj("LevelLoader", null, Vector3.zero).AddComponent<LevelLoader>();
		loader.guiCamera = Scenes.GuiCamera(Vector3.zero);
		loader.splashScreen = Scenes.Splash(Vector3.zero);
		loader.hint = Scenes.Look(Scenes.Obj("Hint", null, new Vector3(200f, 40f, -1f))).gameObject;
		loader.hint.transform.localScale = new Vector3(300f, 200f, 1f);
		loader.trickName = Scenes.Text(Scenes.Obj("TrickName", null, new Vector3(200f, -90f, -1f)), string.Empty);
		loader.loadingText = Scenes.Text(Scenes.Obj("LoadingText", null, new Vector3(300f, -200f, -1f)), string.Empty);
		loader.loadingText.gameObject.active = false;
		loader.nextButton = Scenes.Button("Next", null, new Vector3(320f, -200f, -2f), 120f, 60f);
		loader.playButton = Scenes.Button("Play", null, new Vector3(320f, -200f, -2f), 120f, 60f);

		int tutorials = Tutorials.GetLength(0);
		loader.loadingScreens = new LoadingScreen[tutorials + 2];
		loader.loadingScreens[0] = Loading("initial loading", string.Empty, 2f, 0);
		loader.loadingScreens[1] = Loading("quarto", string.Empty, 2f, 0);
		for (int i = 0; i < tutorials; i++)
			loader.loadingScreens[i + 2] = Loading(Tutorials[i, 0], Tutorials[i, 1], 0f, 2);
	}

	// two pages; a tutorial has a hint for each
	static LoadingScreen Loading(string name, string trickName, float cycleTime, int hints)
	{
		LoadingScreen screen = new LoadingScreen();
		screen.name = name;
		screen.trickName = trickName;
		screen.cycleTime = cycleTime;
		screen.loadingScreen = new[] { Scenes.Tex(name + " 1"), Scenes.Tex(name + " 2") };
		screen.trickologyHint = new Texture[hints];
		for (int i = 0; i < hints; i++)
			screen.trickologyHint[i] = Scenes.Tex(name + " hint " + (i + 1));
		return screen;
	}
}
