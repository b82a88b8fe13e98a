/*
 * Serializable record of one challenge step: its description, the text mesh showing it, a
 * highlight object, its parent and a completion flag.
 */
using System;
using UnityEngine;

[Serializable]
public class ChallengeStep
{
	public string challengeStepDescription;

	public TextMesh challengeStepBackground;

	public GameObject challengeStepHighlight;

	public GameObject parent;

	public bool completed;

	public ChallengeStep (GameObject parentObject, string desc, TextMesh bg)
	{
		challengeStepDescription = desc;
		challengeStepBackground = bg;
		parent = parentObject;
		completed = false;

		// Writes the description to the text mesh at once, so a null bg throws here.
		bg.text = desc;
	}
}
