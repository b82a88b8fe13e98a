/*
 * Runs a character selection screen. Start makes sure Global holds a PlayerPreferencesRevamp.
 * StartChars then shows a splash for three seconds before revealing either the male or the female
 * group of three characters. ChangeChar moves an index kept between 0 and 2, and
 * HighlightCharacter uses that index to pan the main camera and pick the highlighted character.
 * ChangeSex swaps which group is visible. Confirming opens a popup whose yes or no answer is
 * stored in PlayerPrefs before the highlighted character is saved and the preload level is loaded.
 */
using UnityEngine;
using System.Collections;

public class CharacterChooserManager : MonoBehaviour
{
	[SerializeField] public Camera mainCamera;
	[SerializeField] public Camera guiCamera;
	
	public GameObject message;
	public GameObject popup;
	public GameObject males, females;
	public GameObject OKey, Confirm, CG, PPP;
	public GameObject firstMale, secondMale, thirdMale;
	public GameObject firstFemale, secondFemale, thirdFemale;
	
	public PlayerPreferencesRevamp playerPreferences;
	public GameObject masks;
	public Vector3 displayPosition;
	public Vector3 hidePosition;
	
	/// <summary>
	/// Only the x of each entry is used, indexed by _currentCharacterIdx, so at least three entries
	/// are needed.
	/// </summary>
	public Vector3[] cameraPositions;	
	public Vector3 popupDest;
	public float time;
	
	public GameObject Splash;
	public Texture Splash1;
	public Texture Splash2;
	public Texture Splash3;
	
	public TextMesh tname;
	
	private int _touchCounter;
	
	/// <summary>
	/// Chooses which member of each male/female pair GetCharacterAt returns.
	/// </summary>
	private bool _displayingMales;
	
	public GameObject _highlightedCharacter;
	
	private Vector2 _beginTouchPos;
	
	private Vector2 _endTouchPos;
	
	private bool _fingerMoved;
	
	/// <summary>
	/// Index 0 to 2 within the visible group; Start sets it to 1, the middle character.
	/// </summary>
	private int _currentCharacterIdx;
	
	/// <summary>
	/// Non-null only while the on-screen keyboard is open; Update polls it and SetName clears it.
	/// </summary>
	private TouchScreenKeyboard _kb;
	
	private string _debug;
	
	public PlayerPreferencesRevamp playerPrefs 
	{ 
		get
		{
			return playerPreferences;
		} 
	}
	
	/// <summary>
	/// Stays false until InitializeCharacters runs, and becomes false again in ConfirmSelection;
	/// while it is false, HighlightCharacter does nothing.
	/// </summary>
	private bool _acceptInput;
	public bool AcceptInput 
	{ 
		get 
		{
			return _acceptInput;
		} 
	}
	
	// Use this for initialization
	void Start()
	{
		if(Global.playerPrefsRevamp == null){
			// The instance is created only once and then reused from Global on later visits to
			// this screen.
			Global.playerPrefsRevamp = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();
		}
		playerPreferences = Global.playerPrefsRevamp;
		
		IABAndroid.restoreTransactions();
		
		// The id returns to this default each time the screen starts; GUIOpenKeyboard opens the
		// keyboard prefilled with it.
		playerPreferences.id = ("Player1");
		
		Application.targetFrameRate = Global.TARGET_FRAME_RATE;
		
		_displayingMales = true;
		_currentCharacterIdx = 1;
		StartCoroutine("StartChars");
	}
	
	private void Update(){
		// Waiting for done means SetName runs once, after the user finishes typing.
		if (_kb != null && _kb.done){
			SetName();
		}
	}
	
	IEnumerator StartChars(){
		
		Splash.GetComponent<MeshRenderer>().material.color = new Color(0.8f, 0.8f, 0.8f, 1);
		Splash.GetComponent<MeshRenderer>().material.mainTexture = Splash3;			
		Splash.active = true;
				
		InitializeAnimations();
		CrossFadeAnimation(firstMale, "Idle01");
		CrossFadeAnimation(secondMale, "Idle01");
		CrossFadeAnimation(thirdMale, "Idle01");
		CrossFadeAnimation(firstFemale, "Idle01");
		CrossFadeAnimation(secondFemale, "Idle01");
		CrossFadeAnimation(thirdFemale, "Idle01");
		
		StartCoroutine(RandomIdleAnimations());
		
		// The splash stays up for three seconds while the idle animations start behind it.
		yield return new WaitForSeconds(3);				
		Splash.SetActiveRecursively(false);
				
		OKey.SetActiveRecursively(true);
		CG.SetActiveRecursively(true);
		Confirm.SetActiveRecursively(false);
		
		InitializeCharacters();
		
		this.message.active = false;
	}
	
	
	
	void SetName(){
		string _name = _kb.text;
		
		// Longer names are cut to their first 15 characters; a 20-character name keeps characters
		// 0 to 14.
		if(_name.Length > 15){
			_name = _kb.text.Substring(0, 15);
		}
		
		playerPreferences.id = _name;
		
		tname.text = _name;
		// Clearing the keyboard stops Update from calling SetName again on later frames.
		_kb = null;
	}
	
