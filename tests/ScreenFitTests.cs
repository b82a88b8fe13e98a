// From the start: the ramp's corner buttons, lane arrows and the pro rider's black masks on another screen; then the
// rules: ResolutionHandler's nine anchors, its scaling by the aspect against 640 x 960 and its flags, ResolutionLord's.
using System;
using UnityEngine;
using Xunit;

public class ScreenFitTests : RampTest
{
	[Fact]
	public void OnA1024By768ScreenTheRunsButtonsKeepToTheirCornersAndTheMasksToTheEdgesScaledByTheAspect()
	{
		Engine.SetScreen(1024, 768);
		Play(SaveRider(), "woodward_west_skate_01", 1);
		// (4:3) / (2:3) = 2; 800 x 480 has 2.5: what lay 70 px left of and 110 px below the corner lies 56 and 88 px off it
		AssertAt(456f, 296f, 0.8f, Game.guiManager.pauseButton);
		// 512 − 56 = 456 from the left edge; the lane arrow keeps its height at 0.
		AssertAt(-456f, 0f, 0.8f, LaneChooser.instance.leftButton);
		AssertAt(0f, 219.8f, 0.8f, ProRidersManager.instance.topMask);
		AssertAt(0f, -219.8f, 0.8f, ProRidersManager.instance.bottomMask);
	}

	[Fact]
	public void ScreenFit_AnObjectIsPutAtItsAnchorOfTheNinePlusItsOffsetScaledByTheAspect()
	{
		Engine.SetScreen(960, 640);
		Camera gui = Scenes.GuiCamera(new Vector3(0f, 0f, 100f));
		// UPPER_LEFT, UPPER_MIDDLE, UPPER_RIGHT, MIDDLE_LEFT, LOWER_LEFT, LOWER_MIDDLE, LOWER_RIGHT, MIDDLE_RIGHT, MIDDLE
		float[,] corners = { { -480, 320 }, { 0, 320 }, { 480, 320 }, { -480, 0 }, { -480, -320 }, { 0, -320 }, { 480, -320 }, { 480, 0 }, { 0, 0 } };
		for (int i = 0; i < 9; i++)
		{
			// Fitted calls set before it returns, so the lambda reads this loop's i; the cast
			// follows the anchor order listed above.
			GameObject go = Fitted(gui, h => { h.anchorType = (ResolutionHandler.E_ANCHOR_TYPE)i; h.offsetFromAnchor = new Vector3(10f, -20f, 0f); });
			// (3:2) / (2:3) = 2.25
			AssertAt(corners[i, 0] + 22.5f, corners[i, 1] - 45f, 2.25f, go);
		}
	}

	[Fact]
	public void ScreenFit_FrozenYKeepsItsHeightOrPlaceAndDontResizeOnlyShutsDown()
	{
		Engine.SetScreen(480, 800);
		Camera gui = Scenes.GuiCamera(new Vector3(0f, 0f, 100f));
		GameObject hidden = new GameObject("Hidden");
		// (3:5) / (2:3) = 0.9
		GameObject frozenScale = Fitted(gui, h => { h.FreezeYScale = true; h.shutdown = new[] { hidden }; });
		// Only x is scaled; y keeps 1.
		Assert.Equal(0.9f, frozenScale.transform.localScale.x, 3);
		Assert.Equal(1f, frozenScale.transform.localScale.y, 3);
		// The objects in shutdown are deactivated.
		Assert.False(hidden.active);
		GameObject frozenMove = Fitted(gui, h => { h.FreezeYMove = true; h.offsetFromAnchor = new Vector3(10f, 10f, 0f); });
		// The default anchor is the left edge: x is −240 + 10 × 0.9 = −231, and y keeps the
		// object's own 50.
		AssertAt(-240f + 9f, 50f, 0.9f, frozenMove);
		hidden.active = true;
		GameObject left = Fitted(gui, h => { h.DontResize = true; h.shutdown = new[] { hidden }; });
		// DontResize leaves place and scale as they were, yet still deactivates the shutdown list.
		AssertAt(0f, 50f, 1f, left);
		Assert.False(hidden.active);
	}

	[Fact]
	public void ScreenFit_TheLordScalesByTheAspectKeepsBlackMasksToTheirEdgesAndLeavesLandscapeAlone()
	{
		Engine.SetScreen(480, 800);
		Scenes.GuiCamera(new Vector3(0f, 0f, 100f));
		GameObject bottom = Lorded("Blackmask Bottom", -350f, l => { });
		GameObject top = Lorded("Blackmask Top", 350f, l => { });
		GameObject menus = Lorded("Menus", 0f, l => l.disable = true);
		GameObject landscape = Lorded("Landscape", 0f, l => l.isLandscape = true);
		// (3:5) / (2:3) = 0.9 of 100 px: the bottom mask's lower edge stays at -400, the top's upper edge at 400
		AssertAt(0f, -355f, 90f, bottom);
		AssertAt(0f, 355f, 90f, top);
		// Disabled objects are scaled all the same, then deactivated.
		Assert.Equal(90f, menus.transform.localScale.x, 3);
		Assert.False(menus.active);
		AssertAt(0f, 0f, 100f, landscape);
	}

	// an object at (0, 50) on the GUI whose ResolutionHandler's inspector values are set, then woken as a scene wakes it
	static GameObject Fitted(Camera gui, Action<ResolutionHandler> set)
	{
		// Created inactive so the handler wakes only when go.active is set, after set has filled
		// in its fields.
		GameObject go = new GameObject("Fitted") { active = false };
		go.transform.position = new Vector3(0f, 50f, 100f);
		ResolutionHandler handler = go.AddComponent<ResolutionHandler>();
		handler.guiCamera = gui;
		// Tests that name no objects to shut down get an empty list.
		handler.shutdown = new GameObject[0];
		set(handler);
		go.active = true;
		return go;
	}

	// a drawn object 100 px square at (0, y) with a ResolutionLord
	static GameObject Lorded(string name, float y, Action<ResolutionLord> set)
	{
		GameObject go = new GameObject(name) { active = false };
		// Menus is the one object left without a drawn look.
		if (name != "Menus")
			Scenes.Look(go);
		go.transform.position = new Vector3(0f, y, 100f);
		go.transform.localScale = new Vector3(100f, 100f, 1f);
		set(go.AddComponent<ResolutionLord>());
		go.active = true;
		return go;
	}

	static void AssertAt(float x, float y, float scale, GameObject go)
	{
		Assert.Equal(x, go.transform.position.x, 2);
		Assert.Equal(y, go.transform.position.y, 2);
		Assert.Equal(scale, go.transform.localScale.x, 3);
		Assert.Equal(scale, go.transform.localScale.y, 3);
	}
}
