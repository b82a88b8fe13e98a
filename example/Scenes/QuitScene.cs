// The last scene "megaramp_quit" (Assets/Scripts/Manager/Quit.cs): the splash while billing and analytics end and
// the process exits.
using UnityEngine;

public static class QuitScene
{
	public static void Build()
	{
		Scenes.GuiCamera(Vector3.zero);
		Scenes.Splash(Vector3.zero);
		Scenes.Obj("Quit", null, Vector3.zero).AddComponent<Quit>();
	}
}
