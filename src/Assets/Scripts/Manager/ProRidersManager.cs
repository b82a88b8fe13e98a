/*
 * Shows a pro rider's introduction before certain challenges. Start maps the current challenge
 * index to a speech key. On a match it keeps the panel's children hidden, hides the score display
 * and blocks dropping until ShowProRiderTalk runs; that method loads the rider model and bio and
 * opens the panel on the bio. Update turns taps on the GUI camera's buttons into paging through
 * translated speech lines, with _speechCounter as the shared line index. The play button hands
 * control to the play phase. ShowProRiderTalk relies on Start having set _proName.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProRidersManager : MonoBehaviour {

	//	members
    public Camera guiCamera;

	public GameObject topMask;
	public GameObject bottomMask;

	public GameObject playButton;
	public GameObject backButton;
	public GameObject nextButton;
	
	public GameObject nameMask;
	public GameObject bioBg;
	
	public GameObject textBubble;
    public TextMesh textSpeech;
    public TextMesh textBio1;
    public TextMesh textBio2;

    public Vector3 proPosition;
    public GameObject pro;
    private int _speechCounter = 0;
	
	/// <summary>
	/// The constructor assigns _instance, so this returns the most recently constructed component.
	/// </summary>
	public static ProRidersManager instance
	{ 
		get
		{
			if (_instance == null)
			{
                _instance = new ProRidersManager();
			}
			return _instance;
		}   
	}
	
	
	private bool _hiding;
    /// <summary>
    /// True while the panel is up, because ShowStuff sets _hiding to the opposite of its show
    /// argument.
    /// </summary>
    public bool ProRiderTalkInProgress
	{
		get
		{
			return !_hiding;
		}
	}
	
	public ProRidersManager()
	{
		_instance = this;
	}
	
	
	
	private static ProRidersManager _instance = null;
	
	private string _proName = null;
	
	void Start()
	{		
		int challIdx = Global.CHALLENGE_IDX;

		Debug.LogError(challIdx + string.Empty);
		const string TUTORIAL1 = "RiderOne1";
		const string TUTORIAL2 = "RiderOne2";
		const string TUTORIAL3 = "RiderOne3";
		
		const string GAP1      = "RiderTwo1";
		const string GAP2      = "RiderTwo2";
		const string GAP3      = "RiderTwo3";
		
		const string QUARTER1  = "RiderThree1";
		const string QUARTER2  = "RiderThree2";
		const string QUARTER3  = "RiderThree3";
		const string QUARTER4  = "RiderThree4";
		
		const string TUTORIAL_ALT1 = "RiderFour1";
		const string TUTORIAL_ALT2 = "RiderFour2";
		const string TUTORIAL_ALT3 = "RiderFour3";
		
		const string GAP_ALT1      = "RiderFive1";
		const string GAP_ALT2      = "RiderFive2";
		const string GAP_ALT3      = "RiderFive3";
		
		const string QUARTER_ALT1  = "RiderSix1";
		const string QUARTER_ALT2  = "RiderSix2";
		const string QUARTER_ALT3  = "RiderSix3";
		const string QUARTER_ALT4  = "RiderSix4";
		
		// Keys are challenge indices. An index not listed leaves _proName null, which makes
		// ShowProRiderTalk do nothing.
		Dictionary<int, string> prorider2Spawn = new Dictionary<int,string>
		{
			{21,TUTORIAL1},
			
			{41,TUTORIAL2},
			{61,TUTORIAL3},
			
			{81,GAP1},
			{101,GAP2},
			{121,GAP3},
			
			{141,QUARTER1},
			{161,QUARTER2},
			{181,QUARTER3},
			{201,QUARTER4},
			
			{31,TUTORIAL_ALT1},
			{51,TUTORIAL_ALT2},
			{71,TUTORIAL_ALT3},
			
			{91,GAP_ALT1},
			{111,GAP_ALT2},
			{131,GAP_ALT3},
			
			{151,QUARTER_ALT1},
			{171,QUARTER_ALT2},
			{191,QUARTER_ALT3},
			{211,QUARTER_ALT4},
						
		};
		
		
		// In this branch _hiding is set false right after ShowStuff(false) set it true.
		// ProRiderTalkInProgress therefore reads true, and Update keeps allowDrop off until play
		// is pressed.
		if(prorider2Spawn.ContainsKey(challIdx))
		{	
			_proName = prorider2Spawn[challIdx];
			
			ShowStuff(false);		
			// ShowStuff(false) deactivated the whole hierarchy, so only the root is reactivated.
			// Update keeps running while the children stay hidden.
			gameObject.active = true;		
			
			_hiding = false;
			ScoreDisplayManager.instance.Show(false);
		}
		else
		{
			ShowStuff(false);
			gameObject.active = true;		
			// With no talk for this challenge, input is enabled after half a second through
			// DelayedAcceptInput.
			StartCoroutine(DelayedAcceptInput());
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonUp(0))
        {
            // Buttons are matched by the hit transform's name, so each button needs a distinct
            // name and a collider within 1000 units of the GUI camera.
            Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(Physics.Raycast(ray, out hit, 1000f))
            {
				if(hit.transform.name.Equals(nextButton.name))
				{
					if(bioBg.active)
					{
						ShowBio(false);
						ShowSpeech(true);
						_speechCounter = -1;						
						ShowNextSentence(_proName);
					}
					else
					{
						ShowNextSentence(_proName);
					}
				}
				else if(hit.transform.name.Equals(backButton.name))
				{
					if(bioBg.active)
					{
						ShowBio(false);
						ShowSpeech(true);
					}
					else
					{
						ShowPreviousSentence(_proName);
					}
				}
				else if(hit.transform.name.Equals(playButton.name))
				{
                    // Re-enables dropping and input, then hides the panel. ShowStuff(false) sets
                    // _hiding, so the guard below no longer clears allowDrop before the phase
                    // switch.
                    ChallengeManager.instance.allowDrop = true;                   
					GameInputManager.instance.AcceptInput(true);
					ShowStuff(false);
					GamePlayManager.instance.GoToGamePhase(E_GAME_PHASE.PLAY);
				}
			}         
        }
		
		// Runs every frame after click handling, holding allowDrop off for as long as the talk is
		// showing.
		if(!_hiding) { ChallengeManager.instance.allowDrop = false; }
	}	//	end Update
	
	//--------------------------------------------------
	public void ShowProRiderTalk()
	{
		if(_proName == null)
		{
			return;
		}
		
		// Drops the key's last character to get the prefab and bio name; for example,
		// "RiderThree4" becomes "RiderThree".
		LoadPro(_proName.Substring(0, _proName.Length - 1));
		
		LoadProBio(_proName.Substring(0, _proName.Length - 1));
		
		
		// LoadPro has to run first because ShowStuff(true) walks pro's children. That activation
		// also turns on the speech bubble, so the bubble is hidden again to leave the bio showing
		// first.
		ShowStuff(true);
		ShowSpeech(false);	
		
		textBio1.transform.renderer.material.color = Color.white;
		textBio2.transform.renderer.material.color = Color.black;
		
		backButton.active = false;
	}
	//--------------------------------------------------
	
	
	//--------------------------------------------------
	//	private:
	private IEnumerator DelayedAcceptInput()
	{
		yield return new WaitForSeconds(0.5f);
        GameInputManager.instance.AcceptInput(true);
	}
	
	private void LoadPro(string proName)
	{
        pro = Instantiate(Resources.Load(proName)) as GameObject;
        // Parenting the model here puts it under the recursive activation calls on this object.
        pro.transform.parent = transform;
        pro.transform.localPosition = proPosition;
        pro.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        pro.transform.localScale = new Vector3(140, 140, 140);
		
		pro.animation.clip.wrapMode = WrapMode.Loop;
        pro.animation.Play("Tutorial02");
	}
	
	
	private void LoadProBio(string proName)
	{
        textBio1.text = ManagerLanguage.TranslateBioNameAndLocation(proName, Global.playerPrefsRevamp.language);
        textBio2.text = ManagerLanguage.TranslateBio(proName, 1, Global.playerPrefsRevamp.language);
	}
	
	
	private void ShowNextSentence(string proName)
	{		
		_speechCounter++;
		// Keeps the index within 0..100 whichever way it was stepped.
		_speechCounter = Mathf.Clamp(_speechCounter, 0, 100);		
		string line = ManagerLanguage.TranslateProSpeech(proName, Global.playerPrefsRevamp.language, _speechCounter);	
		
		// A null translation leaves the previous text on screen.
		if(line != null)
		{
			textSpeech.text = line;	
			backButton.active = (_speechCounter == 0) ? false : true;			
		}
		
		// Looks one line ahead: next is hidden when the following index has no translation.
		string nextLine = ManagerLanguage.TranslateProSpeech(proName, Global.playerPrefsRevamp.language, _speechCounter + 1);
		nextButton.active = (nextLine == null) ? false : true;		
	}
	
	
	private void ShowPreviousSentence(string proName)
	{
		_speechCounter--;
		_speechCounter = Mathf.Clamp(_speechCounter, 0, 100);
				
		string line = ManagerLanguage.TranslateProSpeech(proName, Global.playerPrefsRevamp.language, _speechCounter);		
		
		if(line != null)
		{
			textSpeech.text = line;	
			nextButton.active = true;
		}
		
		backButton.active = (_speechCounter == 0) ? false : true;		
	}
	
	
	//--------------------------------------------------
	private void ShowStuff(bool show)
	{
		ChallengeManager.instance.allowDrop = !show;
		
		gameObject.SetActiveRecursively(show);
		_hiding = !show;
		
		if(show)
		{
			// The recursive activation above also turns on these children, so any child named
			// helmet, BMX_CTRL or Skateboard_CTRL is switched off again.
			Transform[] transforms = pro.GetComponentsInChildren<Transform>();
			string[] avoidMap =	new string[3] { "helmet", "BMX_CTRL", "Skateboard_CTRL" };			
			foreach(Transform t in transforms)
			{
				foreach(string name in avoidMap)
				{
					if(t.gameObject.name.Equals(name))
					{
						t.gameObject.SetActiveRecursively(false);
						break;
					}
				}
			}
		}
	}
	
	private void ShowBio(bool show)
	{
		bioBg.SetActiveRecursively(show);
	}
	
	private void ShowSpeech(bool show)
	{
		textBubble.gameObject.SetActiveRecursively(show);
	}
}	//	end class ProRidersManager