	private void GUIGenderButton(){
		ChangeSex();
	}
	
	public void GUIOpenKeyboard(){
		Debug.Log("OK");
		_kb = TouchScreenKeyboard.Open(playerPreferences.id, TouchScreenKeyboardType.Default, false);		
	}
	private void GUIConfirmButton(){
		ConfirmSelection();
	}
	
	private void InitializeCharacters()
	{
		_acceptInput = true;	
		
		masks.SetActiveRecursively(true);
		Confirm.SetActiveRecursively(false);
		CG.SetActiveRecursively(true);
		
		// Starts on the middle character, matching _currentCharacterIdx = 1; ActivateMales or
		// ActivateFemales below highlights again from the index.
		_highlightedCharacter = _displayingMales ? secondMale : secondFemale;
		
		CrossFadeAnimation(firstMale, "Idle01");
		CrossFadeAnimation(secondMale, "Idle01");
		CrossFadeAnimation(thirdMale, "Idle01");
		CrossFadeAnimation(firstFemale, "Idle01");
		CrossFadeAnimation(secondFemale, "Idle01");
		CrossFadeAnimation(thirdFemale, "Idle01");
		
		StartCoroutine(RandomIdleAnimations());
		
		ActivateMales(_displayingMales);
		ActivateFemales(!_displayingMales);
	}
	
	private void InitializeAnimations()
	{
		// Idle01 sits on base layer 0, and Idle02 and Idle03 on layer 1, so the random variants
		// blend over the base idle when they are cross-faded in.
		this.ChangeAnimationLayer(firstMale, "Idle01", 0);
		this.ChangeAnimationLayer(firstMale, "Idle02", 1);
		this.ChangeAnimationLayer(firstMale, "Idle03", 1);
		
		this.ChangeAnimationLayer(secondMale, "Idle01", 0);
		this.ChangeAnimationLayer(secondMale, "Idle02", 1);
		this.ChangeAnimationLayer(secondMale, "Idle03", 1);
		
		this.ChangeAnimationLayer(thirdMale, "Idle01", 0);
		this.ChangeAnimationLayer(thirdMale, "Idle02", 1);
		this.ChangeAnimationLayer(thirdMale, "Idle03", 1);
		
		this.ChangeAnimationLayer(firstFemale, "Idle01", 0);
		this.ChangeAnimationLayer(firstFemale, "Idle02", 1);
		this.ChangeAnimationLayer(firstFemale, "Idle03", 1);
		
		this.ChangeAnimationLayer(secondFemale, "Idle01", 0);
		this.ChangeAnimationLayer(secondFemale, "Idle02", 1);
		this.ChangeAnimationLayer(secondFemale, "Idle03", 1);
		
		this.ChangeAnimationLayer(thirdFemale, "Idle01", 0);
		this.ChangeAnimationLayer(thirdFemale, "Idle02", 1);
		this.ChangeAnimationLayer(thirdFemale, "Idle03", 1);
	}
	
	private IEnumerator RandomIdleAnimations() {
		
		while(true){
			// Random.Range with int arguments excludes the upper bound, so this picks Idle01,
			// Idle02 or Idle03 every five seconds.
			CrossFadeAnimation(_highlightedCharacter, "Idle0" + UnityEngine.Random.Range(1,4));
			
			yield return new WaitForSeconds(5);
		}
	}
	
	private GameObject GetCharacterAt(int idx)
	{
		// Index 0, 1 or 2 maps to first, second or third of the visible group; any other index
		// logs an error and returns null.
		switch(idx)
		{
		case 0:
			return _displayingMales ? firstMale : firstFemale;
		case 1:
			return _displayingMales ? secondMale : secondFemale;
		case 2:
			return _displayingMales ? thirdMale : thirdFemale;
		default:
			MyDebug.LogError("Current character not found... " + idx);
			return null;
		}
	}
	
	private void HighlightCharacter(GameObject character)
	{
		if(_acceptInput)
		{
			
			// CENTERS CAMERA ON CURRENT CHARACTER
			Vector3 position = mainCamera.transform.position;
			// Only x changes, so the camera keeps its height and depth while iTween slides it over
			// 2 seconds.
			position.x = cameraPositions[_currentCharacterIdx].x;
			
			iTween.MoveTo(mainCamera.transform.gameObject, position, 2);
			
			UpdateHighlightedCharacter(_currentCharacterIdx);
		}
	}
	
	private void UpdateHighlightedCharacter(int highlightedCharacterIdx)
	{		
		// The old character's children go back to layer 0 before the new one is selected; without
		// this step the previous character would keep layer 26.
		this.activateShadows(false);
		
		_highlightedCharacter = GetCharacterAt(highlightedCharacterIdx);
		
		this.activateShadows(true);
	}
	
