/*
 * Shows the name, side and rotation of a landed trick on three text meshes and, in tutorial mode,
 * animates a finger along the swipes that perform a trick. DisplayTrick maps an animation name to
 * a display name through GetTrickRealName and derives a BS/FS label from the rotation direction
 * and the mirror setting. DisplayTrickTutorial looks up a list of swipe directions that a
 * coroutine plays one after another. Each step starts an iTween move whose completion callback,
 * AnimationEnded, clears _shouldWait so the coroutine can advance. _trickUsesMoreThanOneFinger
 * selects the one-finger or two-finger object and is read again when hiding, so the same object
 * that was shown gets hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class DisplayTricksManager : MonoBehaviour {

	/// <summary>
	/// Filled by DisplayTrick and emptied by ShowText(true) and ClearText; Start tints
	/// trickRotation's material with trickRotationColor.
	/// </summary>
	public TextMesh trickName;
	public TextMesh trickRotation;
	public TextMesh trickDirection;
	public Color trickRotationColor = Color.green;
	/// <summary>
	/// oneFinger is used for single-swipe tricks and twoFingers for sequences of more than one
	/// swipe; leftFinger and rightFinger are only ever deactivated, by ShowReleaseMessage.
	/// </summary>
	public GameObject oneFinger = null;
	public GameObject twoFingers = null;
	public GameObject leftFinger = null;
	public GameObject rightFinger = null;
	/// <summary>
	/// Parent object toggled recursively by HideMessage and the Hold/Release methods; messageText
	/// carries the word shown.
	/// </summary>
	public GameObject messages = null;
	public TextMesh messageText = null;
	/// <summary>
	/// Markers placed at the start and end of each swipe, shown and hidden together with the
	/// finger.
	/// </summary>
	public GameObject beginPosTrace = null;
	public GameObject endPosTrace = null;
	/// <summary>
	/// Origins to which the GetFinalPos offset is added, so the finger and the trace can sit in
	/// different places yet move by the same displacement.
	/// </summary>
	public Vector3 fingerStartingPosition = Vector3.zero;
	public Vector3 traceStartingPosition = Vector3.zero;

	
	/// <summary>
	/// True while a multi-swipe sequence plays; set by ShowAnimation(array) and reset when the
	/// coroutine finishes its loop.
	/// </summary>
	bool _trickUsesMoreThanOneFinger = false;
	
	/// <summary>
	/// Handshake flag: set when a swipe tween starts and cleared by AnimationEnded; the coroutine
	/// polls it to know when to start the next swipe.
	/// </summary>
	bool _shouldWait = false;
	
	
	private static DisplayTricksManager _instance = null;
	/// <summary>
	/// Returns the last instance whose constructor ran, because the constructor stores this in
	/// _instance.
	/// </summary>
	public static DisplayTricksManager instance {
		get {
			if (_instance == null) {
				_instance = new DisplayTricksManager();
			}
			return _instance;
		}
	}
	
	
	public DisplayTricksManager()
	{
		_instance = this;
	}
	
	
	// Use this for initialization
	void Start () {
		// Hides the finger and trace renderers so that nothing is drawn until a tutorial swipe
		// runs.
		trickRotation.transform.renderer.material.color = trickRotationColor;
		oneFinger.transform.renderer.enabled = false;
		twoFingers.transform.renderer.enabled = false;
		beginPosTrace.transform.renderer.enabled = false;
		endPosTrace.transform.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void ShowText(bool show)
	{
		// Texts are emptied only when showing, so stale trick text never reappears; hiding
		// deactivates the objects and keeps their text.
		if (show) {
			trickName.text = string.Empty;
			trickDirection.text = string.Empty;
			trickRotation.text = string.Empty;
		}
		trickName.transform.gameObject.active = show;
		trickDirection.transform.gameObject.active = show;
		trickRotation.transform.gameObject.active = show;
	}
	
	public void DisplayTrick(string animationNameOfTrick, TrickManagerV2.E_ROTATION_DIRECTION rotationDir, float rotationDegrees)
	{
		
		// CW without mirroring gives "BS", CW with mirroring gives "FS", CCW with mirroring gives
		// "BS" and CCW without gives "FS"; mirroring flips the label to match the mirrored
		// animation.
		string trickDir = ((rotationDir == TrickManagerV2.E_ROTATION_DIRECTION.CW && !GamePlayManager.instance.MirrorAnimations) || (rotationDir == TrickManagerV2.E_ROTATION_DIRECTION.CCW && GamePlayManager.instance.MirrorAnimations)) ? "BS" : "FS";
		// Takes the absolute value and truncates it, so -360.7 becomes " 360"; the leading space
		// separates it from the direction text.
		string trickRotate = " " + ((int)Mathf.Abs(rotationDegrees));
		
		MyDebug.Log("Getting trick name for " + animationNameOfTrick);
		
		
		string trickname = GetTrickRealName(animationNameOfTrick);
		// An unknown animation clears all three texts. A zero rotation shows only the name, for
		// example "Kickflip" for Kickflip_edited at 0 degrees.
		if (trickname.Length > 0) {
			this.trickName.text = trickname;
			this.trickDirection.text = Mathf.Abs(rotationDegrees) > 0 ? trickDir : string.Empty;
			this.trickRotation.text = Mathf.Abs(rotationDegrees) > 0 ? trickRotate : string.Empty;	
		}else{
			this.trickName.text = string.Empty;
			this.trickRotation.text = string.Empty;
			this.trickDirection.text = string.Empty;
		}
		
	}
	
	public string GetTrickRealName(string trickName)
	{
		// The table is rebuilt on every call. Keys are exact, case-sensitive animation names, and
		// several keys share one display name (the Qtr and Bike variants), so the mapping cannot
		// be reversed.
		Dictionary<string, string> realNames = new Dictionary<string, string>()
		{
			{"Nollie_edited", "Nollie"},
			{"Nollie_Kickflip_edited", "Nollie Kickflip"},
			{"PopShuveIt_edited", "Pop Shove It"},
			{"Heelflip_edited", "Heelflip"},
			{"Ollie_edited", "Ollie"},
			{"Kickflip_edited", "Kickflip"},
			{"FS_PopShuveIt_edited", "FS Pop Shove It"},
			{"Nollie_Heelflip_edited", "Nollie Heelflip"},
			{"Treflip_edited", "Tre Flip"},
			{"Kickflip_Varial_edited", "Kickflip Varial"},
			{"Heelflip_Varial_edited", "Heelflip Varial"},
			{"Nollie_Kickflip_Varial_edited", "Nollie Kickflip Varial"},
			{"Nollie_Heelflip_Varial_edited", "Nollie Heelflip Varial"},
			{"Nollie_PopShuveIt_edited", "Nollie Pop Shove It"},
			{"Nollie_FS_ShuveIt_edited", "Nollie FS Pop Shove It"},
			{"Frontflip_edited", "Frontflip"},
			{"Backflip_edited", "Backflip"},
			{"Backflip_Bike_edited", "Backflip"},
			{"Frontflip_Bike_edited", "Frontflip"},
			{"Double_Backflip_Bike_edited", "Double Backflip"},
			{"Double_Frontflip_Bike_edited", "Double Frontflip"},
			{"Flair_edited", "Flair"},
			
			{"Nollie_Qtr_edited", "Nollie"},
			{"Nollie_Kickflip_Qtr_edited", "Nollie Kickflip"},
			{"PopShuveIt_Qtr_edited", "Pop Shove It"},
			{"Heelflip_Qtr_edited", "Heelflip"},
			{"Ollie_Qtr_edited", "Ollie"},
			{"Kickflip_Qtr_edited", "Kickflip"},
			{"FS_PopShuveIt_Qtr_edited", "FS Pop Shove It"},
			{"Nollie_Heelflip_Qtr_edited", "Nollie Heelflip"},
			{"Treflip_Qtr_edited", "Tre Flip"},
			{"Kickflip_Varial_Qtr_edited", "Kickflip Varial"},
			{"Heelflip_Varial_Qtr_edited", "Heelflip Varial"},
			{"Nollie_Kickflip_Varial_Qtr_edited", "Nollie Kickflip Varial"},
			{"Nollie_Heelflip_Varial_Qtr_edited", "Nollie Heelflip Varial"},
			{"Nollie_PopShuveIt_Qtr_edited", "Nollie Pop Shove It"},
			{"Nollie_FS_ShuveIt_Qtr_edited", "Nollie FS Pop Shove It"},
			
			
			{"Indy", "Indy"},
			{"Backside_Grab", "Backside Air"},
			{"Frontside", "Frontside"},
			{"Nosegrab", "Nose Grab"},
			{"Tailgrab", "Tail Grab"},
			{"Mute", "Mute"},
			{"Stalefish", "Stalefish"},

			{"BS_Grab_Method", "Method"},
			{"BS_Grab_Melon", "Melon"},
			{"Lien_crossbone", "Crossbone"},
			{"Indy_Tuck_Knee", "Indy Tuck Knee"},
			{"Indy_Nosebone", "Indy Nosebone"},
			{"Mute_Body_Varial", "Mute Body Varial"},
			{"Mute_Japan", "Japan"},
			{"Mute_Stiffy", "Mute Stiffy"},
			{"Mute_Nosebone", "Mute Nosebone"},
			{"Tailgrab_Nosebone", "Tail Grab Nosebone"},
			{"Stalefish_Tuck_Knee", "Stalefish Tuck Knee"},
			{"Stalefish_nosebone", "Stalefish Nosebone"},
			{"Mute_Body_Varial_edited", "Mute Body Varial"},
			{"No_Footer", "No Footer"},
			{"Superman", "Superman"},
			{"SupermanSitgrab", "Superman Seat Grab"},
			{"TurnDown", "Turn Down"},
			{"LookBack", "Look Back"},
			{"Tobbogan", "Toboggan"},
			{"FrontPegGrab", "Front Peg Grab"},
			{"Invert", "Invert"},
			{"NacNacSeatGrab", "Nac-Nac Seat Grab"},
			{"Xup", "X-Up"},
			{"Suicide_OneHand", "Suicide No Hander"},
			{"CanCan", "Can-Can"},
			{"TuckNoHander", "Tuck No Hander"},
			{"TuckNoHander_OneFoot", "Tuck No Hander One Foot"},
			{"Barspin", "Barspin"},
			{"Tailwhip", "Tailwhip"},
			{"Nothing", "Nothing"},
			{"No_Footer_OneHand", "No Footer One Hand"},
			{"Superman_NoHander", "Superman No Hander"},
			{"SupermanSitgrab_OneHand", "Superman Seat Grab One Hand"},
			{"TurnDown_OneHand", "Turn Down One Hand"},
			{"LookBack_OneHand", "Look Back One Hand"},
			{"LookBack_OneFoot", "Look Back One Foot"},
			{"Toboggan_OneHand", "Toboggan One Hand"},
			{"Toboggan_OneFoot", "Toboggan One Foot"},
			{"FrontPegGrab_OneHand", "Front Peg Grab One Hand"},
			{"FrontPegGrab_OneFoot", "Front Peg Grab One Foot"},
			{"Invert_OneHand", "Invert One Hand"},
			{"Invert_OneFoot", "Invert One Foot"},
			{"NacNacSeatGrab_OneHand", "Nac Nac Seat Grab One Hand"},
			{"Xup_OneHand", "X-Up One Hand"},
			{"Xup_OneFoot", "X-Up One Foot"},
			{"CanCan_OneHand", "Can Can One Hand"},
			{"Tailwhip_OneHand", "Tailwhip One Hand"}
			
		};

		// A missing key yields an empty string, which DisplayTrick treats as no trick; a null name
		// makes ContainsKey throw ArgumentNullException.
		return realNames.ContainsKey(trickName) ? realNames[trickName] : string.Empty;
	}

	public void DisplayTrickTutorial(string trickName)
	{
		
		// Outside tutorial mode this returns before building the table or hiding any message.
		if (!Global.TUTORIAL_MODE) {
			return;	
		}
		
			
		// Each entry lists the swipes in the order they are played. One entry uses oneFinger and
		// more than one uses twoFingers. Names absent from this table, such as Frontside or the
		// Bike flips, show no animation.
		Dictionary<string, TrickManagerV2.E_SWIPE_DIRECTION[]> swipes = new Dictionary<string, TrickManagerV2.E_SWIPE_DIRECTION[]>()
		{

			{"Nollie_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.S}},
			{"Nollie_Kickflip_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.SE}},
			{"PopShuveIt_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.E}},
			{"Heelflip_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NE}},
			{"Ollie_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.N}},
			{"Kickflip_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NW}},
			{"FS_PopShuveIt_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.W}},
			{"Nollie_Heelflip_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.SW}},
			{"Treflip_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.E, TrickManagerV2.E_SWIPE_DIRECTION.E}},
			{"Kickflip_Varial_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.SW, TrickManagerV2.E_SWIPE_DIRECTION.NW}},
			{"Heelflip_Varial_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.SE, TrickManagerV2.E_SWIPE_DIRECTION.NE}},
			{"Nollie_Kickflip_Varial_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NE, TrickManagerV2.E_SWIPE_DIRECTION.SE}},
			{"Nollie_Heelflip_Varial_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NW, TrickManagerV2.E_SWIPE_DIRECTION.SW}},
			{"Frontflip_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.N, TrickManagerV2.E_SWIPE_DIRECTION.N}},
			{"Backflip_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.E, TrickManagerV2.E_SWIPE_DIRECTION.S}},
			
			{"Nollie_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.S}},
			{"Nollie_Kickflip_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.SE}},
			{"PopShuveIt_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.E}},
			{"Heelflip_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NE}},
			{"Ollie_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.N}},
			{"Kickflip_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NW}},
			{"FS_PopShuveIt_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.W}},
			{"Nollie_Heelflip_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.SW}},
			{"Treflip_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.E, TrickManagerV2.E_SWIPE_DIRECTION.E}},
			{"Kickflip_Varial_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.SW, TrickManagerV2.E_SWIPE_DIRECTION.NW}},
			{"Heelflip_Varial_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.SE, TrickManagerV2.E_SWIPE_DIRECTION.NE}},
			{"Nollie_Kickflip_Varial_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NE, TrickManagerV2.E_SWIPE_DIRECTION.SE}},
			{"Nollie_Heelflip_Varial_Qtr_edited", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NW, TrickManagerV2.E_SWIPE_DIRECTION.SW}},
			
			{"Indy", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.E}},
			{"Backside_Grab", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NE}},
			{"Nosegrab", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.N}},
			{"Tailgrab", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.S}},
			{"Mute", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.W}},
			{"Stalefish", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.SW}},
			
			{"BS_Grab_Method", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NE, TrickManagerV2.E_SWIPE_DIRECTION.SW}},
			{"BS_Grab_Melon", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NE, TrickManagerV2.E_SWIPE_DIRECTION.S}},
			{"Lien_crossbone", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.NE, TrickManagerV2.E_SWIPE_DIRECTION.W}},
			{"Indy_Tuck_Knee", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.E, TrickManagerV2.E_SWIPE_DIRECTION.N}},
			{"Indy_Nosebone", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.E, TrickManagerV2.E_SWIPE_DIRECTION.S}},
			{"Mute_Body_Varial", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.W, TrickManagerV2.E_SWIPE_DIRECTION.N}},
			{"Mute_Japan", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.W, TrickManagerV2.E_SWIPE_DIRECTION.S}},
			{"Mute_Stiffy", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.W, TrickManagerV2.E_SWIPE_DIRECTION.E}},
			{"Mute_Nosebone", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.W, TrickManagerV2.E_SWIPE_DIRECTION.W}},
			{"Tailgrab_Nosebone", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.S, TrickManagerV2.E_SWIPE_DIRECTION.N}},
			
			{"No_Footer", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.S}},
			{"Xup", new TrickManagerV2.E_SWIPE_DIRECTION[]{TrickManagerV2.E_SWIPE_DIRECTION.N}}
			
		};

		// The message is hidden even when the name has no entry, so any Hold/Release prompt is
		// cleared whenever a tutorial trick is requested.
		HideMessage();
		if (swipes.ContainsKey(trickName)) {
			ShowAnimation(swipes[trickName]);	
		}
	}
	
	void ShowAnimation(TrickManagerV2.E_SWIPE_DIRECTION[] trickDir)
	{
		// This must be set before StartCoroutine, because the coroutine's first step runs
		// synchronously inside that call and reads the flag to choose the finger.
		_trickUsesMoreThanOneFinger = trickDir.Length > 1;
		StartCoroutine(ShowAnimationAux(trickDir));
	}
	
	IEnumerator ShowAnimationAux(TrickManagerV2.E_SWIPE_DIRECTION[] trickDir)
	{
		// Each swipe starts its tween and then polls every 0.1 s until AnimationEnded clears
		// _shouldWait, so a two-swipe trick takes about 2 s plus polling delay. If the callback
		// never arrives, the loop never exits.
		foreach (TrickManagerV2.E_SWIPE_DIRECTION dir in trickDir) {
			// This sets _shouldWait synchronously, so the while check below already sees true on
			// the first pass.
			ShowAnimation(dir);
			while (_shouldWait) {
				yield return new WaitForSeconds(0.1f);		
			}	
		}
		// Reset after the last swipe's callback has run, so the next single-swipe trick uses
		// oneFinger and ClearImage hides the right object.
		_trickUsesMoreThanOneFinger = false;
		
		// Waits one more frame before the coroutine ends.
		yield return 1;
	}
	
	void ShowAnimation(TrickManagerV2.E_SWIPE_DIRECTION trickDir)
	{
		
		
		// Set before the tween starts, so the waiting loop cannot slip past before AnimationEnded
		// runs.
		_shouldWait = true;
		GameObject finger = _trickUsesMoreThanOneFinger ? twoFingers : oneFinger;
		// Both positions are reset at every step, so each swipe starts from the same point rather
		// than where the previous one ended.
		finger.transform.position = fingerStartingPosition;
		beginPosTrace.transform.position = traceStartingPosition;
		Vector3 finalPos = GetFinalPos(trickDir);
		// For NE with a trace origin of (10,0,0), the end marker lands at (50,40,0).
		endPosTrace.transform.position = finalPos + traceStartingPosition;
		// Both the active flag and the renderer are switched on, since Start and the hiding
		// methods only disable the renderer.
		finger.active = true;
		finger.transform.renderer.enabled = true;
		beginPosTrace.transform.renderer.enabled = true;
		endPosTrace.transform.renderer.enabled = true;
		// Moves the finger over 1 s to the displaced point, then calls AnimationEnded on this
		// component by name; renaming that method breaks the handshake.
		iTween.MoveTo(finger, iTween.Hash("time", 1.0f, "position", finalPos + fingerStartingPosition, "oncompletetarget", gameObject, "oncomplete", "AnimationEnded"));	
	}
	
	Vector3 GetFinalPos(TrickManagerV2.E_SWIPE_DIRECTION trickDir)
	{
		Vector3 pos = Vector3.zero;
		// Each axis offset is 40 units, so diagonal swipes are longer, about 56.6 units.
		float factor = 40;

		if (trickDir == TrickManagerV2.E_SWIPE_DIRECTION.N) {
			pos = new Vector3(0, factor, 0);
		}else if (trickDir == TrickManagerV2.E_SWIPE_DIRECTION.NE) {
			pos = new Vector3(factor, factor, 0);
		}else if (trickDir == TrickManagerV2.E_SWIPE_DIRECTION.E) {
			pos = new Vector3(factor, 0, 0);
		}else if (trickDir == TrickManagerV2.E_SWIPE_DIRECTION.SE) {
			pos = new Vector3(factor, -factor, 0);
		}else if (trickDir == TrickManagerV2.E_SWIPE_DIRECTION.S) {
			pos = new Vector3(0, -factor, 0);
		}else if (trickDir == TrickManagerV2.E_SWIPE_DIRECTION.SW) {
			pos = new Vector3(-factor, -factor, 0);
		}else if (trickDir == TrickManagerV2.E_SWIPE_DIRECTION.W) {
			pos = new Vector3(-factor, 0, 0);
		}else if (trickDir == TrickManagerV2.E_SWIPE_DIRECTION.NW) {
			pos = new Vector3(-factor, factor, 0);
		}
		return pos;
	}
	
	/// <summary>
	/// The tween's completion callback hides the finger and traces and releases the coroutine's
	/// wait.
	/// </summary>
	public void AnimationEnded()
	{
		GameObject finger = _trickUsesMoreThanOneFinger ? twoFingers : oneFinger;
		finger.transform.renderer.enabled = false;
		beginPosTrace.transform.renderer.enabled = false;
		endPosTrace.transform.renderer.enabled = false;
		_shouldWait = false;
	}
	
	public void ClearText()
	{
		this.trickName.text = string.Empty;
		this.trickRotation.text = string.Empty;
		this.trickDirection.text = string.Empty;
	}
	
	/// <summary>
	/// Hides the same objects as AnimationEnded but leaves _shouldWait unchanged, so a running
	/// sequence still waits for the tween's callback.
	/// </summary>
	public void ClearImage()
	{
		GameObject finger = _trickUsesMoreThanOneFinger ? twoFingers : oneFinger;
		finger.transform.renderer.enabled = false;
		beginPosTrace.transform.renderer.enabled = false;
		endPosTrace.transform.renderer.enabled = false;
	}
	
	public void HideMessage()
	{
		// Deactivates the message parent and all of its children.
		messages.SetActiveRecursively(false);
	}
	
	public void ShowHoldMessage()
	{
		
		// Prompts appear only in tutorial mode; outside it the call does nothing.
		if (!Global.TUTORIAL_MODE) {
			return;	
		}
		
		messages.SetActiveRecursively(true);
		messageText.text = "HOLD";
	}
	
	public void ShowReleaseMessage()
	{
		
		if (!Global.TUTORIAL_MODE) {
			return;	
		}
		
		messages.SetActiveRecursively(true);
		messageText.text = "RELEASE";
		// No method in this class reactivates leftFinger or rightFinger after this.
		leftFinger.active = false;
		rightFinger.active = false;
	}
}
