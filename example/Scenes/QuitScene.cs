// The last scene "megaramp_quit" (Assets/Scripts/Manager/Quit.cs): the splash while billing and analytics end and
// the process exits.
using UnityEngine;

public static class QuitScene
{
	public static void Build()
	{
		Scenes.GuiCamera(Vector3.zero);
		Scenes.Look(Scenes.Obj("Splash", null, Vector3.zero)).transform.localScale = new Vector3(Screen.width, Screen.height, 1f);
		Scenes.Obj("Quit", null, Vector3.zero).AddComponent<Quit>();
	}
}
