/*
 * Runs the main menu scene of a skate and BMX game. Start loads or creates the player preferences
 * object `_cs` and spawns the character model. It then builds lists of the unlocked levels,
 * clothes, parts, trophies and tricks, and starts the music, the hint text and a video feed
 * download. Touches come in through the InputHandlerMenu `IHM`, which holds the current menu and
 * the touched object. Many handlers are reached by building a method name from that menu, from the
 * discipline or from an index and passing it to Invoke or SendMessage, so names like "Back"+menu,
 * "Switch"+menu, "PopupYes"+menu and "TONS"+index are part of the control flow. Choices, purchases
 * and unlocks go into `_cs` and are written out through its Save method.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MenuManager : MonoBehaviour
{
	/// <summary>
	/// Exposes `_currPlayBut`, which is the index into both `_menuPlayButs` and `_cs.rm.levels`.
	/// The setter does no range check, so callers must keep the value between 0 and the level count
	/// minus one.
	/// </summary>
	public int playBut
	{
		get
		{
			return _currPlayBut;
		}
		
		set
		{
			_currPlayBut = value;
		}
	}
	
	/// <summary>
	/// The values start at 1, so parsing the saved character type gives 1 to 3. That result indexes
	/// `chars` directly for male models, and female models add 3, which gives 4 to 6. Pro models
	/// sit from index 7 on (see ActivatePro).
	/// </summary>
	public enum charType {Caucasian = 1, Black, Asian};
	
	/// <summary>
	/// Returns the scrolling list that the slider handlers currently move. This is one of the four
	/// trick lists or, after TrophiesAchievs, the achievements list.
	/// </summary>
	public GameObject	TrickMenu
	{
		get {
			return _trickMenu;
		}
	}
	
	/// <summary>
	/// Each value is an index into `hints`. addMessage treats a pair as a half-open range, so Room
	/// to Play cycles hints 0, 1 and 2, and Workshop to End cycles 30 to 33.
	/// </summary>
	public enum EHints {
		Room = 0,
		Play = 3,
		Ramp = 7,
		Challenge = 11,
		Trophies1 = 12,
		Trophies2 = 14,
		Achievs = 16,
		Trickology = 17,
		Theater = 20,
		Gamedata = 21,
		Progress = 22,
		Sound = 23,
		Customize = 24,
		Pros = 28,
		Credits = 29,
		Workshop = 30,
		End = 34
	};
	
	/// <summary>
	/// The value names are appended to "Switch" to select SwitchTakeoff or SwitchAir, so renaming a
	/// member breaks that dispatch.
	/// </summary>
	public enum ETrickType { Takeoff = 0, Air = 1, Tweak = 3 };
	
	public enum EPro {alex, bruno, carl, derek, eric, frank};
	
	/// <summary>
	/// These are indices into `_cs.newStuff`. The three BMX part flags come just before the three
	/// Skate part flags in top, middle, bottom order, and TONS7(int) depends on that spacing of 3.
	/// </summary>
	public enum ENewStuff {HelmetS = 0, HelmetB = 1, Shirt, Pants, Pads, Shoes, BMXT, BMXM, BMXB, SkateT, SkateM, SkateB, RampS, RampB, TrophyS, TrophyB, Achiev};
	/// <summary>
	/// Hint indices that MessageSystem cycles through. addMessage replaces the whole list rather
	/// than changing it in place.
	/// </summary>
	private List<int> _messageIdx = new List<int>();
	private int _musicPlayingIdx;
	public	Texture			wfltex;
	public	AchievementManager	ac;
	
	/// <summary>
	/// Name of the clip most recently started through CrossFadeAnimation. The Custom* handlers only
	/// play a clothing clip while this starts with "Idle", and RandomIdleAnimations reads it to
	/// decide when to return to an idle.
	/// </summary>
	private string 	_animPlaying = "Idle01";
	private GameObject _char;
	/// <summary>
	/// The "Root" child of the spawned model. Start searches it for the Head bone, and showChar
	/// removes the board and bike controller objects from it.
	/// </summary>
	private GameObject _charRoot;
	private GameObject _charHead;
	/// <summary>
	/// The unlock button that was hidden when a popup opened because credits were short.
	/// PopupNoStore shows it again.
	/// </summary>
	private GameObject	_unlockBut;
	public	GameObject[]	soundObj;
	public	GameObject[]	thumbnails;
	GameObject[]	_photos;
	PlayerPreferencesRevamp	_cs;
	int timer = 2;
	
	public	TextMesh		trophyText;
	
	public	float[]		soundInitPos;
	public	float[]		soundFinalPos;
	
	/// <summary>
	/// Index of the ramp photo currently selected on the play menu.
	/// </summary>
	int 			_currPlayBut;
	/// <summary>
	/// Set while a swipe between ramp photos is in progress, so further swipes are ignored.
	/// WaitForPBM clears it after `playButStopTime`.
	/// </summary>
	bool			_playButMoving;
	/// <summary>
	/// Sign of the last horizontal swipe. It is subtracted from the current ramp or trophy index.
	/// </summary>
	int				_dir;
	
	public	string[]	musicList;
	
	public GameObject dif, changeChar, proBut, stepsBG, menuTheater, progress;
	public GameObject trophyCircle, menuAchievements, trophyCam, windowCredits, windowStore, light2, unlockSkip, unlockRamp, backButton;
	public float sliderSensibility, playButOffset, playButMoveTime, playButStopTime;
	public Vector3 fotoPlayPosition, fotoScaleSize;
	public float zoomFotoTime;
	public Transform CustomizePos, WorkshopPos;
	public GameObject Splash;
	public Texture SplashLoading;
	public GameObject FotoPlay, colliderForDrag, photos;
	GameObject _activePhoto, _activeTrophy;
	public InputHandlerMenu IHM;
	public GameObject[] chars;
	public Material[] eyes;
	public Transform focusPoint;
	public GameObject highLight, trickSkate, trickBMX, message, soundMenu, gamedataMenu;
	public Transform customizeMenu, trophiesMenu, trickologyMenu;
	public Transform[] customButs;
	public float[] customizePositions, workshopPositions;
	/// <summary>
	/// Range for the y position of `_trickMenu`. SwitchAir, SwitchTakeoff and TrophiesAchievs
	/// replace `MaxTrickHeight` with a value per list, and AdjustMaxTrickHeight then scales it by
	/// the screen aspect.
	/// </summary>
	public float MinTrickHeight = -46f, MaxTrickHeight;
	public GameObject Challs;
	public GameObject UnlockClothesBut, UnlockPartsBut;
	public TextMesh credits_display, megas_display;
	public GameObject AirSkate, AirBMX, TakeoffSkate, TakeoffBMX;
	public GameObject switchAir, switchTakeoff;
	/// <summary>
	/// The list object that the trick and achievement slider handlers move and clamp.
	/// </summary>
	GameObject _trickMenu;
	public GameObject TrickBg;
	public Font[] Eurostyle;
	public Material[] FontMaterials;
	public GameObject BG;
	public ChallengeManager CM;
	public TextMesh ChallTitle;
	public GameObject InChall, ChallHL, Popup;
	public GameObject SBMX, SSkate;
	
	private GameObject		_torsoGO, _pantsGO;
	private Vector3 _trophyOldPos;
	/// <summary>
	/// Trophy objects whose trophy is unlocked, one list per discipline. `_availableTrophies`
	/// points at one of these two lists and is not a copy of it.
	/// </summary>
	List<GameObject>	_availableTrophiesSkate;
	List<GameObject>	_availableTrophiesBMX;
	List<GameObject> _availableTrophies;
	
	List<string>		_availableLevelsSkate;
	List<string>		_availableLevelsBMX;
	/// <summary>
	/// `_trophyIdx` is the position in `_availableTrophies` of the trophy on show. The other two
	/// fields are the positions in `_helmets` of the first Skate helmet and the first BMX helmet,
	/// which Switchcustomize uses as starting points.
	/// </summary>
	int _trophyIdx, _firstHelmetSkate, _firstHelmetBMX;
	/// <summary>
	/// The store reuses the trick-type switch buttons, so Startstore and Backstore swap these two
	/// fields to keep the trickology choice separate from the store's choice of window.
	/// </summary>
	ETrickType _trickType = ETrickType.Air;
	ETrickType _oldTrickType = ETrickType.Air;
	/// <summary>
	/// Level ids in the same order as `_cs.rm.levels`. The play, challenge and scene-loading code
	/// builds photo names and scene names from this array.
	/// </summary>
	string[] _menuPlayButs;
	
	List<ResourceClothing>	_helmets;
	List<ResourceClothing>	_torsos;
	List<ResourceClothing>	_pants;
	List<ResourceClothing>	_pads;
	List<ResourceClothing>	_shoes;
	
	/// <summary>
	/// Current position in each clothing and parts list. Every Custom* and Work* handler moves one
	/// of these forward.
	/// </summary>
	int	_helmetIdx;
	int	_torsoIdx;
	int	_pantsIdx;
	int	_padsIdx;
	int	_shoesIdx;
	int	_bmxFrameIdx;
	int	_bmxWheelsIdx;
	int _bmxHubIdx;
	int _skateWheelsIdx;
	int _skateBoardIdx;
	int _skateGripIdx;
	/// <summary>
	/// Position of the item most recently cycled to in whichever list was touched last.
	/// PurchaseParts and PurchaseClothes copy it back into the matching index above.
	/// </summary>
	int _clothesIdx;
	
	/// <summary>
	/// Pad material instances on the torso mesh (S) and the pants mesh (P). They share the single
	/// texture `_padTex`, so changing the pads changes both.
	/// </summary>
	Material _padTempS;
	Material _padTempP;
	Material _helmetMat;
	Material _torsoMat;
	Material _pantsMat;
	Material _shoeMat;
	Texture  _padTex;
	
	AudioSource music, sound;
	
	GameObject _activeWorkshop;
	List<ResourceClothing>	_bmxFrame;
	List<ResourceClothing>	_bmxHub;
	List<ResourceClothing>	_bmxWheels;
	List<ResourceClothing>	_skateGrip;
	List<ResourceClothing>	_skateBoard;
	List<ResourceClothing>	_skateWheels;
	
	public Transform[] shelves;
	public GameObject[] workshopButs, workshopFade;
	public GameObject workshopBMX, workshopSkate;
	public Material[] workshopParts;
	
	/// <summary>
	/// Number parsed from the last two characters of the touched challenge button's name. 0 means
	/// the entry that has no medal, steps or megas.
	/// </summary>
	int _CHALLENGE_IDX;
	GameObject _challHit;
	string _challenge;
	public string[] hints;
	/// <summary>
	/// The clothing item or part whose unlock button is on show. UnlockClothes, UnlockParts and the
	/// Purchase* methods read it.
	/// </summary>
	ResourceClothing _clothesToBuy;
	public Camera guicam2;
	
	public Transform currCustom;
	
	/// <summary>
	/// Map from a list child's name to that child. Air and Takeoff entries of one discipline share
	/// a dictionary, so their child names must be unique across both lists.
	/// </summary>
	Dictionary<string, Transform> _trickologyTricksSkate;
	Dictionary<string, Transform> _trickologyTricksBMX;
	Dictionary<string, Transform> _achievs;
	
	/// <summary>
	/// The menu to return to when the store closes. ShoppingCart does not overwrite it when the
	/// store is opened again from the buying popup.
	/// </summary>
	InputHandlerMenu.EMENU _oldMenu;
	/// <summary>
	/// Feed download state. `_urls` stays null until a download succeeds, and WatchVideo does
	/// nothing while it is null.
	/// </summary>
	WWW _xmlfeed;
	XMLReader _xmlreader;
	XMLTag[] _xmlitems;
	string[] _urls;
	
	void Awake() 
	{
	}
	
	public PlayerPreferencesRevamp ppr {
		get {
			return _cs;
		}
	}
	
	// Use this for initialization
	void Start() 
	{
		// When no preferences object survives from an earlier scene, a default male Skate profile
		// is created and its resource manager is started. Otherwise the existing object reloads
		// its saved data.
		_cs = Global.playerPrefsRevamp;
		if(_cs == null) {
			Global.playerPrefsRevamp = ScriptableObject.CreateInstance<PlayerPreferencesRevamp>();
			_cs = Global.playerPrefsRevamp;
			_cs.isMale = true;
			_cs.charType = "caucasian";
			_cs.type = PlayerPreferencesRevamp.EType.Skate;
			_cs.startResourceManager();
		}
		else {
			_cs.Load();
		}
		
		// The scene must contain an object named FPSMeter, because Find returns null when it is
		// missing and the call on the result would then throw.
		GameObject.Find("FPSMeter").SetActiveRecursively(false);
		
		// Registers this manager with the preferences object.
		_cs.SetMenuManager(this);
		credits_display.text = _cs.credits + "";
		// One entry per level in resource order, so index i here and `_cs.rm.levels[i]` describe
		// the same ramp.
		_menuPlayButs = new string[_cs.rm.levels.Count];
		for(int i = 0; i < _menuPlayButs.Length; i++) {
			_menuPlayButs[i] = _cs.rm.levels[i].id;
		}
		
		// Setup Audio
		AudioSource[] audios = this.GetComponents<AudioSource>();
		// This object needs at least two AudioSource components: the first plays music and the
		// second plays effects.
		music = audios[0];
		// The music volume is set to 0.5 on every start, which replaces the saved value before it
		// is applied.
		_cs.MusicVol = 0.5f;
		music.volume = _cs.MusicVol;
		music.mute = _cs.MusicToggle == 0;
		sound = audios[1];
		sound.volume = _cs.SoundVol;
		sound.mute = _cs.SoundToggle == 0;
		
		// A pro character was active. The loop takes the lowest set bit among bits 0 to 6 of the
		// "Pros" mask, since `~(~0 << 1)` is 1. For example, Pros = 20 (binary 10100) gives i = 2.
		// When no bit is set, i stays 0.
		if(PlayerPrefs.GetInt("isPro") == 1) {
			int p = PlayerPrefs.GetInt("Pros");
			int i = 0;
			for(int b = 0; b < 7; b++) {
				int a = ((p >> b) & ~(~0 << 1));
				if(a == 1) {
					i = b;
					break;
				}
			}
			
			ActivatePro(i);
			// ActivatePro ends in Backpro, which sets the customize menu, so the top-level menu is
			// set again here afterwards.
			IHM.menu = InputHandlerMenu.EMENU.menu;
		}
		else {
			if(_cs.isMale) {
				// Parsing ignores case. "asian" gives 3 and so `chars[3]`, while a female profile
				// adds 3 and uses `chars[6]`.
				_char = (GameObject)Instantiate(chars[(int)Enum.Parse(typeof(charType), _cs.charType, true)]);
			}
			else {
				_char = (GameObject)Instantiate(chars[3 + (int)Enum.Parse(typeof(charType), _cs.charType, true)]);
				// Female models hide their bare hair object. The hair variant that fits the helmet
				// is chosen later by showChar and Switchcustomize.
				_char.transform.FindChild(_cs.hair).gameObject.active = false;
			}
			
			_char.transform.Rotate(new Vector3(0f, 206f, 0f));
			_charRoot = _char.transform.Find("Root").gameObject;
			_char.transform.position = transform.position;
		}
		
		// Takes the first transform named "Head" under Root. showChar reads its children to choose
		// the eye mesh.
		Transform[] tList = _charRoot.GetComponentsInChildren<Transform>();
		foreach(Transform t in tList) {
			if(t.name.Equals("Head")) {
				_charHead = t.gameObject;
				break;
			}
		}
		
		// These lists must be built before showChar runs and before any customize or workshop
		// handler indexes them. checkUnlockedClothes also reads materials from the spawned model,
		// so `_char` must already exist.
		checkUnlockedParts();
		checkUnlockedLevels();
		checkUnlockedClothes();
		checkUnlockedTrophies();
		showChar();
		// Points the megas counter, the discipline switch and `_availableTrophies` at the saved
		// discipline.
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			megas_display.text = _cs.megasSkate.ToString();
			SSkate.active = true;
			SBMX.active = false;
			_availableTrophies = _availableTrophiesSkate;
		}
		else {
			megas_display.text = _cs.megasBMX.ToString();
			SBMX.active = true;
			SSkate.active = false;
			_availableTrophies = _availableTrophiesBMX;
		}
		
		// Idles play on layers 0 and 1, and the clothing clips play on layer 2, so a clothing clip
		// plays over whichever idle is running.
		ChangeAnimationLayer(_char, "Idle01", 0);
		ChangeAnimationLayer(_char, "Idle02", 1);
		ChangeAnimationLayer(_char, "Idle03", 1);
		ChangeAnimationLayer(_char, "Helmet", 2);
		ChangeAnimationLayer(_char, "Shirt", 2);
		ChangeAnimationLayer(_char, "Pants", 2);
		ChangeAnimationLayer(_char, "Pads", 2);
		ChangeAnimationLayer(_char, "Shoes", 2);
		
		// Gives SwitchAir and SwitchTakeoff a list to stop and deactivate the first time either
		// one runs.
		_trickMenu = TakeoffSkate;
		// Fills the trick dictionaries, which CUTList needs just below.
		GetTricksDC();
		
		// Styles the affordable tricks of both disciplines once at startup. Later,
		// CheckUnlockedTricks updates only the current discipline.
		CUTList(_cs.rm.tricksSkate, _cs.megasSkate, _trickologyTricksSkate);
		CUTList(_cs.rm.tricksBMX, _cs.megasBMX, _trickologyTricksBMX);
		
		ManagerLanguage.Translate(_cs.rm.trophies, _cs.language);
		ManagerLanguage.Translate(hints, _cs.language);
		
		// Cycles the opening hints, indices 0 to 2.
		addMessage(EHints.Room, EHints.Play);
		
		// Config Social services connections
		Global.ALLOW_FB = (PlayerPrefs.GetInt ("AllowFB", 0) == 1);
		Global.ALLOW_TWT = (PlayerPrefs.GetInt ("AllowTWT", 0) == 1);
		
		// Start feed downloading
		StartCoroutine ("UpdateRSSFeed");
		
		backButton.active = true;
	}
	
	void Update() 
	{
		// Starts another random track whenever nothing is playing. After ToggleMusic stops the
		// music, this therefore picks a new clip on the next frame, but the source is still muted.
		if(!music.isPlaying) {
			PlayNextMusic();
		}
		
		if(timer <= Time.time + 2.0f) {
			timer += 2;
			System.GC.Collect();
		}
		
		// Escape is also the key Unity reports for the Android back button. On the top-level menu
		// it opens the quit popup, and elsewhere it runs the back handler for the current menu.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(IHM.menu == InputHandlerMenu.EMENU.menu) {
				
				Popup.SetActiveRecursively(true);
				ManagerLanguage.Translate(Popup.transform.FindChild("Text").GetComponent<TextMesh>(), _cs.language);
			}
			else {
				CallBackButton();
			}
		}
		else if(Input.GetKeyDown(KeyCode.F7)) {
			// Mutes both sources if either one is playing sound. Both are unmuted only when both
			// were already muted.
			bool mute = false;
			if(!music.mute || !sound.mute) {
				mute = true;
			}
			
			music.mute = mute;
			sound.mute = mute;
		}
		
	}
	
	/// <summary>
	/// Opens the quit confirmation, the same as Escape on the top-level menu. PopupYesmenu or
	/// PopupNomenu then handles the answer.
	/// </summary>
	void Backmenu()
	{
		Popup.SetActiveRecursively(true);
		ManagerLanguage.Translate(Popup.transform.FindChild("Text").GetComponent<TextMesh>(), _cs.language);
	}
	
	/// <summary>
	/// Polls the download every 0.5 s and parses the RSS text. Up to six "item" tags are kept. For
	/// each item, its "link" child goes into `_urls` and the first "media:thumbnail" inside
	/// "media:group" is downloaded into the thumbnail at the same index. The index only advances
	/// when a thumbnail is found, and the child loop stops after media:group, so the link must come
	/// before media:group in an item to be stored. Slot 5 is then replaced by a fixed link and
	/// `wfltex`.
	/// </summary>
	IEnumerator UpdateRSSFeed() {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			_xmlfeed = new WWW ("http://gdata.youtube.com/feeds/api/videos?max-results=6&alt=rss&orderby=published&author=example_channel");
			while (!_xmlfeed.isDone) {
				yield return new WaitForSeconds (0.5f);
			}
			
			if (_xmlfeed.error == null) {
				_xmlreader = new XMLReader (_xmlfeed.text);
				_xmlitems = new XMLTag[6];
				_urls = new string[6];
			
				int idx = 0;
				foreach (XMLTag xt in _xmlreader.ReadAll()) {
					if (xt.name.Equals ("item")) {
						_xmlitems [idx] = xt;
						idx++;
					}
				}
			
				if (idx > 0) {
					idx = 0;
					foreach(XMLTag xItem in _xmlitems) {
						if(xItem == null) {
							break;
						}
						foreach(XMLTag xt in xItem.children) {
							if(xt.name.Equals("link")) {
								_urls[idx] = xt.content;
							}
							
							if(xt.name.Equals("media:group")) {
								foreach(XMLTag xtt in xt.children) {
									if(xtt.name.Equals("media:thumbnail")) {
										// The thumbnail URL is read from the tag's first
										// attribute, so attribute order matters here.
										WWW tex = new WWW(xtt.attributes[0]);
										while(!tex.isDone) {
											yield return new WaitForSeconds(0.2f);
										}
										
										thumbnails[idx].GetComponent<MeshRenderer>().material.mainTexture = tex.texture;
										idx++;
										break;
									}
								}
								break;
							}
						}
					}
					
					_urls[5] = "http://www.youtube.com/watch?feature=player_embedded&v=TbZytF0XaOQ";
					thumbnails[5].GetComponent<MeshRenderer>().material.mainTexture = wfltex;				
				}
			} else {
				Debug.Log("DOWNLOAD FAILED!");
			}
		} else {
			// Without a network, every thumbnail gets the fallback texture and `_urls` stays null.
			Texture2D not_loaded = (Texture2D) Resources.Load("Textures/not_available");
			foreach(GameObject thumbnail in thumbnails) {
				thumbnail.GetComponent<MeshRenderer>().material.mainTexture = not_loaded;		
			}
		}
	}
	
	/// <summary>
	/// The touched thumbnail's object name must be a number from 0 to 5, which is used as the index
	/// into `_urls`.
	/// </summary>
	void WatchVideo() {
		if(_urls == null) {
			return;
		}
		int idx = Int32.Parse (IHM.hitGO.name);
		Application.OpenURL(_urls[idx]);
	}
	
	/// <summary>
	/// Does nothing while a popup is open. Otherwise it either opens the store, remembering the
	/// menu to come back to, or closes the store through Backstore.
	/// </summary>
	void ShoppingCart() {
		if (!Popup.active) {
			if (IHM.menu != InputHandlerMenu.EMENU.store) {
				if(IHM.menu != InputHandlerMenu.EMENU.buying) {
					_oldMenu = IHM.menu;
				}
				IHM.menu = InputHandlerMenu.EMENU.store;
				Startstore();
			} else {
				Backstore();
			}
		}
	}
	
	/// <summary>
	/// Invokes "TONS"+i with no argument. 0 clears the current discipline's ramp flag, 6 clears all
	/// clothing flags, and 7 clears the three part flags of the current discipline.
	/// </summary>
	void TurnOffNewStuff(int i) {
		Invoke ("TONS" + i, 0f);
	}
	
	/// <summary>
	/// SendMessage passes j to the one-argument TONS1, TONS6 or TONS7, which clear a single flag.
	/// </summary>
	void TurnOffNewStuff (int i, int j) {
		SendMessage ("TONS" + i, j);	
	}
	
	void TONS1(int i) {
		_cs.newStuff[i] = false;
	}
	
	void TONS0() {
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			_cs.newStuff[(int)ENewStuff.RampS] = false;
		}
		else {
			_cs.newStuff[(int)ENewStuff.RampB] = false;
		}
	}
	
	void TONS6() {
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			_cs.newStuff[(int)ENewStuff.HelmetS] = false;
		}
		else {
			_cs.newStuff[(int)ENewStuff.HelmetB] = false;
		}
		
		_cs.newStuff[(int)ENewStuff.Shirt] = false;
		_cs.newStuff[(int)ENewStuff.Pants] = false;
		_cs.newStuff[(int)ENewStuff.Pads] = false;
		_cs.newStuff[(int)ENewStuff.Shoes] = false;
	}
	
	void TONS6(int i) {
		_cs.newStuff[i] = false;
	}
	
	void TONS7() {
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			_cs.newStuff[(int)ENewStuff.SkateT] = false;
			_cs.newStuff[(int)ENewStuff.SkateM] = false;
			_cs.newStuff[(int)ENewStuff.SkateB] = false;
		}
		else {
			_cs.newStuff[(int)ENewStuff.BMXT] = false;
			_cs.newStuff[(int)ENewStuff.BMXM] = false;
			_cs.newStuff[(int)ENewStuff.BMXB] = false;
		}
	}
	
	/// <summary>
	/// The caller passes the BMX index (6, 7 or 8), and Skate adds 3 to reach the matching Skate
	/// flag. For example, WorkBot passes 8, which clears BMXB for BMX and SkateB (11) for Skate.
	/// </summary>
	void TONS7(int i) {
		int a = i;
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			a += 3;
		}
		
		_cs.newStuff[a] = false;
	}
	
	/// <summary>
	/// The store reuses the trick-type switches: Takeoff shows the credits window and Air shows the
	/// store window. Frames 2 and 3 are the store look of the switch sprites, and 0 and 1 their
	/// normal look. The current trick type is saved for Backstore. Because IHM.menu is already
	/// store, the Switch+type call below goes to the store branch of SwitchAir or SwitchTakeoff.
	/// </summary>
	void Startstore() {
		backButton.active = true;
		ETrickType oType = _oldTrickType;
		_oldTrickType = _trickType;
		
		if(_oldMenu == InputHandlerMenu.EMENU.trickology) {
			_trickMenu.SetActiveRecursively(false);
		}
		else {
			TrickBg.SetActiveRecursively(true);
		}
		
		if(oType == ETrickType.Takeoff) {
			switchTakeoff.GetComponent<PackedSprite>().PlayAnim(3);
			switchAir.GetComponent<PackedSprite>().PlayAnim(2);
		}
		else {
			switchTakeoff.GetComponent<PackedSprite>().PlayAnim(2);
			switchAir.GetComponent<PackedSprite>().PlayAnim(3);
		}
		Debug.Log("STARTSTORE");
		Invoke("Switch" + _trickType.ToString(), 0f);
	}
	
	/// <summary>
	/// Returns from the pro chooser to customize. While a pro is active the clothing buttons stay
	/// hidden. If OwnAvatar just dropped a pro, the clothing buttons slide in again.
	/// </summary>
	void Backpro() {
		IHM.menu = InputHandlerMenu.EMENU.customize;
		changeChar.SetActiveRecursively(false);
		TrickBg.SetActiveRecursively(false);
		if(PlayerPrefs.GetInt("isPro") == 1) {
			foreach(Transform button in customButs) {
				button.gameObject.active = false;
			}
		}
		else if(_oldIsPro) {
			StartCoroutine("StartShowCustomize");
		}
	}
	
	/// <summary>
	/// Turns the unlock colliders back on, since TurnOnPopup disables them. It swaps the trick
	/// types back and restores the background or trick list that matches the menu the store was
	/// opened from.
	/// </summary>
	void Backstore() {
		unlockRamp.GetComponent<BoxCollider>().enabled = true;
		unlockSkip.GetComponent<BoxCollider>().enabled = true;
		ETrickType oType = _trickType;
		_trickType = _oldTrickType;
		_oldTrickType = oType;
		windowCredits.SetActiveRecursively(false);
		windowStore.SetActiveRecursively(false);
		if(_oldMenu == InputHandlerMenu.EMENU.trickology) {
			TrickBg.SetActiveRecursively(true);
			if(_trickType == ETrickType.Takeoff) {
				switchTakeoff.GetComponent<PackedSprite>().PlayAnim(1);
				switchAir.GetComponent<PackedSprite>().PlayAnim(0);
			}
			else {
				switchTakeoff.GetComponent<PackedSprite>().PlayAnim(0);
				switchAir.GetComponent<PackedSprite>().PlayAnim(1);
			}
			
			_trickMenu.SetActiveRecursively(true);
		}
		else if(_oldMenu == InputHandlerMenu.EMENU.pro) {
			TrickBg.SetActiveRecursively(false);
			TrickBg.active = true;
			TrickBg.transform.FindChild("TrickologyBGTop").gameObject.active = true;
		}
		else {
			TrickBg.SetActiveRecursively(false);
		}
		IHM.menu = _oldMenu;
	}
	
	void PopupNomenu() {
		Popup.SetActiveRecursively(false);
	}
	
	void PopupYesmenu() {
		// Saves, then loads the preload scene with a ramp name that marks quitting.
		_cs.Save();
		
		GameprayData.RAMP_NAME = "megaramp_quit";
        Application.LoadLevel("level_preload");
	}
	
	/// <summary>
	/// Menus at or after challenge in the EMENU order each have a Back+name method, and earlier
	/// menus share BackGeneric. Adding a menu value therefore needs a matching Back method when it
	/// is placed in that part of the enum.
	/// </summary>
	void CallBackButton() {
		InputHandlerMenu.EMENU menu = IHM.menu;
		if(menu >= InputHandlerMenu.EMENU.challenge) {
			Invoke ("Back" + menu.ToString(), 0f);
		}
		else {
			BackGeneric();
		}
	}
	
	/// <summary>
	/// Flips the flag and stores 1 or 0. The touched sprite's frame 1 means on and frame 0 means
	/// off. Twitter below works the same way.
	/// </summary>
	void FB() {
		int anim = 0;
		Global.ALLOW_FB = !Global.ALLOW_FB;
		
		if (Global.ALLOW_FB) {
			anim = 1;
		}
		PlayerPrefs.SetInt ("AllowFB", anim);
		IHM.hitGO.GetComponent<PackedSprite>().PlayAnim (anim);
	}
	
	void Twitter() {
		int anim = 0;
		Global.ALLOW_TWT = !Global.ALLOW_TWT;
		
		if (Global.ALLOW_TWT) {
			anim = 1;	
		}
		PlayerPrefs.SetInt ("AllowTWT", anim);
		IHM.hitGO.GetComponent<PackedSprite>().PlayAnim (anim);
	}
	
	void PlayNextMusic() 
	{
		// The integer Random.Range excludes its upper bound, so every entry in musicList can be
		// chosen, including the one that just played.
		_musicPlayingIdx = UnityEngine.Random.Range(0, musicList.Length);
		music.clip = (AudioClip)Resources.Load("Audio/Music/" + musicList[_musicPlayingIdx]);
		music.Play();
	}
	
	/// <summary>
	/// Writes the result of a successful bronze run with zero score on this ramp into GameprayData
	/// and records it with skip set. That means ManageRun leaves the challenge view as it is.
	/// RAMP_NAME is then set to a fixed scene name.
	/// </summary>
	void SkipChallenge(int ramp, int challIdx) {
		GameprayData.COMPLETED_CHALLENGE = true;
		GameprayData.MEDAL_WON = GameprayData.E_MEDAR_TYPE.BRONZE;
		GameprayData.GAME_SCORE = 0;
		GameprayData.RAMP_NAME = _menuPlayButs[ramp];
		GameprayData.SUCCESSFUL = true;
		Global.playerPrefsRevamp.extraCredit = 1;
		
		ManageRun(ramp, challIdx, true);
		GameprayData.RAMP_NAME = "megaramp_quarto";
		
		acs = new List<int>();
		if(acs.Count > 0) {
			ShowAchiev();
		}
	}
	
	/// <summary>
	/// Shows the first queued achievement, opens a social post about it, and removes it from the
	/// queue. AchievementPopUp calls this again when the popup is dismissed, so queued achievements
	/// appear one at a time in order.
	/// </summary>
	void ShowAchiev() {
		Achievement ach = ac.achievementList[acs[0]];
		string tmp = ach.title.Replace("_", " ");
		
		ac.ShowPopUp(ach);
		ac.transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
		
		FacebookAndroid.loginWithRequestedPermissions(new string[]{"publish_stream"});
		// The handler stores the profile name in `_fbName`, which the post text on the next line
		// reads.
		Facebook.instance.graphRequest ("me", completionHandler);
		FacebookAndroid.showPostMessageDialogWithOptions("http://www.facebook.com/MegaRampTheGame", "MegaRamp : The Game", "http://203.0.113.10/MR/megalogo.png", _fbName + " has unlocked the achievement " + tmp.ToUpper() + " in MegaRamp - The Game");
		
		acs.RemoveAt(0);
	}
	
	/// <summary>
	/// Queues an achievement only when it is not already completed and the condition holds. idx is
	/// its position in `ac.achievementList`.
	/// </summary>
	void CheckAchiev(Achievement.E_ACHIEV_IDX achiev, bool cond, int idx) {
		if(!Global.playerPrefsRevamp.isAchievCompleted((int)achiev) && cond) {
			_cs.addAchiev(achiev);
			acs.Add(idx);
		}
	}
	
	/// <summary>
	/// Hides the popup child and moves it to its hidden position, then reactivates only that root
	/// child with renderer and collider off, ready for the next ShowAchiev.
	/// </summary>
	void AchievementPopUp() {
		iTween.Stop(ac.popUp.gameObject);
		Transform child = ac.transform.GetChild(0);
		child.GetComponent<MeshRenderer>().enabled = false;
		child.GetComponent<BoxCollider>().enabled = false;
		child.gameObject.SetActiveRecursively(false);
		child.position = ac.popUpHidePosition;
		child.gameObject.active = true;
		if(acs.Count > 0) {
			ShowAchiev();
		}
	}
	
	/// <summary>
	/// Records the run in the preferences, then refreshes the level lists, the tricks of the
	/// current discipline and, for real runs, the challenge medals, and finally the megas counter.
	/// </summary>
	void ManageRun(int ramp, int challIdx, bool skip) {
		_cs.ManageRun(challIdx, skip);
		
		checkUnlockedLevels();
		CheckUnlockedTricks();
		if(!skip) {
			checkUnlockedChallenges(ramp);
		}
		
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			megas_display.text = _cs.megasSkate.ToString();
		}
		else {
			megas_display.text = _cs.megasBMX.ToString();
		}
	}
	
	/// <summary>
	/// Styles each unlocked achievement entry. Font Eurostyle[1] on its Name child marks an entry
	/// as already styled, so each one is restyled only once. `_achievs` must already be filled by
	/// GetAchievsDC.
	/// </summary>
	void CheckUnlockedAchievements() {
		foreach(ResourceAchievement ach in _cs.rm.achievements) {
			if(ach.unlocked) {
				Transform a = _achievs[ach.id];
				Transform c = a.Find("Name");
				
				if(c.GetComponent<TextMesh>().font != Eurostyle[1]) {
					c.GetComponent<TextMesh>().font = Eurostyle[1];
					c.GetComponent<MeshRenderer>().material = FontMaterials[1];
					
					c = a.Find("Description");
					c.GetComponent<TextMesh>().font = Eurostyle[2];
					c.GetComponent<MeshRenderer>().material = FontMaterials[2];
					
					c = a.Find("Symbol");
					PackedSprite ps = c.GetComponent<PackedSprite>();
					ps.SetColor(new Color(1f, 1f, 1f, 1f));
				}
			}
		}
	}
	
	/// <summary>
	/// Keyed by child name, and Dictionary.Add throws on a repeated key, so names must be unique
	/// within each discipline across its Air and Takeoff lists.
	/// </summary>
	void GetTricksDC() {
		_trickologyTricksSkate = new Dictionary<string, Transform>();
		_trickologyTricksBMX = new Dictionary<string, Transform>();
			
		foreach(Transform t in AirSkate.transform) {
			_trickologyTricksSkate.Add(t.name, t);
		}
		foreach(Transform t in AirBMX.transform) {
			_trickologyTricksBMX.Add(t.name, t);
		}
		foreach(Transform t in TakeoffSkate.transform) {
			_trickologyTricksSkate.Add(t.name, t);
		}
		foreach(Transform t in TakeoffBMX.transform) {
			_trickologyTricksBMX.Add(t.name, t);
		}
	}
	
	/// <summary>
	/// Rebuilt each time the achievements menu opens, from the direct children of
	/// `menuAchievements`.
	/// </summary>
	void GetAchievsDC() {
		_achievs = new Dictionary<string, Transform>();
			
		foreach(Transform t in menuAchievements.transform) {
			_achievs.Add(t.name, t);
		}
	}
	
	void CheckUnlockedTricks() {
		// Calls CUTSkate or CUTBMX, so only the current discipline is refreshed.
		Invoke("CUT" + _cs.type, 0f);
	}
	
	void CUTSkate() {
		CUTList(_cs.rm.tricksSkate, _cs.megasSkate, _trickologyTricksSkate);
		CUTList(_cs.rm.rotationSkate, _cs.megasSkate, true);
	}
	
	void CUTBMX() {
		CUTList(_cs.rm.tricksBMX, _cs.megasBMX, _trickologyTricksBMX);
		CUTList(_cs.rm.rotationBMX, _cs.megasBMX, false);
	}
	
	/// <summary>
	/// Walks the tricks in list order and stops at the first one priced above the megas, so the
	/// list must be sorted by ascending price. With prices 0, 50 and 120 and 60 megas, the first
	/// two are styled and the loop stops at 120. Font Eurostyle[1] on the Name child marks tricks
	/// already styled. Every trick id must be a key in trickList, because the indexer throws
	/// otherwise.
	/// </summary>
	void CUTList(List<ResourceTrick> rList, int megas, Dictionary<string, Transform> trickList) {
		foreach(ResourceTrick r in rList) {
			if (r.price <= megas) {
				Transform a = trickList[r.id];
				Transform b = a.Find("Name");
				
				if(b.GetComponent<TextMesh>().font != Eurostyle[1]) {
					r.unlocked = true;
					
					b.GetComponent<TextMesh>().font = Eurostyle[1];
					b.GetComponent<MeshRenderer>().material = FontMaterials[1];
					
					b = a.Find("Megas");
					PackedSprite ps = b.GetComponent<PackedSprite>();
					Color col = ps.color;
					col.a = 1f;
					ps.SetColor(col);
					
					b = a.Find("Megas_Val");
					b.GetComponent<TextMesh>().font = Eurostyle[2];
					b.GetComponent<MeshRenderer>().material = FontMaterials[2];
					
					b = a.Find("Combo");
					// Each combo sprite is hidden, activated just long enough to switch to frame
					// 1, then deactivated and unhidden with full alpha. It ends inactive but on
					// frame 1 when it is shown again.
					foreach(Transform bb in b) {
						ps = bb.GetComponent<PackedSprite>();
						ps.Hide(true);
						ps.gameObject.active = true;
						ps.PlayAnim(1);
						ps.gameObject.active = false;
						ps.Hide(false);
						col = ps.color;
						col.a = 1f;
						ps.SetColor(col);
					}
				}
			}
			else {
				break;
			}
		}
	}
	
	/// <summary>
	/// Skips rotations already unlocked and stops at the first locked one priced above the megas.
	/// The maximum rotation becomes the rotation of the last entry unlocked in this pass, so the
	/// list must be in ascending price order.
	/// </summary>
	void CUTList(List<ResourceTrick> rList, int megas, bool isSkate) {
		foreach(ResourceTrick r in rList) {
			if (!r.unlocked) {
				if( r.price <= megas) {
					r.unlocked = true;
					
					if(isSkate) {
						_cs.maxRotationSkate = r.rotation;
					}
					else {
						_cs.maxRotationBMX = r.rotation;
					}
				}
				else {
					break;
				}
			}
		}
	}
	
	public List<int> getMessageIdx() {
		return _messageIdx;
	}
	
	/// <summary>
	/// Fills the half-open range [a, b). Play to Ramp gives hints 3, 4, 5 and 6. a must be less
	/// than b, because MessageSystem reads the first entry right away. The coroutine is restarted,
	/// so the cycle begins again at the first hint.
	/// </summary>
	public void addMessage(EHints a1, EHints b1) {
		int a = (int)a1;
		int b = (int)b1;
		_messageIdx = new List<int>();
		StopCoroutine("MessageSystem");
		for(int i = a; i < b; i++) {
			_messageIdx.Add(i);
		}
		StartCoroutine("MessageSystem");
	}
	
	/// <summary>
	/// Shows one hint every 2 s and wraps to the first after the last. It runs while the message
	/// object is active, or until StopMessage ends it.
	/// </summary>
	IEnumerator MessageSystem() {
		int idx = 0;
		message.active = true;
		while(message.active) {
			message.GetComponent<TextMesh>().text = hints[_messageIdx[idx]];
			yield return new WaitForSeconds(2f);
			idx++;
			if(idx == _messageIdx.Count) {
				idx = 0;
			}
		}
	}
	
	void BackGround() {
		// Calls "BG"+menu for background drags, for example BGtrickology.
		Invoke("BG" + IHM.menu, 0f);
	}
	
	void BGtrickology() {
		// Moves the touched object by the vertical swipe length in the swipe's direction, tweened
		// over 3 s.
		float dist = IHM._dir.y * Mathf.Abs(IHM._guiEndPos.y - IHM._guiTouchPos.y);
		Vector3 newPos = IHM.hitGO.transform.position;
		newPos += new Vector3(0f, dist, 0f);
		iTween.MoveTo(IHM.hitGO, newPos, 3f);
	}
	
	/// <summary>
	/// For each part type, keeps entries that are unlocked or can be bought. The index of the
	/// equipped id is recorded as the count before adding it. When the equipped id is not in the
	/// list, that index keeps its previous value. `continue` skips the remaining type tests once an
	/// entry has been placed.
	/// </summary>
	void	checkUnlockedParts() {
		_bmxFrame = new List<ResourceClothing>();
		_bmxHub = new List<ResourceClothing>();
		_bmxWheels = new List<ResourceClothing>();
		_skateGrip = new List<ResourceClothing>();
		_skateBoard = new List<ResourceClothing>();
		_skateWheels = new List<ResourceClothing>();
		
		//test for parts
		foreach(ResourceClothing rc in _cs.rm.parts) {
			if(rc.type.Equals("BMX_frame")) {
				if(rc.unlocked || rc.toBuy) {
					if(rc.id.Equals(_cs.bmxFrame)) {
						_bmxFrameIdx = _bmxFrame.Count;
					}
					_bmxFrame.Add(rc);
					continue;
				}
			}
			
			if(rc.type.Equals("BMX_hubs")) {
				if(rc.unlocked || rc.toBuy) {
					if(rc.id.Equals(_cs.bmxMisc)) {
						_bmxHubIdx = _bmxHub.Count;
					}
					_bmxHub.Add(rc);
					continue;
				}
			}
			
			if(rc.type.Equals("BMX_wheels")) {
				if(rc.unlocked || rc.toBuy) {
					if(rc.id.Equals(_cs.bmxWheels)) {
						_bmxWheelsIdx = _bmxWheels.Count;
					}
					_bmxWheels.Add(rc);
					continue;
				}
			}
			
			if(rc.type.Equals("Skate_grip")) {
				if(rc.unlocked || rc.toBuy) {
					if(rc.id.Equals(_cs.skateGrip)) {
						_skateGripIdx = _skateGrip.Count;
					}
					_skateGrip.Add(rc);
					continue;
				}
			}	
			
			if(rc.type.Equals("Skate_board")) {
				if(rc.unlocked || rc.toBuy) {
					if(rc.id.Equals(_cs.skateBoard)) {
						_skateBoardIdx = _skateBoard.Count;
					}
					_skateBoard.Add(rc);
					continue;
				}
			}
			
			if(rc.type.Equals("Skate_wheels")) {
				if(rc.unlocked || rc.toBuy) {
					if(rc.id.Equals(_cs.skateWheels)) {
						_skateWheelsIdx = _skateWheels.Count;
					}
					_skateWheels.Add(rc);
				}
			}
		}
	}

	/// <summary>
	/// Shelf child names must be trophy ids. Ids containing "sony" go into both discipline lists,
	/// ids containing "skate" into the Skate list, and all others into the BMX list. Locked
	/// trophies are hidden.
	/// </summary>
	void checkUnlockedTrophies() {
		_availableTrophiesBMX = new List<GameObject>();
		_availableTrophiesSkate = new List<GameObject>();
		foreach(Transform t in shelves) {
			foreach(Transform tt in t) {
				ResourceTrophies a = _cs.GetTrophy(tt.name);
				if(a.unlocked) {
					tt.gameObject.SetActiveRecursively(true);
					if(a.id.Contains("sony")) {
						_availableTrophiesSkate.Add(tt.gameObject);
						_availableTrophiesBMX.Add(tt.gameObject);
					}
					else if(a.id.Contains(PlayerPreferencesRevamp.EType.Skate.ToString().ToLower())) {
						_availableTrophiesSkate.Add(tt.gameObject);
					}
					else {
						_availableTrophiesBMX.Add(tt.gameObject);
					}
				}
				else {
					tt.gameObject.SetActiveRecursively(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Rebuilds both unlocked-level lists and sets each photo's lock stamp. The path
	/// Foto_&lt;id&gt;_mount/Foto_&lt;id&gt;/Foto_&lt;id&gt;/LockStamp must exist for every level.
	/// </summary>
	void checkUnlockedLevels() {
		_availableLevelsSkate = new List<string>();
		_availableLevelsBMX = new List<string>();
		foreach(ResourceLevel r in _cs.rm.levels) {
			if(r.unlocked) {
				_availableLevelsSkate.Add(r.id);
			}
			if(r.unlockedBMX) {
				_availableLevelsBMX.Add(r.id);
			}
			
			// && binds tighter than ||, so this reads as (Skate and unlocked) or (BMX and
			// unlockedBMX).
			if(_cs.type == PlayerPreferencesRevamp.EType.Skate && r.unlocked || _cs.type == PlayerPreferencesRevamp.EType.BMX && r.unlockedBMX) {
				photos.transform.Find("Foto_"+r.id+"_mount").Find("Foto_"+r.id).Find("Foto_"+r.id).transform.FindChild("LockStamp").gameObject.active = false;
			}
			else {
				photos.transform.Find("Foto_"+r.id+"_mount").Find("Foto_"+r.id).Find("Foto_"+r.id).transform.FindChild("LockStamp").gameObject.active = true;
			}
		}
	}
	
	/// <summary>
	/// Only refreshes the lock stamps for the current discipline, without rebuilding the level
	/// lists. It runs after a discipline change.
	/// </summary>
	void	LoadPhotos() {
		foreach(ResourceLevel r in _cs.rm.levels) {
			if(_cs.type == PlayerPreferencesRevamp.EType.Skate && r.unlocked || _cs.type == PlayerPreferencesRevamp.EType.BMX && r.unlockedBMX) {
				photos.transform.Find("Foto_"+r.id+"_mount").Find("Foto_"+r.id).Find("Foto_"+r.id).transform.FindChild("LockStamp").gameObject.active = false;
			}
			else {
				photos.transform.Find("Foto_"+r.id+"_mount").Find("Foto_"+r.id).Find("Foto_"+r.id).transform.FindChild("LockStamp").gameObject.active = true;
			}
		}
	}
	
	/// <summary>
	/// First takes the pad materials from the equipped pants and torso meshes, meaning the first
	/// material whose name starts with "pads". `_padTex` ends up with the torso's texture when both
	/// meshes have one. Clothes are then sorted by type prefix. Torso, legs, shoes and helmet count
	/// as equipped only when both the mesh name (type) and the id match, pads by id alone.
	/// </summary>
	void checkUnlockedClothes() {
		_helmets = new List<ResourceClothing>();
		_torsos = new List<ResourceClothing>();
		_pants = new List<ResourceClothing>();
		_pads = new List<ResourceClothing>();
		_shoes = new List<ResourceClothing>();
		
		Material[] materials = _char.transform.Find(_cs.pants).GetComponent<SkinnedMeshRenderer>().materials;
		foreach(Material m in materials) {
			if(m.name.StartsWith("pads")) {
				_padTempP = m;
				_padTex = m.mainTexture;
				break;
			}
		}
		
		materials = _char.transform.Find(_cs.torso).GetComponent<SkinnedMeshRenderer>().materials;
		foreach(Material m in materials) {
			if(m.name.StartsWith("pads")) {
				_padTempS = m;
				_padTex = m.mainTexture;
				break;
			}
		}
		
		for(int i = 0; i < _cs.rm.resources.Count; i++) {
			ResourceClothing rc = _cs.rm.resources[i];
			if(rc.type.StartsWith("torso")) {
				if(rc.unlocked || rc.toBuy) {
					if(_cs.torso.Equals(rc.type) && _cs.torsoId.Equals(rc.id)) {
						_torsoIdx = _torsos.Count;
					}
					_torsos.Add(rc);
					continue;
				}	
			}
			
			if(rc.type.StartsWith("legs")) {
				if(rc.unlocked || rc.toBuy) {
					if(_cs.pants.Equals(rc.type) && _cs.pantsId.Equals(rc.id)) {
						_pantsIdx = _pants.Count;
					}
					_pants.Add(rc);
					continue;
				}
			}
			
			if(rc.type.StartsWith("shoes")) {
				if(rc.unlocked || rc.toBuy) {
					if(_cs.shoes.Equals(rc.type) && _cs.shoesId.Equals(rc.id)) {
						_shoesIdx = _shoes.Count;
					}
					_shoes.Add(rc);
					continue;
				}
			}
			
			if(rc.type.StartsWith("helmet")) {
				if(rc.unlocked || rc.toBuy) {
					if(_cs.helmet.Equals(rc.type) && _cs.helmetId.Equals(rc.id)) {
						_helmetIdx = _helmets.Count;
					}
					// These two ids mark the first helmet of each discipline, which
					// Switchcustomize uses when the discipline changes.
					if(rc.id.Equals("helmet_01D")) {
						_firstHelmetSkate = _helmets.Count;
					}
					else if(rc.id.Equals("helmet_02D")) {
						_firstHelmetBMX = _helmets.Count;
					}
					_helmets.Add(rc);
					continue;
				}
			}
			
			if(rc.type.StartsWith("pads")) {
				if(rc.unlocked || rc.toBuy) {
					if(_cs.pads.Equals(rc.id)) {
						_padsIdx = _pads.Count;
					}
					_pads.Add(rc);
				}	
			}
		}
	}
	
	/// <summary>
	/// With val true it loads the ramp scene straight away, but only for play positions 0, 2 and 6.
	/// With val false it closes the play menu. It is ignored while a swipe is still in progress.
	/// </summary>
	void TouchplayfotoPlay (bool val) {
		if(!_playButMoving) {
			if(val) {
				if(_currPlayBut == 2 || _currPlayBut == 0 || _currPlayBut == 6) {
					Application.LoadLevel("megaramp_" + _menuPlayButs[_currPlayBut]);
				}
			}
			else {
				Touchmenuplay(false);
			}
		}
	}
	
	void GUImovefotoPlayColliderForDrag (Vector2 dir) {
		GUImoveplayColliderForDrag(dir);
	}

	// Trophy codes
	IEnumerator StartShowTrophiesButs() {
		backButton.active = true;
		yield return new WaitForSeconds(1f);
		BG.active = true;
		StartCoroutine("ShowTrophiesButs");
		yield return new WaitForSeconds(0.5f);
	}
	
	/// <summary>
	/// Every 0.2 s the next button is placed at x = -100 and tweened to x = 0 over 1 s.
	/// </summary>
	IEnumerator ShowTrophiesButs() {
		addMessage(EHints.Trophies1, EHints.Trophies2);
		int idx = 0;
		foreach(Transform child in trophiesMenu) {
			yield return new WaitForSeconds(0.2f);
			child.transform.position = new Vector3(-100f, child.transform.position.y, child.transform.position.z);
			child.gameObject.active = true;
			iTween.MoveTo (child.gameObject, new Vector3(0f, child.transform.position.y, child.transform.position.z), 1f);
			idx++;
		}
	}
	
	/// <summary>
	/// Reached through "Switch"+menu after a discipline change on the trophies menu. It stops the
	/// running shakes and restarts them for the new discipline's flags.
	/// </summary>
	void Switchtrophies() {
		Debug.Log("Stop Shake");
		StopCoroutine("ShakeObjectAux");
		iTween.Stop(trophiesMenu.FindChild("TrophiesTrophies").gameObject);
		iTween.Stop(trophiesMenu.FindChild("TrophiesAchievs").gameObject);
		ShakeTrophiesButs();
	}
	
	/// <summary>
	/// Shakes the trophies button while the current discipline has new trophies, and the
	/// achievements button while there is a new achievement.
	/// </summary>
	void ShakeTrophiesButs() {
		if((_cs.type == PlayerPreferencesRevamp.EType.Skate && _cs.newStuff[(int)ENewStuff.TrophyS]) || (_cs.type == PlayerPreferencesRevamp.EType.BMX && _cs.newStuff[(int)ENewStuff.TrophyB])) {
			IHM.StartShake(trophiesMenu.FindChild("TrophiesTrophies").gameObject, 3f);
		}
		if(_cs.newStuff[(int)ENewStuff.Achiev]) {
			IHM.StartShake(trophiesMenu.FindChild("TrophiesAchievs").gameObject, 3f);
		}
	}
	
	/// <summary>
	/// val true enters the trophies menu and val false leaves it, stopping the intro coroutines and
	/// hiding both buttons.
	/// </summary>
	void Touchmenutrophies(bool val) {
		if(val) {
			FlurryAndroid.logEvent("ENTER_TROPHIES_MENU", false);
			PlaySound("TROPHIES", true);
			StartCoroutine("StartShowTrophiesButs");
		}
	   	else {
			sound.Stop();
			StopCoroutine("StartShowTrophiesButs");
			StopCoroutine("ShowTrophiesButs");
			StopTrophyButs();
			BG.active = false;
		}
	}
	
	void Credits() {
		TrickBg.active = true;
		// The touched button's first child holds the credits text that scrolls.
		GameObject go = IHM.hitGO.transform.GetChild(0).gameObject;
		go.SetActiveRecursively(true);
		IHM.menu = InputHandlerMenu.EMENU.credits;
		StartCoroutine("ShowCredits", go);	
	}
	
	/// <summary>
	/// After a 1 s delay it moves the text up 1 unit every 0.01 s and wraps it to local y = -300
	/// once y reaches 5000. It never ends by itself, so Backcredits stops it.
	/// </summary>
	IEnumerator ShowCredits(GameObject go) {
		guicam2.gameObject.active = true;
		yield return new WaitForSeconds(1f);
		float begin = Time.fixedTime;
		Transform t = go.transform;
		while(1 == 1) {
			t.Translate (new Vector3(0f, 1f, 0f));
			yield return new WaitForSeconds(0.01f);
			if(t.localPosition.y >= 5000f) {
				t.localPosition = new Vector3(0f, -300f, t.localPosition.z);
			}
		}
	}
	
	void Backcredits() {
		// Puts the text back at local y = 345 and hides it, so the next opening starts from the
		// top.
		Transform t = gamedataMenu.transform.FindChild("NonSocial").FindChild("Credits").GetChild(0);
		StopCoroutine("ShowCredits");
		iTween.Stop(t.gameObject);
		guicam2.gameObject.active = false;
		TrickBg.active = false;
		t.localPosition = new Vector3(0f, 345f, t.localPosition.z);
		t.gameObject.SetActiveRecursively(false);
		IHM.menu = InputHandlerMenu.EMENU.gamedata;
	}
	
	string CreditsMsg() {
		// Translated text 0, shown in place of the price prompt when credits are too few.
		return ManagerLanguage.Translate(0, _cs.language);
	}
	
	/// <summary>
	/// Skipping costs 1 credit. Text 1 gets XX replaced by the discipline and YY by the credits
	/// left, so 5 credits shows 4. When that would be negative, the credits text is shown instead
	/// and the skip button is remembered so that PopupNoStore can bring it back.
	/// </summary>
	void UnlockSkip() {
		int XX = 1;
		int YY = _cs.credits - XX;
		string ZZ = ManagerLanguage.Translate(1, _cs.language);
		ZZ = ZZ.Replace("XX", _cs.type.ToString());
		ZZ = ZZ.Replace("YY", YY.ToString());
		if(YY < 0) {
			_unlockBut = unlockSkip;
			ZZ = CreditsMsg();
		}
		TurnOnPopup(ZZ);
	}
	
	/// <summary>
	/// The cost comes from RampMissingCredits. Text 2 gets XX = ramp display name, YY = discipline
	/// and ZZ = credits left afterwards. When that would be negative, the credits text is shown
	/// instead.
	/// </summary>
	void UnlockRamp() {
		int ZZ = RampMissingCredits();
		int YY = _cs.credits - ZZ;
		string XX = ManagerLanguage.Translate(2, _cs.language);
		XX = XX.Replace("XX", RampPrettyName(_menuPlayButs[_currPlayBut]));
		XX = XX.Replace("YY", _cs.type.ToString());
		XX = XX.Replace("ZZ", YY.ToString());
		if(YY < 0) {
			_unlockBut = unlockRamp;
			XX = CreditsMsg();
		}
		TurnOnPopup(XX);
	}
	
	/// <summary>
	/// CheckUnlockedMR is the count of unlocked ramps, so idx is the last unlocked ramp. That ramp
	/// is skipped first, then every ramp between it and the chosen one. With 2 unlocked ramps and
	/// `_currPlayBut` = 4, idx = 1 and idx2 = 2, so ramps 1, 2 and 3 are skipped. This matches the
	/// cost worked out by RampMissingCredits.
	/// </summary>
	void SkipChallenges() {
		FlurryAndroid.logEvent("PURCHASED_RAMP_" + _cs.rm.levels[_currPlayBut].id.ToUpper());
		
		int idx = _cs.CheckUnlockedMR() - 1;
		SCR(idx);

		int idx2 = _currPlayBut-idx - 1;
		for(int i = idx2; i > 0; i--) {
			SCR(_currPlayBut - i);
		}
		
		_cs.Save();
	}
	
	/// <summary>
	/// With N = NUMCHALLRAMP, the first challenge examined for a ramp r is 2N·r + (type byte)·N/2 +
	/// 1, and NUMCHALLTOUNLOCKRAMP of them follow. Each one whose medal is below 2 is recorded as
	/// skipped. ShowChallenges and StartShowChallenge index the challenges the same way.
	/// </summary>
	void SCR(int ramp) {
		float diff = (float)(((byte)_cs.type) * Global.NUMCHALLRAMP / 2.0f);
		int start = (ramp * Global.NUMCHALLRAMP * 2) + (int)diff + 1;
		for(int idx = start; idx < start+Global.NUMCHALLTOUNLOCKRAMP; idx++) {
			ResourceChallenge r = _cs.rm.challenges[idx];
			if((byte)r.medal < 2) {
				SkipChallenge(ramp, idx);
			}
		}
	}
	
	/// <summary>
	/// Turns the challenge manager on or off with the menu. Entering clears the ramp "new" flag and
	/// zooms in the selected photo after 1 s. Leaving stops the unlock display and puts the photo
	/// back.
	/// </summary>
	void Touchmenuplay (bool val) {
		CM.gameObject.active = val;
		if(val) {
			TurnOffNewStuff(0);
			FlurryAndroid.logEvent("ENTER_PLAY_MENU", false);
			addMessage(EHints.Play, EHints.Ramp);
			PlaySound("PLAY", true);
			StartCoroutine("StartShowPhoto", 1f);
		}
		else {
			sound.Stop();
			StopCoroutine("ShowRampUnlock");
			unlockRamp.SetActiveRecursively(false);
			StopCoroutine("StartShowPhoto");
			colliderForDrag.active = false;
			resetPhoto();
		}
		
		if(_playButMoving) {
			StopPlayButMove();
		}
	}
	
	/// <summary>
	/// The drag collider is enabled 0.03 s after the zoom starts, so swipes are only accepted once
	/// a photo is on its way.
	/// </summary>
	IEnumerator StartShowPhoto(float f) {
		Popup.SetActiveRecursively(false);
		backButton.active = true;
		yield return new WaitForSeconds(f);
		showNewFotoPlay();
		yield return new WaitForSeconds(0.03f);
		colliderForDrag.active = true;
	}

	/// <summary>
	/// Puts any earlier photo back, then tweens the selected photo to FotoPlay and scales it up
	/// over `zoomFotoTime`. For a locked ramp, the unlock button appears once the zoom has
	/// finished.
	/// </summary>
	void showNewFotoPlay() {
		StopCoroutine("ShowRampUnlock");
		unlockRamp.SetActiveRecursively(false);
		
		bool unlocked;
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			unlocked = _cs.rm.levels[_currPlayBut].unlocked;
		}
		else {
			unlocked = _cs.rm.levels[_currPlayBut].unlockedBMX;
		}
		_name = _menuPlayButs[_currPlayBut];
		string current = _name;
		
		if(_activePhoto != null) {
			resetPhoto();
		}
		_activePhoto = photos.transform.Find("Foto_" + current + "_mount").Find("Foto_" + _name).Find("Foto_" + _name)
			.gameObject;
		_activePhoto.transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0.25f));
		iTween.MoveTo(_activePhoto, FotoPlay.transform.position, zoomFotoTime);
		iTween.ScaleTo(_activePhoto, fotoScaleSize, zoomFotoTime);
		if(!unlocked) {
			StartCoroutine("ShowRampUnlock", zoomFotoTime);
		}
	}
	
	/// <summary>
	/// Inside a challenge, this shows the skip button instead of the ramp unlock button. The ramp
	/// button's label shows the credit cost.
	/// </summary>
	IEnumerator ShowRampUnlock(float time) {
		yield return new WaitForSeconds(time);
		if(IHM.menu != InputHandlerMenu.EMENU.inChall) {
			unlockRamp.SetActiveRecursively(true);
			unlockRamp.GetComponent<BoxCollider>().enabled = true;
			Transform trf = unlockRamp.transform.GetChild(0);
			trf.GetComponent<TextMesh>().text = "x " + RampMissingCredits();
		}
		else {
			unlockSkip.SetActiveRecursively(true);
			unlockSkip.GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	/// <summary>
	/// Cost = NUMCHALLTOUNLOCKRAMP for each locked ramp before the chosen one, plus the missing
	/// challenges on the last unlocked ramp. With 2 unlocked ramps, choice 4, NUMCHALLTOUNLOCKRAMP
	/// = K and 1 missing, the cost is 2K + 1.
	/// </summary>
	int RampMissingCredits() {
		int currRamp = _cs.CheckUnlockedMR();
		int missChall = RampMissingChall(currRamp);
		int missCredits = (Global.NUMCHALLTOUNLOCKRAMP * (_currPlayBut - currRamp)) + missChall;
		return missCredits;
	}
	
	/// <summary>
	/// Counts the challenges with a medal byte below 2 among the first NUMCHALLTOUNLOCKRAMP of ramp
	/// currRamp - 1, using the SCR indexing.
	/// </summary>
	int RampMissingChall(int currRamp) {
		float diff = (float)(((byte)_cs.type) * Global.NUMCHALLRAMP / 2.0f);
		int start = (int)diff + ((currRamp-1) * Global.NUMCHALLRAMP * 2) + 1;
		int mis = 0;
		for(int idx = start; idx < start+Global.NUMCHALLTOUNLOCKRAMP; idx++) {
			ResourceChallenge r = _cs.rm.challenges[idx];
			if((byte)r.medal < 2) {
				mis++;
			}
		}
		return mis;
	}
	
	/// <summary>
	/// Destroys the position circles, hides the trophy camera and text, puts the trophy on show
	/// back on its shelf and replays the trophy buttons.
	/// </summary>
	void Backtrophs() {
		foreach(Transform child in _trophyCircles.transform) {
			Destroy(child.gameObject);
		}
		trophyCam.active = false;
		trophyText.gameObject.active = false;
		StopCoroutine("StartShowTrophies");
		foreach(Transform t in trophiesMenu) {
			iTween.Stop(t.gameObject);
			t.gameObject.active = false;	
		}
		resetTrophies();
		RestartTrophiesButs();
	}
	
	void RestartTrophiesButs() {
		colliderForDrag.active = false;
		foreach(Transform t in BG.transform) {
			t.gameObject.SetActiveRecursively(false);	
		}
		StartCoroutine("ShowTrophiesButs");
		IHM.menu = InputHandlerMenu.EMENU.trophies;
	}

	void Backachievs() {
		TrickBg.SetActiveRecursively(false);
		guicam2.gameObject.SetActiveRecursively(false);
		menuAchievements.SetActiveRecursively(false);
		RestartTrophiesButs();
	}
	
	/// <summary>
	/// Opening the trophy view clears all three trophy and achievement flags and picks the list for
	/// the current discipline. The trophies are built after a short wait.
	/// </summary>
	IEnumerator StartShowTrophies() {
		_cs.newStuff[(int)ENewStuff.Achiev] = false;
		_cs.newStuff[(int)ENewStuff.TrophyB] = false;
		_cs.newStuff[(int)ENewStuff.TrophyS] = false;
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			_availableTrophies = _availableTrophiesSkate;	
		}
		else {
			_availableTrophies = _availableTrophiesBMX;
		}
		
		yield return new WaitForSeconds(0.01f);
		trophyText.text = string.Empty;
		trophyText.gameObject.active = true;
		Switchtrophs();
	}
	
	/// <summary>
	/// The first grandchild of the trophy is the part that spins. It moves to layer 10 while shown,
	/// and resetTrophies sets layer 0 again. The shelf position is saved so resetTrophies can
	/// restore it. Placement and scale come from trophyOffset and trophyScale indexed by the trophy
	/// type, so both arrays need an entry for every type. The circle whose name equals `_trophyIdx`
	/// is highlighted.
	/// </summary>
	void ShowNewTrophy() {
		if(_activeTrophy != null) {
			resetTrophies();
		}
		_activeTrophy = _availableTrophies[_trophyIdx];
		
		GameObject trophScaler = _activeTrophy.transform.GetChild(0).GetChild(0).gameObject;
		trophScaler.gameObject.layer = 10;
		_trophyOldPos = _activeTrophy.transform.position;
		StartCoroutine("RotaterY", new object[]{ trophScaler, 0.03f, 0.01f});
		ResourceTrophies a = _cs.GetTrophy(_activeTrophy.name);
		trophyText.text = a.message.ToUpper();
		_activeTrophy.transform.position = FotoPlay.transform.position + trophyOffset[(int)a.type];
		_activeTrophy.transform.localScale = trophyScale[(int)a.type];
		StartCoroutine("WaitForTrophy");
		PackedSprite trophyCirc = _trophyCircles.transform.FindChild(_trophyIdx.ToString()).GetComponent<PackedSprite>();
		trophyCirc.gameObject.active = true;
		trophyCirc.PlayAnim(1);
	}
	
	public Vector3[]		trophyScale;
	public Vector3[]		trophyOffset;
	
	/// <summary>
	/// Arguments arrive as an object array because StartCoroutine with a method name passes only
	/// one value. It spins forever until StopCoroutine("RotaterY") in resetTrophies.
	/// </summary>
	IEnumerator RotaterY(object[] list) {
		GameObject go = (GameObject)list[0];
		float speed = (float)list[1];
		float interval = (float)list[2];
		while(1 == 1) {
			go.transform.RotateAround(Vector3.up, speed);
			yield return new WaitForSeconds(interval);
		}
	}
	
	/// <summary>
	/// Moves the object by dir·speed every interval until it is within 3 units of dest.
	/// </summary>
	IEnumerator MoverX(object[] list) {
		GameObject go = (GameObject)list[0];
		float speed = (float)list[1];
		float interval = (float)list[2];
		Vector3 dest = (Vector3)list[3];
		Vector3 dir = (Vector3)list[4];
		while(1 == 1) {
			go.transform.Translate(dir * speed);
			if(Vector3.Distance(go.transform.position, dest) < 3f) {
				break;
			}
			yield return new WaitForSeconds(interval);
		}
	}

	/// <summary>
	/// Drag input is off for 0.5 s after each trophy change.
	/// </summary>
	IEnumerator WaitForTrophy() {
		colliderForDrag.active = false;
		yield return new WaitForSeconds(0.5f);
		colliderForDrag.active = true;
	}
	
	void LArrow() {
		// getNextTrophy subtracts the direction, so +1 here steps back one trophy and RArrow's -1
		// steps forward one.
		GUImovetrophsColliderForDrag(new Vector2(1f, 0f));
	}
	
	void RArrow() {
		GUImovetrophsColliderForDrag(new Vector2(-1f, 0f));
	}
	
	void GUImovetrophsColliderForDrag (Vector2 dir) {
		// Needs at least two trophies to step through.
		if(_availableTrophies.Count > 1 && dir.x != 0f) {
			getNextTrophy(dir.x);
			ShowNewTrophy();
		}
	}
	
	/// <summary>
	/// s is the bit index into the "Pros" mask. An owned pro is activated at once. Otherwise the
	/// purchase warning opens with the product code built from "pro" and ss.
	/// </summary>
	void BuyPro(int s, string ss) {
		string name = "pro";
		bool isPro = ((PlayerPrefs.GetInt("Pros") >> s) & ~(~0 << 1)) == 1;
		name += ss;
		if(!isPro) {
			WarningBuyWindow("com.allelor.mra." + name);
		}
		else {
			ActivatePro(s);
		}
	}
	
	/// <summary>
	/// ShoppingCart runs first so the store, and with it `_oldMenu`, is set up. The menu then
	/// becomes buying, which routes PopupYes and PopupNo to the buying handlers, and those read
	/// `_buyCode`.
	/// </summary>
	void WarningBuyWindow(string code) {
		ShoppingCart();
		Popup.SetActiveRecursively(true);
		Popup.transform.FindChild("Text").GetComponent<TextMesh>().text = "This feature uses Data.\nDo you wish to procceed?";
		IHM.menu = InputHandlerMenu.EMENU.buying;
		_buyCode = code;
	}
	
	bool _oldIsPro;
	/// <summary>
	/// Clears the pro flag. When a pro model was shown, it is replaced by the player's own avatar
	/// with the same position and rotation, and the random idles restart. It shows the discipline
	/// switch for the other discipline and returns through Backpro, which replays the clothing
	/// buttons.
	/// </summary>
	void OwnAvatar() {
		_oldIsPro = PlayerPrefs.GetInt("isPro") == 1;
		PlayerPrefs.SetInt("isPro", 0);
		if(_oldIsPro) {
			Vector3 pos = _char.transform.position;
			Quaternion rot = _char.transform.localRotation;
			StopCoroutine("RandomIdleAnimations");
			Destroy(_char.gameObject);
			if(_cs.isMale) {
				_char = (GameObject)Instantiate(chars[(int)Enum.Parse(typeof(charType), _cs.charType, true)]);
			}
			else {
				_char = (GameObject)Instantiate(chars[3 + (int)Enum.Parse(typeof(charType), _cs.charType, true)]);
			}
			_charRoot = _char.transform.Find("Root").gameObject;
			StartCoroutine("RandomIdleAnimations", _char);
			_char.transform.position = pos;
			_char.transform.localRotation = rot;
		}
		
		highLight.SetActiveRecursively(true);
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			highLight.transform.FindChild("SwitchBMX").gameObject.SetActiveRecursively(false);		
		}
		else {
			highLight.transform.FindChild("SwitchSkate").gameObject.SetActiveRecursively(false);		
		}
		Backpro();
	}
	
	/// <summary>
	/// Skate pros use bits 0 to 2 of the mask and BMX pros use bits 3 to 5. BuyChar2 and BuyChar3
	/// follow the same scheme.
	/// </summary>
	void BuyChar1() {
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			BuyPro(0, "alex");
		}
		else {
			BuyPro(3, "derek");
		}
	}
	
	void BuyChar2() {
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			BuyPro(1, "bruno");
		}
		else {
			BuyPro(4, "eric");
		}
	}
	
	void BuyChar3() {
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			BuyPro(2, "carl");
		}
		else {
			BuyPro(5, "frank");
		}
	}
	
	void BuyC10() {
		WarningBuyWindow("com.allelor.mra.c10");
	}
	
	string _buyCode;
	/// <summary>
	/// Sends the stored product code to the billing plugin, then closes the popup. ShoppingCart
	/// reopens the store without overwriting `_oldMenu`, because the menu is still buying.
	/// </summary>
	void PopupYesbuying() {
		Debug.Log ("BUYING: " + _buyCode);
		IABAndroid.purchaseProduct (_buyCode);
		PopupNobuying ();
	}
	
	void PopupNobuying() {
		Popup.SetActiveRecursively(false);
		ShoppingCart();
	}
	
	void BuyC30() {
		WarningBuyWindow("com.allelor.mra.c30");
	}
	
	void BuyC100() {
		WarningBuyWindow("com.allelor.mra.c100");
	}
	
	/// <summary>
	/// Undoes ShowNewTrophy: layer 0, tweens and spin stopped, saved shelf position, unit scale and
	/// zero rotation.
	/// </summary>
	void resetTrophies() {
		if(_activeTrophy != null) {
			GameObject trophScaler = _activeTrophy.transform.GetChild(0).GetChild(0).gameObject;
			trophScaler.layer = 0;
			iTween.Stop(trophScaler);
			StopCoroutine("RotaterY");
			
			_activeTrophy.transform.position = _trophyOldPos;
			_activeTrophy.transform.localScale = Vector3.one;
			trophScaler.transform.rotation = Quaternion.Euler(Vector3.zero);
		}
	}
	
	/// <summary>
	/// Puts the photo back at its mount origin at its small resting scale and standard rotation.
	/// </summary>
	void resetPhoto() {
		if(_activePhoto != null) {
			iTween.Stop(_activePhoto);
			_activePhoto.transform.localPosition = Vector3.zero;
			_activePhoto.transform.localScale = new Vector3(0.0003f, 0.0003f, 1f);
			_activePhoto.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
		}
	}
	
	string _name;
	void StopPlayButMove() {
		resetPhoto();
	}

	/// <summary>
	/// val true enters trickology and val false leaves it, hiding the GUI camera, the list and the
	/// background.
	/// </summary>
	void Touchmenutrickology(bool val) {
		if(val) {
			FlurryAndroid.logEvent("ENTER_TRICKOLOGY_MENU", false);
			addMessage(EHints.Trickology, EHints.Theater);
			PlaySound("TRICKOLOGY", true);
			StartCoroutine("StartShowTricks");
		}
		else {
			sound.Stop();
			StopCoroutine("StartShowTricks");
			guicam2.gameObject.SetActiveRecursively(false);
			trickologyMenu.gameObject.SetActiveRecursively(false);
			TrickBg.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Sets the discipline to Skate and refreshes the megas counter, trophy list and lock stamps.
	/// It then re-runs the handler for the current menu through "Switch"+menu, and also refreshes
	/// the helmet and hair through Switchcustomize unless that was the handler just called.
	/// </summary>
	void SwitchBMX() {
		SSkate.active = true;
		SBMX.active = false;
		megas_display.text = _cs.megasSkate.ToString();
		_trophyIdx = 0;
		_cs.type = PlayerPreferencesRevamp.EType.Skate;
		_availableTrophies = _availableTrophiesSkate;
		LoadPhotos();
		PlaySound("SELECT", false);

		Invoke ("Switch" + IHM.menu, 0f);
		if(IHM.menu != InputHandlerMenu.EMENU.customize) {
			Switchcustomize();
		}
	}
	
	/// <summary>
	/// The same as SwitchBMX, but it sets the discipline to BMX.
	/// </summary>
	void SwitchSkate() {
		SSkate.active = false;
		SBMX.active = true;
		megas_display.text = _cs.megasBMX.ToString();
		_trophyIdx = 0;
		_cs.type = PlayerPreferencesRevamp.EType.BMX;
		_availableTrophies = _availableTrophiesBMX;
		LoadPhotos();
		Invoke ("Switch" + IHM.menu, 0f);
		PlaySound("SELECT", false);
		if(IHM.menu != InputHandlerMenu.EMENU.customize) {
			Switchcustomize();
		}
	}
	
	/// <summary>
	/// Destroys the old circles, and DetachChildren empties the parent at once, because Destroy
	/// only takes effect at the end of the frame. With trophies it restarts at index 0 and shows
	/// the first one. Without any, it shows NoTrophies and clears the new-trophy flag.
	/// </summary>
	void Switchtrophs() {
		Transform t = BG.transform.FindChild("Trophies");
		Transform trophy_circles = t.FindChild("Points");
		_trophyCircles = trophy_circles.gameObject;
		foreach(Transform child in trophy_circles) {
			DestroyObject(child.gameObject);
		}
		trophy_circles.DetachChildren();
		
		if(_availableTrophies.Count > 0) {
			BG.transform.FindChild("NoTrophies").gameObject.active = false;
			trophyCam.active = true;
			_trophyIdx = 0;
			t.gameObject.SetActiveRecursively(true);
			_trophyCircles = t.FindChild("Points").gameObject;
			InstantiateTrophyCircles ();
			
			ShowNewTrophy();
			colliderForDrag.active = true;
		}
		else {
			trophyText.text = string.Empty;
			trophyCam.active = false;
			Debug.Log("NO TROPHIES YET!");
			t.gameObject.SetActiveRecursively(false);
			resetTrophies();
			BG.transform.FindChild("NoTrophies").gameObject.active = true;
			colliderForDrag.active = false;
			if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
				TurnOffNewStuff(1, (int)ENewStuff.TrophyS);
			}
			else {
				TurnOffNewStuff(1, (int)ENewStuff.TrophyB);
			}
		}
	}
	
	GameObject _trophyCircles;
	
	/// <summary>
	/// Lays out one circle per trophy, 16 units apart and centred on 0, each named by its index.
	/// For 4 trophies: 1 at -8, 0 at -24, 2 at 8 and 3 at 24. For 3: 1 at 0, 0 at -16 and 2 at 16.
	/// </summary>
	void InstantiateTrophyCircles() {
		//if circle amount is odd:
		//0-1-2-3-4
		//if circle amount is even
		//-1-0-1-2-3-4
		int halfIdx = _availableTrophies.Count / 2;
		bool even = (_availableTrophies.Count & 1) == 0;
		if(even) {
			int x = -8;
			for(int i = 1; i <= halfIdx; i++) {
				InstantiateTrophyCircle(x, halfIdx-i);
				x -= 16;
			}
			x = 8;
			for(int i = halfIdx; i < _availableTrophies.Count; i++) {
				InstantiateTrophyCircle(x, i);
				x += 16;
			}
		}
		else {
			int x = 0;
			for(int i = 0; i <= halfIdx; i++) {
				InstantiateTrophyCircle(x, halfIdx-i);
				x -= 16;
			}
			x = 16;
			for(int i = halfIdx+1; i < _availableTrophies.Count; i++) {
				InstantiateTrophyCircle(x, i);
				x += 16;
			}
		}
	}
	
	void InstantiateTrophyCircle(int offx, int mid) {
		GameObject go = (GameObject)Instantiate(trophyCircle);
		Transform t = go.transform;
		t.parent = _trophyCircles.transform;		
		// ShowNewTrophy and getNextTrophy find circles by this name, so the name must equal the
		// trophy index.
		t.name = mid.ToString();
		t.localPosition = new Vector3(offx, -50f, 0f);
		t.localScale = new Vector3(0.4f, 0.4f, 1f);
	}
	
	void Switchmenu() {
		IHM.LightUpCorner();
	}
	
	/// <summary>
	/// Changes the alpha by dir·amount every interval and stops once the alpha is 0.05 or less
	/// below final. That end point is reached when fading upward.
	/// </summary>
	IEnumerator Fader(object[] list) {
		GameObject go = (GameObject)list[0];
		float amount = (float)list[1];
		float interval = (float)list[2];
		float dir = (float)list[3];
		float final = (float)list[4];
		Material mat = go.GetComponent<MeshRenderer>().material;
		Color c = mat.color;
		while(1 == 1) {
			c.a += dir * amount;
			mat.color = c;
			
			if(final - mat.color.a <= 0.05f) {
				break;
			}
		
			yield return new WaitForSeconds(interval);
		}
	}
	
	void WorkBot() {
		// 8, 7 and 6 are the BMX bottom, middle and top flags, and TONS7 shifts them for Skate.
		// WorkMid and WorkTop below pass 7 and 6.
		TurnOffNewStuff(7, 8);
		PlaySound("SELECT", false);
		UnlockPartsBut.SetActiveRecursively(false);
		Invoke("WorkBot" + _cs.type, 0f);
	}

	void WorkMid() {
		TurnOffNewStuff(7, 7);
		PlaySound("SELECT", false);
		UnlockPartsBut.SetActiveRecursively(false);
		Invoke("WorkMid" + _cs.type, 0f);
	}
	
	void WorkTop() {
		TurnOffNewStuff(7, 6);
		PlaySound("SELECT", false);
		UnlockPartsBut.SetActiveRecursively(false);
		Invoke("WorkTop" + _cs.type, 0f);
	}
	
	/// <summary>
	/// Moves to the next wheel and wraps after the last, then shows its texture. The choice goes
	/// into the preferences at once even when it is not owned, and resetParts reverts such choices
	/// when the workshop closes. The board is turned to this part's angle only when it is not
	/// already aimed there.
	/// </summary>
	void WorkBotSkate() {
		workshopButs[2].GetComponent<PackedSprite>().PlayAnim((byte)_cs.type + 1);
		if(_skateWheels.Count > 1) {
			_skateWheelsIdx = _skateWheelsIdx + 1 < _skateWheels.Count ? _skateWheelsIdx + 1 : 0;
			_clothesIdx = _skateWheelsIdx;
			ResourceClothing rc = _skateWheels[_clothesIdx];
			workshopParts[0].mainTexture = Resources.Load("Skate/" + rc.id) as Texture;
			_cs.skateWheels = rc.id;
			if(!rc.unlocked && rc.toBuy) {
				ShowUnlockParts(rc);
			}
			
			Vector3 rot = new Vector3(270f, 315f, 0f);
			if(_rotaterId > 2 || _rotaterId != (byte)_cs.type) {
				_rotaterId = (byte)_cs.type;
				StartFocus(workshopSkate, rot, "FocusSkate");
			}
		}
	}
	
	/// <summary>
	/// The same as WorkBotSkate for the deck, using workshopParts[1] and its own turn angle.
	/// </summary>
	void WorkMidSkate() {
		workshopButs[1].GetComponent<PackedSprite>().PlayAnim((byte)_cs.type + 1);
		if(_skateBoard.Count > 1) {
			_skateBoardIdx = _skateBoardIdx + 1 < _skateBoard.Count ? _skateBoardIdx + 1 : 0;
			_clothesIdx = _skateBoardIdx;
			ResourceClothing rc = _skateBoard[_skateBoardIdx];
			workshopParts[1].mainTexture = Resources.Load("Skate/" + rc.id) as Texture;
			_cs.skateBoard = rc.id;
			if(!rc.unlocked && rc.toBuy) {
				ShowUnlockParts(rc);
			}
			Vector3 rot = new Vector3(270f, 270f, 0f);
			if(_rotaterId > 2 || _rotaterId != (byte)_cs.type + 1) {
				_rotaterId = (byte)_cs.type + 1;
				StartFocus(workshopSkate, rot, "FocusSkate");
			}
		}
	}
	
	/// <summary>
	/// The same as WorkBotSkate for the grip, using workshopParts[2] and its own turn angle.
	/// </summary>
	void WorkTopSkate() {
		workshopButs[0].GetComponent<PackedSprite>().PlayAnim((byte)_cs.type + 1);
		if(_skateGrip.Count > 1) {
			_skateGripIdx = _skateGripIdx + 1 < _skateGrip.Count ? _skateGripIdx + 1 : 0;
			_clothesIdx = _skateGripIdx;
			ResourceClothing rc = _skateGrip[_clothesIdx];
			workshopParts[2].mainTexture = Resources.Load("Skate/" + rc.id) as Texture;
			_cs.skateGrip = rc.id;
			if(!rc.unlocked && rc.toBuy) {
				ShowUnlockParts(rc);
			}
			Vector3 rot = new Vector3(270f, 90f, 0f);
			if(_rotaterId > 2 || _rotaterId != (byte)_cs.type + 2) {
				_rotaterId = (byte)_cs.type + 2;
				StartFocus(workshopSkate, rot, "FocusSkate");
			}
		}
	}
	
	/// <summary>
	/// Stops any earlier run of the same coroutine and any tweens on the model first, so only one
	/// focus animation runs at a time.
	/// </summary>
	void StartFocus(GameObject go, Vector3 vec, string str) {
		StopCoroutine(str);
		iTween.Stop(go);
		StartCoroutine(str, vec);
	}
	
	/// <summary>
	/// Turns to the part's angle in 1 s, waits 3 s, then loops a full turn about z over 10000 s.
	/// `_rotaterId` = -1 lets the next selection turn the model again.
	/// </summary>
	IEnumerator FocusSkate(Vector3 vec) {
		iTween.RotateTo(workshopSkate, vec, 1f);
		yield return new WaitForSeconds(3f);
		iTween.RotateBy(workshopSkate, iTween.Hash("time", 10000f, "amount", new Vector3(0f, 0f, 360f), "looptype", iTween.LoopType.loop));
		_rotaterId = -1;
	}
	
	IEnumerator FocusBMX(Vector3 vec) {
		iTween.RotateTo(workshopBMX, vec, 1f);
		yield return new WaitForSeconds(3f);
		iTween.RotateBy(workshopBMX, iTween.Hash("time", 10000f, "amount", new Vector3(0f, 360f, 0f), "looptype", iTween.LoopType.loop));
		_rotaterId = -1;
	}
	
	/// <summary>
	/// The BMX versions use workshopParts 3 to 5. They only turn the model while `_rotaterId` is
	/// below 3, and the turn is always to Vector3.zero.
	/// </summary>
	void WorkBotBMX() {
		workshopButs[2].GetComponent<PackedSprite>().PlayAnim((byte)_cs.type + 1);
		if(_bmxWheels.Count > 1) {
			_bmxWheelsIdx = _bmxWheelsIdx + 1 < _bmxWheels.Count ? _bmxWheelsIdx + 1 : 0;
			_clothesIdx = _bmxWheelsIdx;
			ResourceClothing rc = _bmxWheels[_clothesIdx];
			workshopParts[3].mainTexture = Resources.Load("BMX/" + rc.id) as Texture;
			_cs.bmxWheels = rc.id;
			if(!rc.unlocked && rc.toBuy) {
				ShowUnlockParts(rc);
			}
			
			if(_rotaterId < 3) {
				_rotaterId = (byte)_cs.type + 3;
				StartFocus(workshopBMX, Vector3.zero, "FocusBMX");
			}
		}
	}
	
	void WorkMidBMX() {
		workshopButs[1].GetComponent<PackedSprite>().PlayAnim((byte)_cs.type + 1);
		if(_bmxHub.Count > 1) {
			_bmxHubIdx = _bmxHubIdx + 1 < _bmxHub.Count ? _bmxHubIdx + 1 : 0;
			_clothesIdx = _bmxHubIdx;
			ResourceClothing rc = _bmxHub[_clothesIdx];
			workshopParts[4].mainTexture = Resources.Load("BMX/" + rc.id) as Texture;
			_cs.bmxMisc = rc.id;
			if(!rc.unlocked && rc.toBuy) {
				ShowUnlockParts(rc);
			}
			
			if(_rotaterId < 3) {
				_rotaterId = (byte)_cs.type + 2;
				StartFocus(workshopBMX, Vector3.zero, "FocusBMX");
			}
		}
	}
	
	void WorkTopBMX() {
		workshopButs[0].GetComponent<PackedSprite>().PlayAnim((byte)_cs.type + 1);
		if(_bmxFrame.Count > 1) {
			_bmxFrameIdx = _bmxFrameIdx + 1 < _bmxFrame.Count ? _bmxFrameIdx + 1 : 0;
			_clothesIdx = _bmxFrameIdx;
			ResourceClothing rc = _bmxFrame[_bmxFrameIdx];
			workshopParts[5].mainTexture = Resources.Load("BMX/" + rc.id) as Texture;
			_cs.bmxFrame = rc.id;
			if(!rc.unlocked && rc.toBuy) {
				ShowUnlockParts(rc);
			}
			
			if(_rotaterId < 3) {
				_rotaterId = (byte)_cs.type + 1;
				StartFocus(workshopBMX, Vector3.zero, "FocusBMX");
			}
		}
	}
	
	/// <summary>
	/// Remembers the part for UnlockParts and PurchaseParts and shows its price on the unlock
	/// button.
	/// </summary>
	void ShowUnlockParts(ResourceClothing rc) {
		_clothesToBuy = rc;
		UnlockPartsBut.transform.GetChild(0).GetChild(0).GetComponent<TextMesh>().text = "x " + rc.price;
		UnlockPartsBut.SetActiveRecursively(true);
	}
	
	void Switchprogress() {
		progress.transform.FindChild("SymbolSpecific").GetComponent<PackedSprite>().PlayAnim((int)_cs.type);
		FillGameData();
	}
	
	/// <summary>
	/// Refreshes the unlock buttons for the selected ramp under the new discipline, with no delay.
	/// </summary>
	void Switchplay() {
		TurnOffNewStuff(0);
		Popup.SetActiveRecursively(false);
		
		bool unlocked;
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			unlocked = _cs.rm.levels[_currPlayBut].unlocked;
			
		}
		else {
			unlocked = _cs.rm.levels[_currPlayBut].unlockedBMX;
		}
		if(!unlocked) {
			StartCoroutine("ShowRampUnlock", 0);
		}
		else {
			unlockRamp.SetActiveRecursively(false);
			unlockSkip.SetActiveRecursively(false);
		}
	}
	
	void Switchtrickology() {
		Invoke("Switch" + _trickType.ToString(), 0f);
	}
	
	/// <summary>
	/// In the store or buying menus this only swaps to the store window. Otherwise it replaces the
	/// visible trick list and sets a fixed upper scroll limit for it. animIdx is the frame of the
	/// unselected switch and animIdx + 1 the frame of the selected one.
	/// </summary>
	void SwitchAir() {
		int animIdx = 0;
		_trickType = ETrickType.Air;
		if(IHM.menu == InputHandlerMenu.EMENU.store || IHM.menu == InputHandlerMenu.EMENU.buying) {
			animIdx = 2;
			SwitchAirStore();
		}
		else {
			iTween.Stop(_trickMenu);
			_trickMenu.SetActiveRecursively(false);
			
			if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
				_trickMenu = AirSkate;
				MaxTrickHeight = 1330f;
			}
			else {
				_trickMenu = AirBMX;
				MaxTrickHeight = 1030f;
			}
			_trickMenu.SetActiveRecursively(true);
		}
		switchTakeoff.GetComponent<PackedSprite>().PlayAnim(animIdx);
		switchAir.GetComponent<PackedSprite>().PlayAnim(animIdx+1);
	}
	
	/// <summary>
	/// Mirrors SwitchAir for the takeoff lists, or the credits window while in the store.
	/// </summary>
	void SwitchTakeoff() {
		int animIdx = 0;
		if(IHM.menu == InputHandlerMenu.EMENU.store || IHM.menu == InputHandlerMenu.EMENU.buying) {
			animIdx = 2;
			SwitchTakeoffStore();
		}
		else {
			iTween.Stop(_trickMenu);
			_trickMenu.SetActiveRecursively(false);
			
			if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
				_trickMenu = TakeoffSkate;
				MaxTrickHeight = 970f;
			}
			else {
				_trickMenu = TakeoffBMX;
				MaxTrickHeight = 120f;
			}
			_trickMenu.SetActiveRecursively(true);
		}
		_trickType = ETrickType.Takeoff;
		switchAir.GetComponent<PackedSprite>().PlayAnim(animIdx);
		switchTakeoff.GetComponent<PackedSprite>().PlayAnim(animIdx+1);
	}
	
	void SwitchTakeoffStore() {
		windowStore.SetActiveRecursively(false);
		windowCredits.SetActiveRecursively(true);
		ManagerLanguage.Translate(windowCredits, _cs.language);
	}
	
	void SwitchAirStore() {
		windowCredits.SetActiveRecursively(false);
		windowStore.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// The trick list is chosen by Switchtrickology first, so AdjustMaxTrickHeight scales the limit
	/// that list set.
	/// </summary>
	IEnumerator StartShowTricks() {
		backButton.active = true;
		yield return new WaitForSeconds(1f);
		message.active = true;
		highLight.active = true;
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			SSkate.active = true;
		}
		else {
			SBMX.active = true;
		}
		TrickBg.SetActiveRecursively(true);
		guicam2.gameObject.active = true;
		guicam2.gameObject.SetActiveRecursively(true);
		Switchtrickology();
		AdjustMaxTrickHeight();
	}
	
	/// <summary>
	/// Scales the limit by the screen aspect compared with 2:3. On a 480×800 screen the aspect is
	/// 0.6, so 1330 becomes 1197. Later list switches set the unscaled value again.
	/// </summary>
	void AdjustMaxTrickHeight() {
		float baseAspect = 0.6666667f;
		float aspect = (float)Screen.width / (float)Screen.height;
		MaxTrickHeight = MaxTrickHeight * aspect / baseAspect;
		Debug.Log(MaxTrickHeight);
	}

	void TrophiesTrophies() {
		addMessage(EHints.Trophies2, EHints.Achievs);
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			TurnOffNewStuff(1, (int)ENewStuff.TrophyS);
		}
		else {
			TurnOffNewStuff(1, (int)ENewStuff.TrophyB);
		}
		IHM.menu = InputHandlerMenu.EMENU.trophs;
		StopTrophyButs();
		FlurryAndroid.logEvent("ENTERED_TROPHIES_SUBMENU", false);
		StartCoroutine("StartShowTrophies");
	}
	
	/// <summary>
	/// Stops and hides the first two children of the trophies menu.
	/// </summary>
	void StopTrophyButs() {
		GameObject go = trophiesMenu.transform.GetChild(0).gameObject;
		GameObject go2 = trophiesMenu.transform.GetChild (1).gameObject;
		iTween.Stop(go);
		iTween.Stop(go2);
		
		go.active = false;
		go2.active = false;		
	}
	
	/// <summary>
	/// Reuses `_trickMenu` and the slider handlers for the achievements list, with an upper limit
	/// of 3540.
	/// </summary>
	void TrophiesAchievs() {
		addMessage(EHints.Achievs, EHints.Trickology);
		TurnOffNewStuff(1, (int)ENewStuff.Achiev);
		FlurryAndroid.logEvent("ENTERED_ACHIEVEMENTS_SUBMENU", false);
		_trickMenu = menuAchievements;
		IHM.menu = InputHandlerMenu.EMENU.achievs;
		StopTrophyButs();
		TrickBg.active = true;
		guicam2.gameObject.SetActiveRecursively(true);
		GetAchievsDC();
		CheckUnlockedAchievements();
		TrickBg.transform.Find("TrickologyBGTop").gameObject.active = true;
		MaxTrickHeight = 3540f;
		menuAchievements.SetActiveRecursively(true);
		ManagerLanguage.Translate(menuAchievements, _cs.language);
	}
	
	void CFD2() {
		// Flick scrolling is skipped while the finger has not moved.
		if(IHM.touch != TouchPhase.Stationary) {
			MoveTrickSlider();
		}
	}
	
	/// <summary>
	/// Velocity is the swipe length divided by the touch duration, and the move is a fifth of that,
	/// in the swipe direction. A 200-unit swipe in 0.25 s moves 160 units, clamped so the list
	/// stays between MinTrickHeight and MaxTrickHeight, and the tween lasts twice the touch
	/// duration.
	/// </summary>
	void MoveTrickSlider() {
		float releaseTime = IHM._releaseTime - IHM._touchTime;
		float dist = Mathf.Abs(IHM._guiEndPos.y - IHM._guiTouchPos.y);
		float velocity = dist / releaseTime;
		
		Vector3 moveDist = new Vector3(0f, (IHM._dir.y * velocity) / 5f, 0f);
		float moveBoundDown = MinTrickHeight - _trickMenu.transform.position.y;
		float moveBoundUp = MaxTrickHeight - _trickMenu.transform.position.y;
		moveDist.y = Mathf.Clamp(moveDist.y, moveBoundDown, moveBoundUp);
		iTween.MoveAdd(_trickMenu, moveDist, releaseTime * 2f);
	}
	
	/// <summary>
	/// Direct drag: `dir.y` times `sliderSensibility`, clamped to the same limits.
	/// </summary>
	void GUImovetrickologyCFD2 () {
		float distToMove = IHM._dir.y;
		Vector3 pos = _trickMenu.transform.position;
		pos.y += distToMove * sliderSensibility;
		pos.y = Mathf.Clamp(pos.y, MinTrickHeight, MaxTrickHeight);
		_trickMenu.transform.position = pos;
	}

	void GUImoveachievsCFD2 () {
		GUImovetrickologyCFD2();
	}
	
	/// <summary>
	/// Enough credits shows text 3 with XX = credits left, so 50 credits and a price of 20 show 30.
	/// Too few shows the credits text and remembers this button for PopupNoStore. Either way the
	/// unlock button hides while the popup is up.
	/// </summary>
	void UnlockClothes() {
		string str = string.Empty;
		if(_clothesToBuy.price > _cs.credits) {
			_unlockBut = UnlockClothesBut;
			str = CreditsMsg();
		}
		else {
			int x = _cs.credits - _clothesToBuy.price;
			str = ManagerLanguage.Translate(3, _cs.language);
			str = str.Replace("XX", x.ToString());
		}
		UnlockClothesBut.SetActiveRecursively(false);
		TurnOnPopup(str);
	}
	
	void PopupNocustomize() {
		Popup.SetActiveRecursively(false);
		UnlockClothesBut.SetActiveRecursively(true);
		unlockRamp.GetComponent<BoxCollider>().enabled = true;
	}
	
	void PopupYescustomize() {
		// Credits are checked again. Too few sends the player to the store instead of buying.
		if(_clothesToBuy.price > _cs.credits) {
			Popup.SetActiveRecursively(false);
			ShoppingCart();
			return;
		}
		PurchaseClothes();
		Popup.SetActiveRecursively(false);
	}
	
	void UnlockParts() {
		string str = string.Empty;
		if(_clothesToBuy.price > _cs.credits) {
			_unlockBut = UnlockPartsBut;
			str = CreditsMsg();
		}
		else {
			int x = _cs.credits - _clothesToBuy.price;
			str = ManagerLanguage.Translate(3, _cs.language);
			str = str.Replace("XX", x.ToString());
		}
		UnlockPartsBut.SetActiveRecursively(false);
		TurnOnPopup(str);
	}
	
	/// <summary>
	/// Turns the two-character sequence backslash-n into real line breaks, and turns off the unlock
	/// colliders while the popup is open. The PopupNo handlers and Backstore turn them back on.
	/// </summary>
	void TurnOnPopup(string str) {
		str = str.Replace("\\n", Environment.NewLine);
		Popup.transform.FindChild("Text").GetComponent<TextMesh>().text = str;
		Popup.SetActiveRecursively(true);
		unlockRamp.GetComponent<BoxCollider>().enabled = false;
		unlockSkip.GetComponent<BoxCollider>().enabled = false;
	}
	
	void PopupNoworkshop() {
		Popup.SetActiveRecursively(false);
		UnlockPartsBut.SetActiveRecursively(true);
		unlockRamp.GetComponent<BoxCollider>().enabled = true;
	}
	
	void PopupYesworkshop() {
		if(_clothesToBuy.price > _cs.credits) {
			Popup.SetActiveRecursively(false);
			ShoppingCart();
			return;
		}
		PurchaseParts();
		Popup.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Takes the price, marks the part owned and copies `_clothesIdx` into the matching index. That
	/// index still points at `_clothesToBuy`, because the Work* handler set both together. It does
	/// not save; Touchmenuworkshop saves when the workshop closes.
	/// </summary>
	void PurchaseParts() {
		FlurryAndroid.logEvent("PURCHASED_PARTS", false);
		_cs.credits -= _clothesToBuy.price;
		credits_display.text = _cs.credits + string.Empty;
		
		_clothesToBuy.toBuy = false;
		_clothesToBuy.unlocked = true;
		string type = _clothesToBuy.type;
		if(type.StartsWith("BMX_frame")) {
			_bmxFrameIdx = _clothesIdx;
			_cs.bmxFrame = _bmxFrame[_bmxFrameIdx].id;
		}
		else if(type.StartsWith("BMX_hubs")) {
			_bmxHubIdx = _clothesIdx;
			_cs.bmxMisc = _bmxHub[_bmxHubIdx].id;
		}
		else if(type.StartsWith("BMX_wheels")) {
			_bmxWheelsIdx = _clothesIdx;
			_cs.bmxWheels = _bmxWheels[_bmxWheelsIdx].id;
		}
		else if(type.StartsWith("Skate_grip")) {
			_skateGripIdx = _clothesIdx;
			_cs.skateGrip = _skateGrip[_skateGripIdx].id;
		}
		else if(type.StartsWith("Skate_board")) {
			_skateBoardIdx = _clothesIdx;
			_cs.skateBoard = _skateBoard[_skateBoardIdx].id;
		}
		else if(type.StartsWith("Skate_wheels")) {
			_skateWheelsIdx = _clothesIdx;
			_cs.skateWheels = _skateWheels[_skateWheelsIdx].id;
		}
	}
	
	/// <summary>
	/// Like PurchaseParts for clothing. The "leg" and "shoe" prefixes also match the "legs" and
	/// "shoes" types. Torso, pants and shoes store both mesh type and id, while the helmet stores
	/// only its id. It saves at once.
	/// </summary>
	void PurchaseClothes() {
		FlurryAndroid.logEvent("PURCHASED_CLOTHES", false);
		_cs.credits -= _clothesToBuy.price;
		credits_display.text = _cs.credits + string.Empty;
		
		_clothesToBuy.toBuy = false;
		_clothesToBuy.unlocked = true;
		string type = _clothesToBuy.type;
		if(type.StartsWith("torso")) {
			_torsoIdx = _clothesIdx;
			_cs.torsoId = _torsos[_torsoIdx].id;
			_cs.torso = _torsos[_torsoIdx].type;
		}
		else if(type.StartsWith("leg")) {
			_pantsIdx = _clothesIdx;
			_cs.pantsId = _pants[_pantsIdx].id;
			_cs.pants = _pants[_pantsIdx].type;
		}	
		else if(type.StartsWith("pads")) {
			_padsIdx = _clothesIdx;
			_cs.pads = _pads[_padsIdx].id;
		}
		else if(type.StartsWith("shoe")) {
			_shoesIdx = _clothesIdx;
			_cs.shoesId = _shoes[_shoesIdx].id;
			_cs.shoes = _shoes[_shoesIdx].type;
		}
		else if(type.StartsWith("helmet")) {
			_helmetIdx = _clothesIdx;
			_cs.helmetId = _helmets[_helmetIdx].id;
		}
		_cs.Save();
	}
	
	/// <summary>
	/// Tints each fade object to the grey level val over 0.8 s, one after another.
	/// Touchmenuworkshop resets them to white.
	/// </summary>
	IEnumerator FadeWorkshop(float val) {
		foreach(GameObject go in workshopFade) {
			iTween.ColorTo(go, new Color(val, val, val, 1f), 0.8f);
			yield return new WaitForSeconds(0.0001f);
		}
	}
	
	void Touchmenutheater (bool val) {
		if(val) {
			FlurryAndroid.logEvent("ENTER_THEATER_MENU", false);
			backButton.active = true;
			PlaySound("THEATER", true);
			addMessage(EHints.Theater, EHints.Gamedata);
			StartCoroutine("StartShowTheater");
		}
		else {
			sound.Stop();
			StopCoroutine("StartShowTheater");
			BG.active = false;
			menuTheater.SetActiveRecursively(false);
		}
	}
	
	IEnumerator StartShowTheater() {
		yield return new WaitForSeconds(0.8f);
		BG.active = true;
		menuTheater.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Sets the confirmation text and hides the game data menu. With the menu on progress, the
	/// answer goes to PopupYesprogress or PopupNoprogress.
	/// </summary>
	void EraseProfile() {
		PlaySound("SELECT", false);
		Popup.transform.FindChild("Text").GetComponent<TextMesh>().text = ("Are you sure you want\nto delete your profile?".ToUpper()) + "\n\n" + ("This will permanently\n erase your progress so far.");
		gamedataMenu.SetActiveRecursively(false);
		Popup.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Frame 0 on the touched button means the ordinary popup, which dispatches through
	/// "PopupYes"+menu. Any other frame is treated as the store variant.
	/// </summary>
	void PopupYes() {
		PlaySound("SELECT", false);
		if(IHM.hitGO.GetComponent<PackedSprite>().CurAnimIndex == 0) {
			Invoke("PopupYes" + IHM.menu, 0f);
		}
		else {
			PopupYesStore();
		}
	}
	
	void PopupYesStore() {
		Debug.Log("ENTERING THE STORE!");
	}
	
	void PopupNo() {
		PlaySound("SELECT", false);
		if(IHM.hitGO.GetComponent<PackedSprite>().CurAnimIndex == 0) {
			Invoke("PopupNo" + IHM.menu, 0f);
		}
		else {
			PopupNoStore();
		}
	}
	
	void PopupNoStore() {
		Popup.SetActiveRecursively(false);
		_unlockBut.SetActiveRecursively(true);
	}
	
	void PopupNochallenge() {
		PopupNoplay();
	}

	void PopupNoinChall() {
		Popup.SetActiveRecursively(false);
		unlockSkip.SetActiveRecursively(true);
		unlockSkip.GetComponent<BoxCollider>().enabled = true;
	}
	
	/// <summary>
	/// The skip costs Global.CHALL_PRICE. Too few credits opens the store. Otherwise the challenge
	/// is skipped, the price taken, the profile saved, and the challenge view redrawn.
	/// </summary>
	void PopupYesinChall() {
		int credit = (_cs.credits - Global.CHALL_PRICE);

		if(credit < 0) {
			Popup.SetActiveRecursively(false);
			ShoppingCart();
		}
		else {
			SkipChallenge(_currPlayBut, Global.CHALLENGE_IDX);
			_cs.credits -= Global.CHALL_PRICE;
			credits_display.text = _cs.credits.ToString();
			_cs.Save();
			
			Popup.SetActiveRecursively(false);
			unlockSkip.SetActiveRecursively(false);
			StartShowChallenge();
		}
	}
	
	void PopupNoplay() {
		Popup.SetActiveRecursively(false);
		unlockRamp.SetActiveRecursively(true);
		unlockRamp.GetComponent<BoxCollider>().enabled = true;
	}

	void PopupYesprogress() {
		ConfirmEraseProfile();
	}
	
	void PopupYeschallenge() {
		PopupYesplay();
	}
	
	/// <summary>
	/// The cost is read before SkipChallenges, because skipping changes the medals and unlocks it
	/// is based on. The stored credit total is then set to the amount worked out here. In the
	/// challenge menu the challenge list is redrawn.
	/// </summary>
	void PopupYesplay() {
		int credit = _cs.credits - RampMissingCredits();

		Popup.SetActiveRecursively(false);
		if(credit < 0) {
			ShoppingCart();
		}
		else {
			SkipChallenges();
			_cs.credits = credit;
			credits_display.text = _cs.credits.ToString();
			_cs.Save();
			
			unlockRamp.SetActiveRecursively(false);
			if(IHM.menu == InputHandlerMenu.EMENU.challenge) {
				ShowChallenges(_currPlayBut);
			}
		}
	}
	
	void PopupNoprogress() {
		Popup.SetActiveRecursively(false);
		StartCoroutine("StartProgressMenu", 0);
	}
	
	/// <summary>
	/// Erases the saved profile and every PlayerPrefs key, including the pro, difficulty and social
	/// flags. It then shows the loading splash and loads the preload scene with the character
	/// selection scene name.
	/// </summary>
	void ConfirmEraseProfile() {
		Debug.Log("ERASING PROFILE!");
		Global.RESET = true;
		Global.playerPrefsRevamp.Erase();
		PlayerPrefs.DeleteAll();
		Splash.GetComponent<MeshRenderer>().material.mainTexture = SplashLoading;
		Splash.GetComponent<MeshRenderer>().material.color = new Color(0.8f, 0.8f, 0.8f, 1f);
		Splash.SetActiveRecursively(true);
		
		GameprayData.RAMP_NAME = "megaramp_characterchoosing";
        Application.LoadLevel("level_preload");
	}
	
	/// <summary>
	/// Leaving also hides the difficulty switch and saves the profile.
	/// </summary>
	void Touchmenugamedata (bool val) {
		if(val) {
			backButton.active = true;
			FlurryAndroid.logEvent("ENTER_GAMEDATA_MENU", false);
			PlaySound("GAMEDATA", true);
			StartCoroutine("StartGameDataMenu", 0.8f);
		}
		else {
			sound.Stop();
			dif.active = false;
			StopCoroutine("StartGameDataMenu");
			BG.active = false;
			gamedataMenu.SetActiveRecursively(false);
			_cs.Save();
		}
	}

	void ChangePro() {
		IHM.menu = InputHandlerMenu.EMENU.pro;
		TrickBg.active = true;
		TrickBg.transform.FindChild("TrickologyBGTop").gameObject.active = true;
		MenuCharPro();
	}

	/// <summary>
	/// The buy buttons show the discipline's frame. For pros already owned the BuyText child is
	/// hidden, otherwise the first child of BuyText is hidden. It uses the same mask bits as
	/// BuyChar1 to BuyChar3.
	/// </summary>
	void MenuCharPro() {
		changeChar.SetActiveRecursively(true);
		Transform changeCharOption = changeChar.transform;  
		Transform buyChar1 = changeCharOption.FindChild("BuyChar1").GetChild(0);
		Transform buyChar2 = changeCharOption.FindChild("BuyChar2").GetChild(0);
		Transform buyChar3 = changeCharOption.FindChild("BuyChar3").GetChild(0);
		
		changeCharOption.FindChild("OwnAvatar").GetChild(0).GetChild(0).GetComponent<TextMesh>().text = _cs.id;
		
		buyChar1.GetComponent<PackedSprite>().PlayAnim((int)_cs.type);
		buyChar2.GetComponent<PackedSprite>().PlayAnim((int)_cs.type);
		buyChar3.GetComponent<PackedSprite>().PlayAnim((int)_cs.type);
		
		buyChar1 = buyChar1.FindChild("Name");
		buyChar2 = buyChar2.FindChild("Name");
		buyChar3 = buyChar3.FindChild("Name");
		
		bool pro1, pro2, pro3;
		string one, two, three;
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			pro1 = ((PlayerPrefs.GetInt("Pros") >> 0) & ~(~0 << 1)) == 1;
			pro2 = ((PlayerPrefs.GetInt("Pros") >> 1) & ~(~0 << 1)) == 1;
			pro3 = ((PlayerPrefs.GetInt("Pros") >> 2) & ~(~0 << 1)) == 1;
			one = "ALEX M.";
			two = "BRUNO K.";
			three = "CARL D.";
		}
		else {
			pro1 = ((PlayerPrefs.GetInt("Pros") >> 3) & ~(~0 << 1)) == 1;
			pro2 = ((PlayerPrefs.GetInt("Pros") >> 4) & ~(~0 << 1)) == 1;
			pro3 = ((PlayerPrefs.GetInt("Pros") >> 5) & ~(~0 << 1)) == 1;
			one = "DEREK S.";
			two = "ERIC L.";
			three = "FRANK P.";
		}
		buyChar1.GetComponent<TextMesh>().text = one;
		buyChar2.GetComponent<TextMesh>().text = two;
		buyChar3.GetComponent<TextMesh>().text = three;
		
		buyChar1 = buyChar1.parent.FindChild ("BuyText");
		buyChar2 = buyChar2.parent.FindChild ("BuyText");
		buyChar3 = buyChar3.parent.FindChild ("BuyText");
		
		if(pro1) {
			buyChar1.gameObject.active = false;	
		}
		else {
			buyChar1.GetChild(0).gameObject.active = false;
		}
		
		if(pro2) {
			buyChar2.gameObject.active = false;	
		}
		else {
			buyChar2.GetChild(0).gameObject.active = false;
		}
		
		if(pro3) {
			buyChar3.gameObject.active = false;	
		}
		else {
			buyChar3.GetChild(0).gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Each non-social button shows the frame for the current language, the difficulty switch shows
	/// the saved 0 or 1, and the social toggle shows 1 when posting is allowed.
	/// </summary>
	IEnumerator StartGameDataMenu(float val) {
		addMessage(EHints.Gamedata, EHints.Progress);
		yield return new WaitForSeconds(val);
		BG.active = true;
		backButton.active = true;
		foreach(Transform child in gamedataMenu.transform.FindChild("NonSocial")) {
			child.gameObject.active = true;
			child.GetComponent<PackedSprite>().PlayAnim((int)_cs.language);
		}

		dif.active = true;
		dif.GetComponent<PackedSprite>().PlayAnim(PlayerPrefs.GetInt("Difficulty"));
		
		Transform social = gamedataMenu.transform.FindChild("Social");
		social.gameObject.SetActiveRecursively(true);
		social = social.FindChild("FB");
		
		int anim = 0;
		if(Global.ALLOW_FB) {
			anim = 1;
		}
		
		social.GetComponent<PackedSprite>().PlayAnim(anim); 
	}
	
	/// <summary>
	/// Toggles between 0 (normal) and 1 (hardcore), stores it, and shows the matching frame on the
	/// touched button.
	/// </summary>
	void Difficulty() {
		int i = PlayerPrefs.GetInt("Difficulty");
		if(i == 0) {
			i = 1;
			Global.GAME_DIFFICULTY = Global.E_GAME_DIFFICULTY.HARDCORE;
		}
		else {
			i = 0;
			Global.GAME_DIFFICULTY = Global.E_GAME_DIFFICULTY.NORMAL;
		}
		PlayerPrefs.SetInt("Difficulty", i);
		
		IHM.hitGO.GetComponent<PackedSprite>().PlayAnim(i);
	}
	
	void Progress() {
		gamedataMenu.SetActiveRecursively(false);
		StartCoroutine("StartProgressMenu");
	}
	
	/// <summary>
	/// Goes back to the game data menu and rebuilds it after 0.1 s.
	/// </summary>
	void Backprogress() {
		Popup.SetActiveRecursively(false);
		IHM.menu = InputHandlerMenu.EMENU.gamedata;
		StopCoroutine("StartProgressMenu");
		progress.SetActiveRecursively(false);
		
		StartCoroutine("StartGameDataMenu", 0.1f);
	}
	
	/// <summary>
	/// Sets the erase button frame by language and the symbol by discipline, then translates and
	/// fills the statistics.
	/// </summary>
	IEnumerator StartProgressMenu() {
		addMessage(EHints.Progress, EHints.Sound);
		IHM.menu = InputHandlerMenu.EMENU.progress;
		backButton.active = true;
		yield return new WaitForSeconds(0.001f);
		progress.SetActiveRecursively(true);
		progress.active = false;
		progress.transform.FindChild("EraseProfile").GetComponent<PackedSprite>().PlayAnim((int)_cs.language);
		progress.transform.FindChild("SymbolSpecific").GetComponent<PackedSprite>().PlayAnim((int)_cs.type);
		ManagerLanguage.Translate(progress, _cs.language);
		FillGameData();
	}
	
	void FillGameData() {
		Transform data = progress.transform.FindChild("TextData");
		data.FindChild("profile_name").GetComponent<TextMesh>().text = _cs.id.ToUpper();
		// Integer division happens before FloorToInt. 45 Skate plus 45 BMX challenges cleared
		// gives 9000 / 180 = 50%.
		data.FindChild("GP").GetChild(0).GetComponent<TextMesh>().text = 
			Mathf.FloorToInt(((_cs.ChallClearedSkate + _cs.ChallClearedBMX) * 100) / 180 ) + "%";
		
		data.FindChild("Achievs").GetChild(0).GetComponent<TextMesh>().text = _cs.numAchievs + "/" + _cs.rm.achievements.Count;
		
		data.FindChild("THS").GetChild(0).GetComponent<TextMesh>().text = _cs.getTHS() + string.Empty;
		
		data.FindChild("Megas_Tot").FindChild("Megas_Tot_Val").GetComponent<TextMesh>().text = (_cs.megasSkate + _cs.megasBMX) + string.Empty;
		int cCl, bsv, brz, slv, gld;
		string bsr;
		GetFillGDVal(out cCl, out bsv, out bsr, out brz, out slv, out gld);
		// The challenge count is halved, so each discipline is measured against half of all
		// challenges.
		data.FindChild("Chall").GetChild(0).GetComponent<TextMesh>().text = cCl + "/" + (_cs.rm.challenges.Count / 2);
		data.FindChild("MR").GetChild(0).GetComponent<TextMesh>().text = _cs.CheckUnlockedMR() + "/" + _cs.rm.levels.Count;
		Transform bestScore = data.FindChild("BestScore");
		bestScore.FindChild("BS_Val").GetComponent<TextMesh>().text = bsv + string.Empty;
		bestScore.FindChild("MR_Val").GetComponent<TextMesh>().text = bsr;
		
		bestScore = data.FindChild("medals");
		bestScore.FindChild("medal_bronze").GetChild(0).GetComponent<TextMesh>().text = brz+"";
		bestScore.FindChild("medal_silver").GetChild(0).GetComponent<TextMesh>().text = slv+"";
		bestScore.FindChild("medal_gold").GetChild(0).GetComponent<TextMesh>().text = gld+"";
	}
	
	/// <summary>
	/// Picks the counters of the current discipline for FillGameData.
	/// </summary>
	void GetFillGDVal(out int challCL, out int bsv, out string bsr, out int brz, out int slv, out int gld) {
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			challCL = _cs.ChallClearedSkate;
			bsv = _cs.bestScoreSkate;
			bsr = RampPrettyName(_cs.bestScoreRampSkate);
			brz = _cs.SkateBronze;
			slv = _cs.SkateSilver;
			gld = _cs.SkateGold;
		}
		else {
			challCL = _cs.ChallClearedBMX;
			bsv = _cs.bestScoreBMX;
			bsr = RampPrettyName(_cs.bestScoreRampBMX);
			brz = _cs.BMXBronze;
			slv = _cs.BMXSilver;
			gld = _cs.BMXGold;
		}
	}
	
	/// <summary>
	/// Strips the "megaramp_" prefix and reads the display name from that ramp's photo. It returns
	/// empty for a null or empty name, or when there is no such photo.
	/// </summary>
	string RampPrettyName(string mr) {
		if(mr == null || mr == string.Empty) {
			return string.Empty;
		}
		mr = mr.Replace("megaramp_", string.Empty);
		if(photos.transform.FindChild("Foto_"+mr+"_mount")) {
			return photos.transform.FindChild("Foto_"+mr+"_mount").GetChild(0).GetChild(0).FindChild("name").GetComponent<TextMesh>().text;
		}
		else {
			return string.Empty;
		}
	}
	
    /// <summary>
    /// Does nothing while effects are muted. When stopSound is true or nothing is playing, the main
    /// source switches to the new clip. Otherwise a new AudioSource is added to this object so the
    /// sound overlaps the current one.
    /// </summary>
    public void PlaySound(string str, bool stopSound) {
		if(!sound.mute) {
			if(stopSound || !sound.isPlaying) {
				sound.Stop();
				sound.clip = (AudioClip) Resources.Load("Sound/" + str);
				sound.Play();
			}
			else if(sound.isPlaying) {
				AudioSource a = (AudioSource)gameObject.AddComponent("AudioSource");
				a.clip = (AudioClip) Resources.Load("Sound/" + str);
				a.Play();
			}
		}
    }
	
    public void StopMessage() 
	{
        StopCoroutine("MessageSystem");
        message.GetComponent<TextMesh>().text = string.Empty;
    }

	/// <summary>
	/// Leaving puts each sound menu child back at the soundInitPos entry for its position, so that
	/// array needs one value per child. It then copies the current volumes and mutes into the
	/// profile and saves.
	/// </summary>
	void Touchmenusound(bool val) {
		Color tme = soundObj[0].GetComponent<MeshRenderer>().material.color;
		tme.a = 0f;
		soundObj[0].GetComponent<MeshRenderer>().material.color = tme;
		if(val) {
			FlurryAndroid.logEvent("ENTER_SOUND_MENU", false);
			addMessage(EHints.Sound, EHints.Customize);
			PlaySound("SOUND", true);
			StartCoroutine("StartSoundMenu");
		}
		else {
			sound.Stop();
			StopCoroutine("StartSoundMenu");
			StopCoroutine("Fader");
			foreach(GameObject go in soundObj) {
				iTween.Stop(go);	
			}
			
			int i = 0;
			foreach(Transform t in soundMenu.transform) {
				Vector3 pos = t.position;
				pos.x = soundInitPos[i];
				t.position = pos;
				i++;
			}
			
			soundMenu.SetActiveRecursively(false);
			
			_cs.MusicVol = music.volume;
			_cs.MusicToggle = music.mute == true ? 0 : 1;
			
			_cs.SoundVol = sound.volume;
			_cs.SoundToggle = sound.mute == true ? 0 : 1;
			_cs.Save();
		}
	}

	/// <summary>
	/// Shows the music and effects toggles as 1 for on, fades in the first object, then slides the
	/// other two to their final x positions 0.1 s and 0.5 s apart.
	/// </summary>
	IEnumerator StartSoundMenu() {
		float time = 0.1f;
		soundMenu.SetActiveRecursively(true);
		backButton.active = true;
		yield return new WaitForSeconds(0.8f);
		int anim = music.mute ? 0 : 1;
		soundObj[1].GetComponent<PackedSprite>().PlayAnim(anim);
		anim = sound.mute ? 0 : 1;
		soundObj[2].GetComponent<PackedSprite>().PlayAnim(anim);
		GameObject go = soundObj[0];
		Vector3 vec = go.transform.position;
		vec.x = soundFinalPos[0];
		object[] list = new object[]{go, 0.03f, 0.01f, 1f, 255f};
		StartCoroutine("Fader", list);
		yield return new WaitForSeconds(time);
		go = soundObj[1];
		vec = go.transform.position;
		vec.x = soundFinalPos[1];
		iTween.MoveTo (go, vec, 1f);
		yield return new WaitForSeconds(0.5f);
		go = soundObj[2];
		vec = go.transform.position;
		vec.x = soundFinalPos[2];
		iTween.MoveTo (go, vec, 1f);
	}
	
	/// <summary>
	/// Entering moves the character to CustomizePos and starts random idles. Leaving reverts
	/// unowned choices, saves, and puts the character back at the origin.
	/// </summary>
	void Touchmenucustomize(bool val) {
		if(val) {
			backButton.active = true;
			FlurryAndroid.logEvent("ENTER_CUSTOMIZE_MENU", false);
			PlaySound("CUSTOMIZE", true);
			light2.SetActiveRecursively(true);
			StartCoroutine("RandomIdleAnimations", _char);
			CrossFadeAnimation(_char, "Idle01");
			_animPlaying = "Idle01";
			_char.transform.position = CustomizePos.position;
			StartCoroutine("StartShowCustomize");
		}
		else {
			sound.Stop();
			light2.SetActiveRecursively(false);
			Popup.SetActiveRecursively(false);
			UnlockClothesBut.SetActiveRecursively(false);
			resetCharClothes();
			_cs.Save();
			StopCoroutine("StartShowCustomize");
			foreach(Transform t in customizeMenu) {
				iTween.Stop (t.gameObject);
				t.gameObject.active = false;	
			}
			
			//HIDE PRO BUTTON
			proBut.gameObject.active = false;
			_char.transform.position = Vector3.zero;
			_char.animation.Stop();
		}
	}
	
	/// <summary>
	/// Activates and returns the first direct child with exactly this name, or returns null when
	/// there is none.
	/// </summary>
	GameObject FindActivate(Transform parent, string child) {
		foreach(Transform t in parent) {
			if(t.name.Equals(child)) {
				t.gameObject.active = true;
				return t.gameObject;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Moves to the next torso and wraps after the last. A different mesh type switches meshes. The
	/// material is found by the id without its last character plus Unity's " (Instance)" suffix,
	/// for example an id ending in "A" drops that letter. The torso's pad material takes the shared
	/// pad texture. Unowned choices show the unlock button and are saved at once; resetCharClothes
	/// reverts them.
	/// </summary>
	void CustomShirt() {
		TurnOffNewStuff(6, 2);
		PlaySound("SELECT", false);
		
		Transform hit = IHM.hitGO.transform;
		string str = string.Empty;
		_torsoGO = _char.transform.Find(_cs.torso).gameObject;
		hit.GetComponent<PackedSprite>().PlayAnim(1);
		UnlockClothesBut.SetActiveRecursively(false);
		if(_torsos.Count > 1) {
			_clothesIdx = _torsoIdx + 1 < _torsos.Count ? _torsoIdx + 1 : 0;
			
			_torsoIdx = _clothesIdx;
			ResourceClothing rc = _torsos[_torsoIdx];
			str = rc.id.Substring(0, rc.id.Length - 1);
			if(!_cs.torso.Equals(rc.type)) {
				_torsoGO.active = false;
				_torsoGO = FindActivate(_char.transform, rc.type);
				if(!rc.unlocked && rc.toBuy) {
					ShowClothesUnlock(rc);
				}
				_cs.torso = rc.type;
			}
			
			Material[] mats = _torsoGO.GetComponent<SkinnedMeshRenderer>().materials;
			foreach(Material m in mats) {
				if(m.name.Equals(str + " (Instance)")) {
					
					_torsoMat = m;
					_torsoMat.mainTexture = Resources.Load("Shirt/" + rc.id) as Texture;
					if(!rc.unlocked && rc.toBuy) {
						ShowClothesUnlock(rc);
					}
					_cs.torsoId = rc.id;
				}
				else if(m.name.StartsWith("pads")) {
					_padTempS = m;
					_padTempS.mainTexture = _padTex;
				}
			}
			if(_animPlaying.StartsWith("Idle")) {
				CrossFadeAnimation(_char, "Shirt");
			}
		}
	}
	
	/// <summary>
	/// Called through "TurnTexOn"+pref from turnOff when the equipped torso mesh is found. The pad
	/// texture is loaded first if nothing has set it yet.
	/// </summary>
	void TurnTexOntorso() {
		_torsoGO = _char.transform.Find(_cs.torso).gameObject;
		Material[] mats = _torsoGO.GetComponent<SkinnedMeshRenderer>().materials;
		string str = _cs.torsoId.Substring(0, _cs.torsoId.Length - 1) + " (Instance)";
		foreach(Material m in mats) {
			if(m.name.Equals(str)) {
				_torsoMat = m;
				_torsoMat.mainTexture = Resources.Load("Shirt/" + _cs.torsoId) as Texture;
			}
			else if(m.name.StartsWith("pads")) {
				if(_padTex == null) {
					TurnTexOnpads();
				}
				_padTempS = m;
				_padTempS.mainTexture = _padTex;
			}
		}
	}
	
	/// <summary>
	/// The same flow as CustomShirt for pants. When the mesh changes, the unlock button shows for
	/// any buyable item.
	/// </summary>
	void CustomPants() {
		TurnOffNewStuff(6, 3);
		PlaySound("SELECT", false);
		
		Transform hit = IHM.hitGO.transform;
		string str = string.Empty;
		_pantsGO = _char.transform.Find(_cs.pants).gameObject;
		UnlockClothesBut.SetActiveRecursively(false);
		
		hit.GetComponent<PackedSprite>().PlayAnim(1);
		if(_pants.Count > 1) {
			_clothesIdx = _pantsIdx + 1 < _pants.Count ? _pantsIdx + 1 : 0;

			_pantsIdx = _clothesIdx;
			ResourceClothing rc = _pants[_pantsIdx];
			str = rc.id.Substring(0, rc.id.Length - 1) + " (Instance)";
			if(!_cs.pants.Equals(rc.type)) {
				_pantsGO.active = false;
				_pantsGO = FindActivate(_char.transform, rc.type);
				if(rc.toBuy) {
					ShowClothesUnlock(rc);
				}
				_cs.pants = rc.type;
			}
			
			Material[] mats = _pantsGO.GetComponent<SkinnedMeshRenderer>().materials;
			foreach(Material m in mats) {
				if(m.name.Equals(str)) {
					
					_pantsMat = m;
					_pantsMat.mainTexture = Resources.Load("Pants/" + rc.id) as Texture;
					if(!rc.unlocked && rc.toBuy) {
						ShowClothesUnlock(_pants[_clothesIdx]);
					}
					_cs.pantsId = _pants[_pantsIdx].id;
				}
				else if(m.name.StartsWith("pads")) {
					_padTempP = m;
					_padTempP.mainTexture = _padTex;
				}
			}
			if(_animPlaying.StartsWith("Idle")) {
				CrossFadeAnimation(_char, "Pants");
			}
		}
	}
	
	/// <summary>
	/// The pants counterpart of TurnTexOntorso, called from turnOff through the "legs" prefix.
	/// </summary>
	void TurnTexOnlegs() {
		_pantsGO = _char.transform.Find(_cs.pants).gameObject;
		Material[] mats = _pantsGO.GetComponent<SkinnedMeshRenderer>().materials;
		string str = _cs.pantsId.Substring(0, _cs.pantsId.Length - 1) + " (Instance)";
		foreach(Material m in mats) {
			if(m.name.Equals(str)) {
				_pantsMat = m;
				_pantsMat.mainTexture = Resources.Load("Pants/" + _cs.pantsId) as Texture;
			}
			else if(m.name.StartsWith("pads")) {
				if(_padTex == null) {
					TurnTexOnpads();
				}
				_padTempP = m;
				_padTempP.mainTexture = _padTex;
			}
		}
	}
	
	/// <summary>
	/// Keeps stepping until it reaches a helmet whose type matches the current helmet mesh, so
	/// cycling stays within that mesh. Switchcustomize sets that mesh per discipline. At least one
	/// entry must have that type, or the loop never ends. Here the material name is the mesh type
	/// plus " (Instance)".
	/// </summary>
	void CustomHelmet() {
		TurnOffNewStuff(6);
		PlaySound("SELECT", false);
		
		Transform hit = IHM.hitGO.transform;
		string str = _cs.helmet + " (Instance)";
		GameObject h = _char.transform.Find(_cs.helmet).gameObject;
		hit.GetComponent<PackedSprite>().PlayAnim(1);
		UnlockClothesBut.SetActiveRecursively(false);
		if(_helmets.Count > 1) {
			ResourceClothing rc;
			do {
				_clothesIdx = _helmetIdx + 1 < _helmets.Count ? _helmetIdx + 1 : 0;

				_helmetIdx = _clothesIdx;
				rc = _helmets[_helmetIdx];
			}while(!rc.type.Equals(_cs.helmet));
			Material[] mats = h.GetComponent<SkinnedMeshRenderer>().materials;
			foreach(Material m in mats) {
				if(m.name.Equals(str)) {
					_helmetMat = m;
					_helmetMat.mainTexture = Resources.Load("Helmet/" + rc.id) as Texture;
					if(!rc.unlocked && rc.toBuy) {
						ShowClothesUnlock(rc);
					}
					_helmetIdx = _clothesIdx;
					_cs.helmetId = rc.id;
					break;
				}
			}
			if(_animPlaying.StartsWith("Idle")) {
				CrossFadeAnimation(_char, "Helmet");
			}
		}
	}
	
	/// <summary>
	/// Unlike CustomHelmet, this finds the material by the id without its last character.
	/// </summary>
	void TurnTexOnhelmet() {
		GameObject h = _char.transform.Find(_cs.helmet).gameObject;
		Material[] mats = h.GetComponent<SkinnedMeshRenderer>().materials;
		string str = _cs.helmetId.Substring(0, _cs.helmetId.Length - 1) + " (Instance)";
		foreach(Material m in mats) {
			if(m.name.Equals(str)) {
				_helmetMat = m;
				_helmetMat.mainTexture = Resources.Load("Helmet/" + _cs.helmetId) as Texture;
				break;
			}
		}
	}
	
	void ShowClothesUnlock(ResourceClothing rc) {
		_clothesToBuy = rc;
		UnlockClothesBut.transform.GetChild(0).GetComponent<TextMesh>().text = "x " + rc.price;
		UnlockClothesBut.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// One texture serves the pad materials on both torso and pants, so both update together.
	/// </summary>
	void CustomPads() {
		TurnOffNewStuff(6, 4);
		PlaySound("SELECT", false);
		
		Transform hit = IHM.hitGO.transform;
		hit.GetComponent<PackedSprite>().PlayAnim(1);
		UnlockClothesBut.SetActiveRecursively(false);
		if(_pads.Count > 1) {
			_clothesIdx = _padsIdx + 1 < _pads.Count ? _padsIdx + 1 : 0;

			_padsIdx = _clothesIdx;
			ResourceClothing rc = _pads[_padsIdx];
			if(!rc.unlocked && rc.toBuy) {
				ShowClothesUnlock(rc);
			}
			_cs.pads = rc.id;
			_padTex = Resources.Load("Pads/" + rc.id) as Texture;
			if(_padTempP != null) {
				_padTempP.mainTexture = _padTex;
			}
			if(_padTempS != null) {
				_padTempS.mainTexture = _padTex;
			}
			if(_animPlaying.StartsWith("Idle")) {
				CrossFadeAnimation(_char, "Pads");
			}
		}
	}
	
	void TurnTexOnpads() {
		
		_padTex = Resources.Load("Pads/" + _cs.pads) as Texture;
		if(_padTempP != null) {
			_padTempP.mainTexture = _padTex;
		}
		if(_padTempS != null) {
			_padTempS.mainTexture = _padTex;
		}
	}
	
	/// <summary>
	/// For each part whose current choice is buyable but not owned, steps back exactly one entry,
	/// wrapping to the last, and applies that entry. Going back from index 2 gives 1, and from 0
	/// gives the last entry.
	/// </summary>
	void resetParts() {
		ResourceClothing rc = _skateGrip[_skateGripIdx];
		if(!rc.unlocked && rc.toBuy) {
			_skateGripIdx = _skateGripIdx - 1 < 0 ? _skateGrip.Count - 1 : _skateGripIdx - 1;
			rc = _skateGrip[_skateGripIdx];
			workshopParts[2].mainTexture = Resources.Load("Skate/" + rc.id) as Texture;
			
			_cs.skateGrip = rc.id;
		}
		
		rc = _skateBoard[_skateBoardIdx];
		if(!rc.unlocked && rc.toBuy) {
			_skateBoardIdx = _skateBoardIdx - 1 < 0 ? _skateBoard.Count - 1 : _skateBoardIdx - 1;
			rc = _skateBoard[_skateBoardIdx];
			workshopParts[1].mainTexture = Resources.Load("Skate/" + rc.id) as Texture;
			
			_cs.skateBoard = rc.id;
		}
		
		rc = _skateWheels[_skateWheelsIdx];
		if(!rc.unlocked && rc.toBuy) {
			_skateWheelsIdx = _skateWheelsIdx - 1 < 0 ? _skateWheels.Count - 1 : _skateWheelsIdx - 1;
			rc = _skateWheels[_skateWheelsIdx];
			workshopParts[0].mainTexture = Resources.Load("Skate/" + rc.id) as Texture;
			
			_cs.skateWheels = rc.id;
		}
		
		rc = _bmxFrame[_bmxFrameIdx];
		if(!rc.unlocked && rc.toBuy) {
			_bmxFrameIdx = _bmxFrameIdx - 1 < 0 ? _bmxFrame.Count - 1 : _bmxFrameIdx - 1;
			rc = _bmxFrame[_bmxFrameIdx];
			workshopParts[5].mainTexture = Resources.Load("BMX/" + rc.id) as Texture;
			
			_cs.bmxFrame = rc.id;
		}
		
		rc = _bmxHub[_bmxHubIdx];
		if(!rc.unlocked && rc.toBuy) {
			_bmxHubIdx = _bmxHubIdx - 1 < 0 ? _bmxHub.Count - 1 : _bmxHubIdx - 1;
			rc = _bmxHub[_bmxHubIdx];
			workshopParts[4].mainTexture = Resources.Load("BMX/" + rc.id) as Texture;
			
			_cs.bmxMisc = rc.id;
		}
		
		rc = _bmxWheels[_bmxWheelsIdx];
		if(!rc.unlocked && rc.toBuy) {
			_bmxWheelsIdx = _bmxWheelsIdx - 1 < 0 ? _bmxWheels.Count - 1 : _bmxWheelsIdx - 1;
			rc = _bmxWheels[_bmxWheelsIdx];
			workshopParts[3].mainTexture = Resources.Load("BMX/" + rc.id) as Texture;
			
			_cs.bmxWheels = rc.id;
		}
	}
	
	/// <summary>
	/// The clothing version of resetParts. Torso and pants switch meshes back, and the helmet
	/// restores both type and id. It uses the material references cached by the Custom* and
	/// TurnTexOn* methods.
	/// </summary>
	void resetCharClothes() {
		ResourceClothing rc = _pads[_padsIdx];
		if(!rc.unlocked && rc.toBuy) {
			_padsIdx = _padsIdx - 1 < 0 ? _pads.Count - 1 : _padsIdx - 1;
			rc = _pads[_padsIdx];
			_padTex = Resources.Load("Pads/" + rc.id) as Texture;
			if(_padTempP != null) {
				_padTempP.mainTexture = _padTex;
			}
			if(_padTempS != null) {
				_padTempS.mainTexture = _padTex;
			}
			
			_cs.pads = rc.id;
		}
		
		rc = _helmets[_helmetIdx];
		if(!rc.unlocked && rc.toBuy) {
			_helmetIdx = _helmetIdx - 1 < 0 ? _helmets.Count - 1 : _helmetIdx - 1;
			rc = _helmets[_helmetIdx];
			_helmetMat.mainTexture = Resources.Load("Helmet/" + rc.id) as Texture;
			
			_cs.helmet = rc.type;
			_cs.helmetId = rc.id;
		}
		
		rc = _torsos[_torsoIdx];
		if(!rc.unlocked && rc.toBuy) {
			_torsoIdx = _torsoIdx - 1 < 0 ? _torsos.Count - 1 : _torsoIdx - 1;
			rc = _torsos[_torsoIdx];
			_torsoGO.active = false;
			FindActivate(_char.transform, rc.type);
			_torsoMat.mainTexture = Resources.Load("Shirt/" + rc.id) as Texture;
			
			_cs.torso = rc.type;
			_cs.torsoId = rc.id;
		}
		
		rc = _pants[_pantsIdx];
		if(!rc.unlocked && rc.toBuy) {
			_pantsIdx = _pantsIdx - 1 < 0 ? _pants.Count - 1 : _pantsIdx - 1;
			rc = _pants[_pantsIdx];
			_pantsGO.active = false;
			FindActivate(_char.transform, rc.type);
			_pantsMat.mainTexture = Resources.Load("Pants/" + rc.id) as Texture;
			
			_cs.pants = rc.type;
			_cs.pantsId = rc.id;
		}
		
		rc = _shoes[_shoesIdx];
		if(!rc.unlocked && rc.toBuy) {
			_shoesIdx = _shoesIdx - 1 < 0 ? _shoes.Count - 1 : _shoesIdx - 1;
			rc = _shoes[_shoesIdx];
			_shoeMat.mainTexture = Resources.Load("Shoes/" + rc.id) as Texture;
			
			_cs.shoes = rc.type;
			_cs.shoesId = rc.id;
		}
	}
	
	/// <summary>
	/// Moves to the next shoes, switches mesh when the type changes, and textures the material
	/// named "shoes (Instance)".
	/// </summary>
	void CustomShoes() {
		TurnOffNewStuff(6, 5);
		PlaySound("SELECT", false);
		
		Transform hit = IHM.hitGO.transform;
		GameObject s = _char.transform.Find(_cs.shoes).gameObject;
		hit.GetComponent<PackedSprite>().PlayAnim(1);
		UnlockClothesBut.SetActiveRecursively(false);
		if(_shoes.Count > 1) {
			_clothesIdx = _shoesIdx + 1 < _shoes.Count ? _shoesIdx + 1 : 0;

			_shoesIdx = _clothesIdx;
			ResourceClothing rc = _shoes[_clothesIdx];
			if(!_cs.shoes.Equals(rc.type)) {
				s.active = false;
				s = FindActivate(_char.transform, rc.type);
			}

			Material[] mats = s.GetComponent<SkinnedMeshRenderer>().materials;
			foreach(Material m in mats) {
				if(m.name.Equals("shoes (Instance)")) {
					_shoeMat = m;
					_shoeMat.mainTexture = Resources.Load("Shoes/" + rc.id) as Texture;
					if(!rc.unlocked && rc.toBuy) {
						ShowClothesUnlock(rc);
					}
					_cs.shoesId = rc.id;
					_cs.shoes = rc.type;
					break;
				}
			}
			if(_animPlaying.StartsWith("Idle")) {
				CrossFadeAnimation(_char, "Shoes");
			}
		}
	}
	
	void TurnTexOnshoes() {
		GameObject s = _char.transform.Find(_cs.shoes).gameObject;
		Material[] mats = s.GetComponent<SkinnedMeshRenderer>().materials;
		foreach(Material m in mats) {
			if(m.name.Equals("shoes (Instance)")) {
				_shoeMat = m;
				_shoeMat.mainTexture = Resources.Load("Shoes/" + _cs.shoesId) as Texture;
				break;
			}
		}
	}
	
	/// <summary>
	/// The shared back handler for menus before challenge in EMENU order: it closes any popup,
	/// stops the hints and returns input to the centre.
	/// </summary>
	void BackGeneric() {
		if(Popup.active) {
			Popup.SetActiveRecursively(false);
		}
		
		StopMessage();
		IHM.ReturnToCenter();
	}
	
	/// <summary>
	/// Non-pro only: every 0.2 s the next clothing button is placed at x = -100 and tweened to its
	/// customizePositions entry, which needs one value per button. The pro button appears last.
	/// </summary>
	IEnumerator StartShowCustomize() {
		addMessage(EHints.Customize, EHints.Pros);
		TurnOffNewStuff(6);
		backButton.active = true;
		int idx = 0;
		Switchcustomize();
		if(PlayerPrefs.GetInt("isPro") == 0) {
			foreach(Transform child in customButs) {
				yield return new WaitForSeconds(0.2f);
				child.transform.position = new Vector3(-100f, child.transform.position.y, child.transform.position.z);
				child.gameObject.active = true;
				iTween.MoveTo (child.gameObject, new Vector3(customizePositions[idx], child.transform.position.y, child.transform.position.z), 1f);
				idx++;
			}
		}
		yield return new WaitForSeconds(0.2f);
		proBut.active = true;
	}
	
	#region Animation
	/// <summary>
	/// `_animPlaying` changes only when the clip exists. Otherwise an error is logged and the
	/// previous name is kept.
	/// </summary>
	void CrossFadeAnimation(GameObject obj, string animationName) {
		if(obj.animation != null && obj.animation[animationName] != null) {
			obj.animation.CrossFade(animationName);
			_animPlaying = animationName;
		}
		else {
			MyDebug.LogError("Animation \"" + animationName + " of " + obj.transform.name + "\" not found!");	
		}
	}
	
	/// <summary>
	/// While an idle plays, or once the last clothing clip has stopped, it starts one of Idle01 to
	/// Idle03 every 5 s (the integer Range(1,4) gives 1 to 3). Otherwise it checks every 0.1 s, so
	/// a clothing clip always finishes first.
	/// </summary>
	IEnumerator RandomIdleAnimations(GameObject obj) {
		while(1 == 1) {
			if(_animPlaying.StartsWith("Idle") || !obj.animation[_animPlaying].enabled) {
				CrossFadeAnimation(obj, "Idle0" + UnityEngine.Random.Range(1,4));
				yield return new WaitForSeconds(5f);	
			}
			else {
				yield return new WaitForSeconds(0.1f);		
			}
		}
	}
	
	void ChangeAnimationLayer(GameObject obj, string animationName, int layer) {
		if(obj.animation[animationName] != null) {
			obj.animation[animationName].layer = layer;
		}
		else {
			MyDebug.LogError("Animation \"" + animationName + " of " + obj.transform.name + "\" not found!");	
		}
	}
	#endregion
	
	/// <summary>
	/// Leaving reverts unowned parts, stops the intro and fades, hides buttons and models, saves,
	/// and resets the fade tint to white.
	/// </summary>
	void Touchmenuworkshop(bool val) {
		if(val) {
			FlurryAndroid.logEvent("ENTER_WORKSHOP_MENU", false);
			PlaySound("WORKSHOP", true);
			StartCoroutine("StartShowWorkshop");
		}
		else {
			sound.Stop();
			resetParts();
			StopCoroutine("StartShowWorkshop");
			StopCoroutine("FadeWorkshop");
			StopWorkshopFade();
			UnlockPartsBut.SetActiveRecursively(false);
			foreach(GameObject go in workshopButs) {
				iTween.Stop(go);
				go.active = false;
			}
			colliderForDrag.active = false;
			iTween.Stop(workshopBMX);
			iTween.Stop(workshopSkate);
			workshopBMX.SetActiveRecursively(false);
			workshopSkate.SetActiveRecursively(false);
			_cs.Save();
			foreach(GameObject go in workshopFade) {
				go.GetComponent<MeshRenderer>().material.color = new Vector4(1f, 1f, 1f, 1f);
			}
		}
	}
	
	void StopWorkshopFade() {
		foreach(GameObject go in workshopFade) {
			iTween.Stop(go);	
		}
	}
	
	/// <summary>
	/// Refreshes the helmet for the discipline, then redraws the pro chooser.
	/// </summary>
	void Switchpro() {
		Switchcustomize();
		MenuCharPro();
	}
	
	/// <summary>
	/// Non-pro only: switches to the discipline's helmet mesh, sets the index to its first helmet
	/// and loads that texture. For female models, the hair variant named hair + "Helmet01" for
	/// Skate or "Helmet02" for BMX is activated and the other one hidden.
	/// </summary>
	void Switchcustomize() {
		if(PlayerPrefs.GetInt("isPro") == 0) {
			UnlockClothesBut.SetActiveRecursively(false);
			string helmetId = string.Empty;
			string hr = _cs.hair + "Helmet0";
			string notHR = string.Empty;
			if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
				helmetId = "helmet_01";
				_helmetIdx = _firstHelmetSkate;
				notHR = hr + "2";
				hr = hr + "1";
			}
			else {
				_helmetIdx = _firstHelmetBMX;
				helmetId = "helmet_02";
				notHR = hr + "1";
				hr = hr + "2";
			}
			
			GameObject helmGO = _char.transform.Find(_cs.helmet).gameObject;
			helmGO.active = false;
			helmGO = FindActivate(_char.transform, helmetId);
			Material[] helmMat = helmGO.GetComponent<SkinnedMeshRenderer>().materials;
			foreach(Material m in helmMat) {
				if(m.name.Equals(helmetId + " (Instance)")) {
					m.mainTexture = Resources.Load("Helmet/" + _helmets[_helmetIdx].id) as Texture;
					break;
				}
			}
			
			_cs.helmet = helmetId;
			if(!_cs.isMale) {
				_char.transform.Find(notHR).gameObject.active = false;
				FindActivate(_char.transform, hr);
			}
		}
	}
	
	/// <summary>
	/// Which part the workshop model is turned towards. -1 means it is spinning freely. Skate
	/// handlers use small ids and BMX handlers larger ones.
	/// </summary>
	int _rotaterId;
	/// <summary>
	/// Reverts unowned parts and shows the part buttons for the new discipline.
	/// </summary>
	void Switchworkshop() {
		_rotaterId = -1;
		resetParts();
		UnlockPartsBut.SetActiveRecursively(false);
		foreach(GameObject go in workshopButs) {
			go.GetComponent<PackedSprite>().defaultAnim = (byte)_cs.type;
			go.GetComponent<PackedSprite>().PlayAnim((int)_cs.type);
		}
		WorkshopAux();
	}
	
	/// <summary>
	/// Shows only the current discipline's model at a fixed offset from focusPoint and starts its
	/// slow spin.
	/// </summary>
	void WorkshopAux () {
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			iTween.Stop(workshopBMX);
			workshopBMX.SetActiveRecursively(false);
			workshopSkate.SetActiveRecursively(true);

			Vector3 pos = focusPoint.position + new Vector3(0.1f, 0f, -0.15f);
			workshopSkate.transform.position = pos;
		}
		else {
			iTween.Stop(workshopSkate);
			workshopSkate.SetActiveRecursively(false);
			workshopBMX.SetActiveRecursively(true);
			Vector3 pos = focusPoint.position + new Vector3(0.5f, -0.1f, -0.2f);
			workshopBMX.transform.position = pos;
		}
		colliderForDrag.active = false;
		StartCoroutine("RotaterWorkshop");
	}
	
	/// <summary>
	/// Dims the room, slides the part buttons to their workshopPositions entries every 0.2 s,
	/// starts the workshop hints, and shows the model after 1 s.
	/// </summary>
	IEnumerator StartShowWorkshop() {
		TurnOffNewStuff(7);
		backButton.active = true;
		StartCoroutine("FadeWorkshop", 0.4f);
		yield return new WaitForSeconds(0.8f);
		int idx = 0;
		colliderForDrag.active = true;
		foreach(GameObject child in workshopButs) {
			yield return new WaitForSeconds(0.2f);
			child.transform.position = new Vector3(-100f, child.transform.position.y, child.transform.position.z);
			child.active = true;
			child.GetComponent<PackedSprite>().defaultAnim = (byte)_cs.type;
			child.GetComponent<PackedSprite>().PlayAnim((int)_cs.type);
			iTween.MoveTo (child, new Vector3(workshopPositions[idx], child.transform.position.y, child.transform.position.z), 1f);
			idx++;
		}
		addMessage(EHints.Workshop, EHints.End);
		yield return new WaitForSeconds(1f);
		WorkshopAux();
	}
	
	/// <summary>
	/// BMX spins about y and Skate about z, one turn per 10000 s, looping.
	/// </summary>
	IEnumerator RotaterWorkshop () {
		yield return new WaitForSeconds(0.001f);
		if(_cs.type == PlayerPreferencesRevamp.EType.BMX) {
			iTween.RotateBy(workshopBMX, iTween.Hash("time", 10000f, "amount", new Vector3(0f, 360f, 0f), "looptype", iTween.LoopType.loop));
		}
		else {
			iTween.RotateBy(workshopSkate, iTween.Hash("time", 10000f, "amount", new Vector3(0f, 0f, 360f), "looptype", iTween.LoopType.loop));
		}
	}
	
	/// <summary>
	/// Hides every model child that matches a clothing prefix but is not the chosen item, and
	/// removes the board and bike controller objects from Root so the menu model carries neither. A
	/// male profile with a hair name has that hair object hidden.
	/// </summary>
	void showChar() {
		foreach(Transform child_0 in _char.transform) {
			if(turnOff("torso", _cs.torso, child_0))
				continue;
			if(turnOff("legs", _cs.pants, child_0))
				continue;
			if(turnOff("hair", _cs.hair.ToLower(), child_0))
				continue;
			if(turnOff("helmet", _cs.helmet, child_0))
				continue;
			if(turnOff("shoes", _cs.shoes, child_0))
				continue;
			if(turnOff("face", _cs.face, child_0))
				continue;
		}
		
		foreach(Transform child_0 in _charHead.transform) {
			if(turnOff("eyes", _cs.eyes, child_0))
				continue;
		}
		
		foreach(Transform child_0 in _charRoot.transform) {
			if(child_0.name.Contains("BMX_CTRL") || child_0.name.Contains("Skateboard_CTRL")) {
				Destroy(child_0.gameObject);
			}
		}
		
		if(_cs.isMale && _cs.hair != null && !_cs.hair.Equals(string.Empty)) {
			_char.transform.Find(_cs.hair).gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Hair children with names longer than 5 characters stay visible only when they contain the
	/// chosen hair name and end with the same character as the helmet name, so a helmet ending in
	/// "1" keeps the hair variant ending in "1". A child matching a prefix is hidden unless its
	/// name equals the chosen part, in which case "TurnTexOn"+pref applies its texture. A true
	/// return stops showChar from testing further prefixes.
	/// </summary>
	bool turnOff(string pref, string part, Transform t) {
		string newName = t.name.ToLower();
		
		if(newName.Contains("hair") && newName.Length > 5) {
			if(newName.Contains(_cs.hair.ToLower()) && newName.Substring(newName.Length-1).Equals(_cs.helmet.Substring(_cs.helmet.Length-1))) {
				return true;
			}
			else {
				t.gameObject.active = false;
				return false;
			}
		}
		
		if(newName.Contains(pref)) {
			if(!newName.Equals(part)) {	
				t.gameObject.active = false;	
			}
			else {
				Invoke("TurnTexOn" + pref, 0f);
			}
			
			if(pref.Equals("eyes")) {
				// The last two characters of an eye mesh name pick the material, so a name ending
				// "04" uses eyes[4].
				int eyePrefix = Int32.Parse(newName.Substring(newName.Length - 2, 2));
				t.GetComponent<MeshRenderer>().material = eyes[eyePrefix];
			}
			
			return true;
		}
		return false;
	}

	/// <summary>
	/// Empty target for the "TurnTexOneyes" call in turnOff. TurnTexOnface below is the same for
	/// faces.
	/// </summary>
	void TurnTexOneyes() {
	}
	
	void TurnTexOnface() {
	}
	
	IEnumerator WaitForPBM() {
		yield return new WaitForSeconds(playButStopTime);
		_playButMoving = false;
	}
	
	/// <summary>
	/// Dims the current circle and moves the index against the swipe, wrapping around. With 3
	/// trophies, index 0 and x = 1 give 2.
	/// </summary>
	void getNextTrophy(float x) {
		_trophyCircles.transform.FindChild(_trophyIdx.ToString()).GetComponent<PackedSprite>().PlayAnim(0);
		_dir = (int)x;
		_trophyIdx -= _dir;
		if(_trophyIdx < 0) {
			_trophyIdx = _availableTrophies.Count - 1;
		}
		else if(_trophyIdx > _availableTrophies.Count - 1) {
			_trophyIdx = 0;
		}
	}
	
	/// <summary>
	/// A swipe with positive x moves to the previous ramp, and the index wraps at both ends.
	/// Further swipes are ignored until WaitForPBM clears the moving flag.
	/// </summary>
	void GUImoveplayColliderForDrag(Vector2 dir) {
		if(!_playButMoving && dir.x != 0f && IHM.touch != TouchPhase.Stationary) {
			_playButMoving = true;
			_dir = (int)dir.x;
			_currPlayBut -= _dir;
			if(_currPlayBut < 0) {
				_currPlayBut = _menuPlayButs.Length - 1;
			}
			else if(_currPlayBut > _menuPlayButs.Length - 1) {
				_currPlayBut = 0;
			}
			PlaySound("SWIPE", false);
			showNewFotoPlay();
			StartCoroutine(WaitForPBM());
		}
	}
	
	/// <summary>
	/// Drags only after the finger has moved more than the minimum distance, at 200 units per
	/// second times `dir.y`. The position is clamped between MinTrickHeight and 0.
	/// </summary>
	void GUImovetrickologyBackGround (Vector2 dir) {
		if(IHM.touch != TouchPhase.Stationary && dir.y != 0.0f) {
			if(Mathf.Abs(IHM.pos.y - IHM.currPos.y) > IHM.minMovementDistance) {
				_trickMenu.transform.Translate(Vector3.up * dir.y * 200f * Time.deltaTime);
								
				Vector3 pos = _trickMenu.transform.position;
				float r = Mathf.Clamp(pos.y, MinTrickHeight, 0f);
				_trickMenu.transform.position = new Vector3(pos.x, r, pos.z);
			}
		}
	}

	/// <summary>
	/// Calls "CFD"+menu. DontRequireReceiver lets menus without such a method ignore the tap.
	/// </summary>
	void ColliderForDrag () {
		SendMessage("CFD" + IHM.menu, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Tapping the photo of an unlocked ramp opens its challenge list. Locked ramps ignore the tap.
	/// </summary>
	void CFDplay () {
		bool unlocked;
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
			unlocked = _cs.rm.levels[_currPlayBut].unlocked;
		}
		else {
			unlocked = _cs.rm.levels[_currPlayBut].unlockedBMX;
		}
		if(unlocked) {
			resetPhoto();
			BG.active = true;
			colliderForDrag.active = false;
			IHM.menu = InputHandlerMenu.EMENU.challenge;
			addMessage(EHints.Ramp, EHints.Challenge);
			PlaySound("SELECT", false);
			checkUnlockedChallenges(_currPlayBut);
		}
	}

	/// <summary>
	/// `_activePhoto` must already be set by showNewFotoPlay, because the title is built from its
	/// name child and that child's first child.
	/// </summary>
	void checkUnlockedChallenges(int ramp) {
		highLight.SetActiveRecursively(false);
		Challs.SetActiveRecursively(true);
		ResourceLevel rl = _cs.rm.levels[ramp];
		if(((byte)_cs.type == 0 && rl.unlocked) || ((byte)_cs.type == 0 && rl.unlockedBMX)) {
			Challs.transform.parent.FindChild("chall_00").gameObject.SetActiveRecursively(true);
		}
		ShowChallenges(ramp);
		Transform nameT = _activePhoto.transform.FindChild("name");
		ChallTitle.text = nameT.GetComponent<TextMesh>().text + " " + nameT.GetChild(0).GetComponent<TextMesh>().text;
		ChallTitle.gameObject.active = true;
	}
	
	/// <summary>
	/// A locked ramp shows its unlock button and hides the first challenge entry. Each child of
	/// Challs then takes the medal frame of one challenge in order, from 2N·ramp + (type byte)·N/2
	/// + 1, so child order must follow challenge order.
	/// </summary>
	void ShowChallenges(int ramp) {
		if(_cs.type == PlayerPreferencesRevamp.EType.Skate && !_cs.rm.levels[ramp].unlocked || _cs.type == PlayerPreferencesRevamp.EType.BMX && !_cs.rm.levels[ramp].unlockedBMX) {
			StartCoroutine("ShowRampUnlock", 0);
			Challs.transform.parent.FindChild("chall_00").gameObject.SetActiveRecursively(false);
		}
		else {
			Challs.transform.parent.FindChild("chall_00").gameObject.SetActiveRecursively(true);
		}
		
		ResourceChallenge rc;
		float diff = ((byte)_cs.type) * Global.NUMCHALLRAMP / 2.0f;
		int startIdx = ((int)diff) + 1;
		foreach(Transform child in Challs.transform) {
			rc = _cs.rm.challenges[(2 * Global.NUMCHALLRAMP * ramp) + startIdx];
			child.GetChild(0).GetComponent<PackedSprite>().PlayAnim((int)rc.medal);
			startIdx++;
		}
	}

	void StartChallenge() {
		_challHit = IHM.hitGO;
		_CHALLENGE_IDX = -1;
		StartCoroutine("FlashChall");
	}
	
	void SwitchinChall() {
		TurnOffNewStuff(0);
		StartShowChallenge();
	}
	
	/// <summary>
	/// The last two characters of the touched button name give the number, so a name ending "03"
	/// gives 3. The global index is 2N·ramp + (type byte)·N/2 + 3. The challenge key is "&lt;ramp
	/// id&gt;_&lt;discipline&gt;_03".
	/// </summary>
	void StartShowChallenge() {
		StopMessage();
		unlockRamp.SetActiveRecursively(false);
		_CHALLENGE_IDX = Int32.Parse(_challHit.name.Substring(_challHit.name.Length - 2));
		float diff = ((byte)_cs.type) * Global.NUMCHALLRAMP / 2.0f;
		Global.CHALLENGE_IDX = (_currPlayBut * Global.NUMCHALLRAMP * 2) + (int)diff + _CHALLENGE_IDX;
        ResourceChallenge rc = _cs.rm.challenges[Global.CHALLENGE_IDX];
		_challenge = _menuPlayButs[_currPlayBut] + "_" + _cs.type.ToString().ToLower() + "_" + _challHit.name.Substring(_challHit.name.Length - 2);
		CM.LoadChallenge(_challenge);
		Challs.SetActiveRecursively(false);
		Challs.transform.parent.FindChild("chall_00").gameObject.SetActiveRecursively(false);
		IHM.menu = InputHandlerMenu.EMENU.inChall;
		InChall.SetActiveRecursively(true);
		Transform playB = InChall.transform.FindChild("PlayInChall");
		Transform highS = InChall.transform.FindChild("HighScore");
		Transform challS = InChall.transform.FindChild("ChallSymbol");
		Transform medal = InChall.transform.FindChild("Medal");
		Transform steps = InChall.transform.FindChild("Steps");
		Transform megas = InChall.transform.FindChild("Megas");
		
		// Color is a struct, so these are copies. Each changed alpha takes effect only when it is
		// assigned back further down.
		Color playC = playB.GetComponent<MeshRenderer>().material.color;
		Color highS1C = highS.GetComponent<MeshRenderer>().material.color;
		Color highS2C = highS.GetChild(0).GetComponent<MeshRenderer>().material.color;
		Color medalC = medal.GetComponent<MeshRenderer>().material.color;
		Color megasC = megas.GetComponent<MeshRenderer>().material.color;
		Color megas1C = megas.GetChild(0).GetComponent<MeshRenderer>().material.color;
		highS.GetChild(0).GetComponent<TextMesh>().text = rc.highScore.ToString();
		challS.GetComponent<PackedSprite>().PlayAnim(_CHALLENGE_IDX);
		medal.GetComponent<PackedSprite>().PlayAnim((int)rc.medal);
		megas.GetChild(0).GetComponent<TextMesh>().text = "" + (int)rc.challType;
		// Number 0 shows only play and high score. For the others, a medal above LOCKED enables
		// play, a medal above NONE shows the megas at full alpha, and NONE dims them and shows the
		// skip button. LOCKED dims everything and disables play.
		if(_CHALLENGE_IDX != 0) {
			DisplayChallSteps();
			if(rc.medal > GameprayData.E_MEDAR_TYPE.LOCKED) {
				playB.GetComponent<BoxCollider>().enabled = true;
				medalC.a = playC.a = highS1C.a = highS2C.a = 1f;
				if(rc.medal > GameprayData.E_MEDAR_TYPE.NONE) {
					megasC.a = megas1C.a = 1f;
				}
				else {
					megasC.a = megas1C.a = 0.2f;
					StartCoroutine("ShowRampUnlock", 0);
				}
			}
			else {
				unlockRamp.SetActiveRecursively(false);
				unlockSkip.SetActiveRecursively(false);
				playB.GetComponent<BoxCollider>().enabled = false;
				medalC.a = playC.a = highS1C.a = highS2C.a = megasC.a = megas1C.a = 0.2f;
			}
			medal.GetComponent<MeshRenderer>().material.color = medalC;
			steps.GetComponent<MeshRenderer>().material.color = highS1C;
			megas.GetComponent<MeshRenderer>().material.color = megasC;
			megas.GetChild (0).GetComponent<MeshRenderer>().material.color = megas1C;
		}
		else {
			playB.GetComponent<BoxCollider>().enabled = true;
			playC.a = highS1C.a = highS2C.a = 1f;
			medal.gameObject.SetActiveRecursively(false);
			steps.gameObject.SetActiveRecursively(false);
			megas.gameObject.SetActiveRecursively(false);
		}
		playB.GetComponent<MeshRenderer>().material.color = playC;
		highS.GetComponent<MeshRenderer>().material.color = highS1C;
		highS.GetChild(0).GetComponent<MeshRenderer>().material.color = highS2C;
	}
	
	/// <summary>
	/// Adds one background per step under Steps, starting 2 units down and placed 11 units apart,
	/// and writes the steps as upper-case lines. BackinChall destroys these backgrounds.
	/// </summary>
	void DisplayChallSteps() {
		string[] stepsType = CM.stepDescriptions;
		Transform steps = InChall.transform.FindChild("Steps");
		TextMesh tm = steps.GetComponent<TextMesh>();
		tm.text = string.Empty;
		float coordY = 2f;
		float initStep = 0f;
		GameObject go;
		float offsetZ = 5f;
		float spacingY = 11f;
		foreach(string str in stepsType) {
			go = (GameObject)Instantiate(stepsBG);
			go.transform.parent = steps;
			go.transform.localPosition = Vector3.zero;
			Vector3 pos = go.transform.localPosition;
			pos.y -= coordY;
			pos.x -= (4.75f + initStep);
			pos.z += offsetZ;
			go.transform.localPosition = pos;
			tm.text += str.ToUpper() + "\n";
			coordY += spacingY;
		}
	}
	
	/// <summary>
	/// Flashes the highlight 2 units further along z than the touched button for 0.1 s, then opens
	/// the challenge.
	/// </summary>
	IEnumerator FlashChall() {
		PlaySound("SELECT", false);
		Vector3 pos = IHM.hitGO.transform.position;
		pos.z += 2f;
		ChallHL.transform.position = pos;
		ChallHL.transform.rotation = IHM.hitGO.transform.rotation;
		ChallHL.active = true;
		yield return new WaitForSeconds(0.1f);
		ChallHL.active = false;
		StartShowChallenge();
	}
	
	/// <summary>
	/// Applies the equipped textures before a level loads. Female profiles also store the combined
	/// hair and helmet name.
	/// </summary>
	void SetCorrectClothes() {
		if(_cs.isMale) {
			SetClothes(_cs.helmet, "Helmet", _cs.helmetId);
			SetClothes(_cs.torso, "Shirt", _cs.torsoId);
			SetClothes(_cs.pants, "Pants", _cs.pantsId);
			SetClothes(_cs.shoes, "Shoes", _cs.shoesId);
		}
		else {
			SetClothes(_cs.helmet, "Helmet", _cs.helmetId);
			SetClothes(_cs.torso, "Shirt", _cs.torsoId);
			SetClothes(_cs.pants, "Pants", _cs.pantsId);
			SetClothes(_cs.shoes, "Shoes", _cs.shoesId);
			SetCorrectHair();
		}
	}
	
	/// <summary>
	/// Replaces every lowercase "h" with "H" in both names and strips underscores from the helmet
	/// name. Hair "hair02" with helmet "helmet_01" gives "Hair02Helmet01".
	/// </summary>
	void SetCorrectHair() {
		string hair = _cs.hair.Replace("h", "H");
		string helmet = _cs.helmet.Replace("_", string.Empty);
		helmet = helmet.Replace("h", "H");
		_cs.hairHelmet = hair + helmet;
	}
	
	/// <summary>
	/// Drops the last four characters of the id to match material names, so a 9-character id keeps
	/// its first 5. The textures go onto the material assets loaded from Resources, not onto this
	/// model's instances.
	/// </summary>
	void SetClothes(string part, string type, string tex) {
		Transform child_0 = _char.transform;
		Transform helm = child_0.FindChild(part);
		Material[] h = helm.GetComponent<SkinnedMeshRenderer>().materials;
		string test = tex.Substring(0, tex.Length - 4);
		foreach(Material m in h) {
			if(m.name.StartsWith(test)) {
				string br = m.name.Replace(" (Instance)", string.Empty);
				Material mm = (Material) Resources.Load (type + "/" + br);
				mm.mainTexture = Resources.Load (type + "/" + tex) as Texture;
			}
			else if(m.name.StartsWith("pads")) {
				Material mm = (Material) Resources.Load ("Pads/pads_01");
				mm.mainTexture = Resources.Load ("Pads/" + _cs.pads) as Texture;
			}
		}
	}
	
	/// <summary>
	/// Applies the clothes, saves, resets the run globals, passes the challenge key, unlocked
	/// tricks and rotation limit, and loads the ramp through the preload scene.
	/// </summary>
	void PlayInChall() {
		SetCorrectClothes();
		_cs.Save();
		PlaySound("SELECT", false);
		Global.CURRENT_NUMBER_OF_RUNS = 0;
		Global.CURRENT_SCORE = 0;
		Global.completedChallengeSteps.Clear();
		Global.SHOULD_PLAY_CINEMATIC = true;
		GameprayData.CHALLENGE = _challenge;
		Debug.Log("LOADING: " + _challenge);
		GameprayData.UNLOCKED_TRICKS = _cs.GetUnlockedTricks();
		GameprayData.POSSIBLE_ROTATION = _cs.GetRotation();
		
		FlurryAndroid.logEvent("PLAYED_WITH_" + _cs.type.ToString().ToUpper());
		
		GameprayData.RAMP_NAME = "megaramp_" + _menuPlayButs[_currPlayBut];
        Application.LoadLevel("level_preload");
	}
	
	/// <summary>
	/// Refreshes the unlock state, then redraws the challenge list under the new discipline.
	/// </summary>
	void Switchchallenge() {
		Switchplay();
		checkUnlockedChallenges (_currPlayBut);
	}
	
	/// <summary>
	/// Toggles between English and Portuguese, saves, and retranslates the trophies and hints.
	/// </summary>
	void ChangeLang() {
		_cs.language = _cs.language == ManagerLanguage.ELANG.EN ? ManagerLanguage.ELANG.PT : ManagerLanguage.ELANG.EN;
		_cs.Save();
		ManagerLanguage.Translate(_cs.rm.trophies, _cs.language);
		ManagerLanguage.Translate(hints, _cs.language);
	}
	
	/// <summary>
	/// Restores the play button's full alpha, hides the challenge list, returns to play and zooms
	/// the photo back in. Non-pro profiles get the discipline switch again.
	/// </summary>
	void Backchallenge() {
		unlockRamp.SetActiveRecursively(false);
		BG.active = false;
		Transform playB = InChall.transform.FindChild("PlayInChall");
		Color playC = playB.GetComponent<MeshRenderer>().material.color;
		playC.a = 1f;
		playB.GetComponent<MeshRenderer>().material.color = playC;
		Challs.transform.parent.gameObject.SetActiveRecursively(false);
		IHM.menu = InputHandlerMenu.EMENU.play;
		StartCoroutine("StartShowPhoto", 0.1f);
		if(PlayerPrefs.GetInt("isPro") == 0) {
			highLight.SetActiveRecursively(true);
			if(_cs.type == PlayerPreferencesRevamp.EType.Skate) {
				highLight.transform.FindChild("SwitchBMX").gameObject.SetActiveRecursively(false);		
			}
			else {
				highLight.transform.FindChild("SwitchSkate").gameObject.SetActiveRecursively(false);		
			}
		}
	}
	
	/// <summary>
	/// Destroys the step backgrounds from DisplayChallSteps before showing the challenge list
	/// again.
	/// </summary>
	void BackinChall () {
		addMessage(EHints.Ramp, EHints.Challenge);
		Transform steps = InChall.transform.FindChild("Steps");
		foreach(Transform t in steps) {
			Destroy(t.gameObject);
		}
		Popup.SetActiveRecursively(false);
		unlockSkip.SetActiveRecursively(false);
		InChall.SetActiveRecursively(false);
		
		checkUnlockedChallenges(_currPlayBut);
		IHM.menu = InputHandlerMenu.EMENU.challenge;
	}
	
	/// <summary>
	/// The touched sprite shows frame 0 when muted and frame 1 when sound is on. ToggleMusic below
	/// also stops or restarts the music.
	/// </summary>
	void ToggleSound() {
		if(!sound.mute) {
			sound.mute = true;
			FlurryAndroid.logEvent("MUTE_SOUND", false);
			IHM.hitGO.GetComponent<PackedSprite>().PlayAnim(0);
		}
		else {
			sound.mute = false;
			IHM.hitGO.GetComponent<PackedSprite>().PlayAnim(1);
		}
	}
	
	void ToggleMusic() {
		if(!music.mute) {
			music.mute = true;
			FlurryAndroid.logEvent("MUTE_MUSIC", false);
			music.Stop();
			IHM.hitGO.GetComponent<PackedSprite>().PlayAnim(0);
		}
		else {
			music.mute = false;
			music.Play();
			IHM.hitGO.GetComponent<PackedSprite>().PlayAnim(1);
		}
	}
	
	/// <summary>
	/// Replaces the model with `chars[7 + i]`, keeping position and rotation. With no model yet, as
	/// when called from Start, it uses this object's position and a 206-degree turn. It stores the
	/// pro flag, hides the highlight and returns through Backpro, which hides the clothing buttons.
	/// </summary>
	public void ActivatePro(int i) {
		Vector3 pos;
		Vector3 rot;
		if(_char == null) {
			rot = new Vector3(0f, 206f, 0f);
			pos = transform.position;
		}
		else {
			pos = _char.transform.position;
			rot = _char.transform.localRotation.eulerAngles;
			Destroy(_char.gameObject);
		}
		StopCoroutine("RandomIdleAnimations");
		
		PlayerPrefs.SetInt("isPro", 1);
		
		_char = (GameObject)Instantiate(chars[7 + i]);
		_charRoot = _char.transform.Find("Root").gameObject;
		StartCoroutine("RandomIdleAnimations", _char);
		_char.transform.localRotation = Quaternion.Euler(rot);
		_char.transform.position = pos;
		
		highLight.SetActiveRecursively(false);
		
		Backpro();
	}
	
	/// <summary>
	/// Errors are logged. When the result is a Hashtable, its "name" entry becomes `_fbName` for
	/// the achievement post text.
	/// </summary>
	void completionHandler(string error, object result) {
		if(error != null)
        {
            Debug.LogError(error);
        }
        else
        {
            ArrayList resultsArray = null;
            Hashtable resultsTable = null;
            if(result.GetType() == typeof(ArrayList))
            {
				Debug.Log ("ARRAY");
                resultsArray = (ArrayList)result;
            }
            else if(result.GetType() == typeof(Hashtable))
            {
				Debug.Log ("HASH");
                resultsTable = (Hashtable)result;
				_fbName = (string)resultsTable["name"];
            }
        }
    }
	
	/// <summary>
	/// Queue of achievement indices waiting for ShowAchiev. CheckAchiev appends to it and
	/// ShowAchiev removes from the front.
	/// </summary>
	List<int> acs;
	string _fbName;
}
