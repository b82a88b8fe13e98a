// Screen fit on the ramp scenes: the run's corner buttons and lane arrows are anchored to points of the screen by
// ResolutionHandler, the pro rider's black masks (ProRidersManager's top and bottom masks, named as ResolutionLord
// knows them) scaled to the screen's aspect by ResolutionLord. Both scripts scale from the reference screen 640 x 960
// (aspect 2:3), so their inspector values are the 800 x 480 layout's offsets from the anchor and scales divided by that
// layout's ratio to the reference: on 800 x 480 each piece lies where RampHud puts it; another screen (Engine.SetScreen)
// moves it with its anchor and scales it with its aspect.
using UnityEngine;
using static ResolutionHandler;

public static partial class RampScene
{
	static readonly float LayoutRatio = (800f / 480f) / (640f / 960f);

	static void FitToScreen(Camera gui, GUIManager manager, LaneChooser lanes)
	{
		Anchor(manager.switchButton, gui, E_ANCHOR_TYPE.UPPER_LEFT);
		Anchor(manager.pauseButton, gui, E_ANCHOR_TYPE.UPPER_RIGHT);
		Anchor(manager.retryButton, gui, E_ANCHOR_TYPE.UPPER_RIGHT);
		Anchor(lanes.leftButton, gui, E_ANCHOR_TYPE.MIDDLE_LEFT);
		Anchor(lanes.rightButton, gui, E_ANCHOR_TYPE.MIDDLE_RIGHT);
		foreach (GameObject mask in new[] { ProRidersManager.instance.topMask, ProRidersManager.instance.bottomMask })
		{
			Reference(mask);
			mask.AddComponent<ResolutionLord>();
		}
	}

	static void Anchor(GameObject go, Camera gui, E_ANCHOR_TYPE anchor)
	{
		ResolutionHandler handler = go.AddComponent<ResolutionHandler>();
		handler.guiCamera = gui;
		handler.anchorType = anchor;
		handler.shutdown = new GameObject[0];
		Vector3 layoutAnchor = new Vector3(Across(anchor) * 400f, Up(anchor) * 240f, 0f);
		Vector3 offset = (go.transform.position - gui.transform.position - layoutAnchor) / LayoutRatio;
		handler.offsetFromAnchor = new Vector3(offset.x, offset.y, 0f);
		Reference(go);
	}

	// -1, 0, 1: left, middle, right / bottom, middle, top
	static int Across(E_ANCHOR_TYPE anchor)
	{
		return anchor == E_ANCHOR_TYPE.UPPER_LEFT || anchor == E_ANCHOR_TYPE.MIDDLE_LEFT || anchor == E_ANCHOR_TYPE.LOWER_LEFT ? -1
			: anchor == E_ANCHOR_TYPE.UPPER_RIGHT || anchor == E_ANCHOR_TYPE.MIDDLE_RIGHT || anchor == E_ANCHOR_TYPE.LOWER_RIGHT ? 1 : 0;
	}

	static int Up(E_ANCHOR_TYPE anchor)
	{
		return anchor == E_ANCHOR_TYPE.UPPER_LEFT || anchor == E_ANCHOR_TYPE.UPPER_MIDDLE || anchor == E_ANCHOR_TYPE.UPPER_RIGHT ? 1
			: anchor == E_ANCHOR_TYPE.LOWER_LEFT || anchor == E_ANCHOR_TYPE.LOWER_MIDDLE || anchor == E_ANCHOR_TYPE.LOWER_RIGHT ? -1 : 0;
	}

	// the scale set for the reference screen
	static void Reference(GameObject go)
	{
		Vector3 scale = go.transform.localScale;
		go.transform.localScale = new Vector3(scale.x / LayoutRatio, scale.y / LayoutRatio, scale.z);
	}
}
