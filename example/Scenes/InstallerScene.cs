// The boot scene "megaramp_installer" (Assets/Misc/Installer.cs): the splash with the loading text, the
// profile asset the installer loads, and the billing objects that Quit.cs destroys at the end.
using UnityEngine;

public static class InstallerScene
{
	public static void Build()
	{
		Scenes.GuiCamera(Vector3.zero);
		Scenes.Splash(Vector3.zero);

		Installer installer = Scenes.Obj("Installer", null, Vector3.zero).AddComponent<Installer>();
		// The loading text starts empty. It sits at z = -1, in front of the splash at z = 0.
		installer.LoadingText = Scenes.Text(Scenes.Obj("LoadingText", null, new Vector3(0f, -180f, -1f)), string.Empty);
		installer.playerPreferences = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();

		// These are the billing objects that Quit.cs destroys at the end.
		Scenes.Obj("IABAndroidManager", null, Vector3.zero).AddComponent<IABAndroidManager>();
		Scenes.Obj("IABEventListener", null, Vector3.zero).AddComponent<IABEventListener>();
	}
}
