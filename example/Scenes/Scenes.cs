// The scenes of the build, by name (what Unity's build settings list), and the pieces every scene builder uses.
// Art is blank: renderers hold named placeholder materials. A GUI is seen by an orthographic camera at one unit per
// pixel (x, y: pixels from the screen centre); what can be tapped has a BoxCollider.
using System;
using UnityEngine;

public static class Scenes
{
	// ResourceManager.levels: each is the scene "megaramp_<ramp>"
	static readonly string[] Ramps = { "woodward_west", "woodward_east", "times_square", "zurich", "mexico", "brasil", "santiago", "staples_center", "eco_cup", "china" };

	// Engine.SceneBuilder
	public static void Build(string name)
	{
		switch (name)
		{
			case "megaramp_installer":
				InstallerScene.Build();
				return;
			case "level_preload":
				PreloadScene.Build();
				return;
			case "megaramp_characterchoosing":
				CharacterChoosingScene.Build();
				return;
			case "megaramp_quit":
				QuitScene.Build();
				return;
			case "megaramp_quarto":
				RoomScene.Build();
				return;
		}
		if (name.StartsWith("megaramp_") && Array.IndexOf(Ramps, name.Substring("megaramp_".Length)) >= 0)
			RampScene.Build(name);
		else
			Console.Error.WriteLine("Level '" + name + "' is not in the build");
	}

	public static GameObject Obj(string name, Transform parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.layer = parent.gameObject.layer;
		}
		go.transform.position = position;
		return go;
	}

	public static Material Mat(string name)
	{
		return new Material(new Shader()) { name = name };
	}

	public static Texture Tex(string name)
	{
		return new Texture2D { name = name };
	}

	// what the object is drawn with: a placeholder material named after it
	public static MeshRenderer Look(GameObject go)
	{
		MeshRenderer r = go.AddComponent<MeshRenderer>();
		r.sharedMaterial = Mat(go.name);
		return r;
	}

	public static TextMesh Text(GameObject go, string text)
	{
		Look(go);
		TextMesh t = go.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	// the picture that fills the screen, drawn by the GUI camera
	public static GameObject Splash(Vector3 position)
	{
		GameObject go = Obj("Splash", null, position);
		Look(go);
		go.transform.localScale = new Vector3(Screen.width, Screen.height, 1f);
		return go;
	}

	// something to tap: drawn, with a collider of that size (pixels on a GUI)
	public static GameObject Button(string name, Transform parent, Vector3 position, float width, float height, float depth = 2f)
	{
		GameObject go = Obj(name, parent, position);
		Look(go);
		go.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
		return go;
	}

	// an orthographic camera at one unit per pixel looking along +z at the GUI plane through "plane", drawn on top
	public static Camera GuiCamera(Vector3 plane)
	{
		Camera camera = Obj("GUI Camera", null, plane - new Vector3(0f, 0f, 50f)).AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = Screen.height / 2f;
		camera.depth = 1f;
		return camera;
	}
}