	private void activateShadows(bool val)
	{
		if(_highlightedCharacter == null){
			return;
		}
		
		int layer = 26;
		if(!val){
			layer = 0;
		}
		
		// Iterating a Transform visits only direct children, so deeper descendants keep their
		// layer.
		foreach(Transform child in _highlightedCharacter.transform){
			child.gameObject.layer = layer;
		}		
	}
	
	private void ConfirmSelection()
	{
		// Blocks further camera panning and highlighting while the popup is shown.
		_acceptInput = false;
		
		ShowSocialPopup();
	}
	
	private void ShowSocialPopup()
	{
		masks.SetActiveRecursively(false);
		
		popup.SetActiveRecursively(true);
		
		iTween.MoveTo(popup, popupDest, time);
	}
	
	private void GUIPopupYes()
	{
		// Both sharing flags are always set together: 1 for yes, 0 for no.
		PlayerPrefs.SetInt("AllowFB", 1);
		PlayerPrefs.SetInt("AllowTWT", 1);
		
		LoadRoom();
	}
	
	private void GUIPopupNo()
	{
		PlayerPrefs.SetInt("AllowFB", 0);
		PlayerPrefs.SetInt("AllowTWT", 0);
		
		LoadRoom();
	}
	
	private void LoadRoom()
	{
		popup.SetActiveRecursively(false);
		
		// The highlighted character is saved first, then startResourceManager runs, and then the
		// preferences are saved.
		this.playerPreferences.SaveCharacter(_highlightedCharacter);
		
		playerPreferences.startResourceManager();
		
		playerPreferences.Save();
		
		Splash.GetComponent<MeshRenderer>().material.mainTexture = Splash3;
		Splash.active = true;
		
		Resources.UnloadUnusedAssets();
		
		// The ramp name is set before level_preload is loaded.
		GameprayData.RAMP_NAME = "megaramp_quarto";
		
		Application.LoadLevel("level_preload");
	}
	
	private GameObject GetChildWithName(GameObject obj, string childName)
	{
		 // GetComponentsInChildren includes obj itself and active descendants; the first name
		 // match wins, and null means no match.
		 Transform[] children = obj.GetComponentsInChildren<Transform>();
		 foreach (Transform child in children)
		 {
			if (child.name.Equals(childName)) 
				return child.gameObject;
		 }
		 
		 return null;
	}
	
	private void ChangeSex()
	{		 
		_displayingMales = !_displayingMales;
		
		// The chosen gender is written to the preferences on each toggle.
		playerPreferences.isMale = _displayingMales;			
		
		ActivateMales(_displayingMales);
		ActivateFemales(!_displayingMales);
	}
	
	private void ActivateMales(bool activate)
	{
		if(activate)
		{
			males.gameObject.SetActiveRecursively(true);
			// Plays animation 0 on the CG sprite for males; the female branch plays 1.
			CG.GetComponent<PackedSprite>().PlayAnim(0);
			
			males.transform.localPosition = displayPosition;
			
			// The index carries over between groups, so index 2 shows thirdFemale after switching
			// from thirdMale.
			HighlightCharacter(this.GetCharacterAt(_currentCharacterIdx));
		} else 
		{
			// The group is moved away before it is deactivated.
			males.transform.localPosition = hidePosition;
			males.gameObject.SetActiveRecursively(false);
		}
	}
	
	private void ActivateFemales(bool activate)
	{
		if(activate)
		{
			females.gameObject.SetActiveRecursively(true);
			CG.GetComponent<PackedSprite>().PlayAnim(1);
			
			females.transform.localPosition = displayPosition;
			
			HighlightCharacter(this.GetCharacterAt(_currentCharacterIdx));
		} else
		{
			females.transform.localPosition = hidePosition;
			females.gameObject.SetActiveRecursively(false);
		}		
	}
	
	public void CrossFadeAnimation(GameObject obj, string animationName)
    {
        // Missing components or clips are logged instead of throwing; a found clip cross-fades in
        // over 1 second.
        if(obj.animation != null && obj.animation[animationName] != null)
        {
			obj.animation.CrossFade(animationName, 1);
		} else
		{
			MyDebug.LogError("Animation \"" + animationName + " of " + obj.transform.name + "\" not found!");
		}
	}
	
	public void ChangeAnimationLayer(GameObject obj, string animationName, int layer)
    {
        if(obj.animation[animationName] != null)
        {
			obj.animation[animationName].layer = layer;
		} else
		{
			MyDebug.LogError("Animation \"" + animationName + " of " + obj.transform.name + "\" not found!");
		}
	}
		
	/// <summary>
	/// true steps down and false steps up; the clamp stops at the ends without wrapping, so index 2
	/// stepping up stays at 2.
	/// </summary>
	public void ChangeChar(bool dir){
			 
		 if(dir){
			_currentCharacterIdx--;
		 } else {
	 		_currentCharacterIdx++;
		 }
		 
		 _currentCharacterIdx = Mathf.Clamp(_currentCharacterIdx, 0, 2);
		 
		 HighlightCharacter(this.GetCharacterAt(_currentCharacterIdx));
		
	}
	
	public GameObject GetHLChar(){
		return _highlightedCharacter;
	}
}
