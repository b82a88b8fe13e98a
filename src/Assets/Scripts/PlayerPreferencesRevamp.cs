/*
 * Holds one player's profile: character look, equipment picks, per-discipline stats, audio
 * settings, credits, medal counters and the unlock state kept in a ResourceManager. Load reads all
 * of it from PlayerPrefs, and Save writes it back, packing each list's unlocked flags into integer
 * bitmasks with bit i for entry i. After a run, ManageRun reads the static results in GameprayData
 * and updates medals, challenge and level unlocks, clothes, parts and tricks. Load or
 * startResourceManager must create _rm before most members are used. Save reads every list of _rm,
 * so it needs one too.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerPreferencesRevamp : ScriptableObject {
	private bool _isMale;
	/// <summary>
	/// Stored as its integer value under the "Language" key.
	/// </summary>
	private ManagerLanguage.ELANG _lang;
	public ResourceManager _rm;
	private string _charType;
	private string _name;
	private string _face;
	private string _eyes;
	private string _shoe;
	private string _torso;
	private string _pads;
	private string _helmet;
	private string _leg;
	private string _hairHelmet;
	public GameObject _bmx;
	public GameObject _skate;
	private string _hair = string.Empty;
	private string _helmetId;
	private string _torsoId;
	private string _legId;
	private string _shoesId;
	private string _bmxFrame;
	private string _bmxWheels;
	private string _bmxMisc;
	private string _skateBoard;
	private string _skateGrip;
	private string _skateWheels;
	private EType _type;
	private float _height;
	private int _hs;
	private int _skateTOTricks;
	private int _skateAirTricks;
	private int _skateTweakTricks;
	private int _bmxAirTricks;
	private int _bmxTweakTricks;
	private int _rotation;
	private int _bailScore;
	/// <summary>
	/// Starts true on a new instance; Save and Load do not read or write it.
	/// </summary>
	private bool _isFirst = true;
	private int _bestScoreSkate;
	private int _bestScoreBMX;
	private int _megasSkate;
	private int _numTSkate;
	private int _numTBMX;
	private int _megasBMX;
	private int _bestTrickSkate;
	private int _bestTrickBMX;
	private int _rampsUnlockedBMX;
	private int _rampsUnlockedSkate;
	private int _challClearedBMX;
	private int _challClearedSkate;
	private int _maxRotationSkate;
	private int _maxRotationBMX;
	private string _bestTrickNameSkate;
	private string _bestTrickNameBMX;
	private string _bestScoreRampSkate;
	private string _bestScoreRampBMX = string.Empty;
	/// <summary>
	/// These defaults of 1 match the fallback values Load passes to PlayerPrefs when a key is
	/// missing.
	/// </summary>
	private float _soundFXVol = 1f;
	private float _musicVol = 1f;
	private int _soundFXToggle = 1;
	private int _musicToggle = 1;
	private int _credits;
	private MenuManager _menuManager;
 	
 	private int _numAchievs;
 	/// <summary>
 	/// Six counters: skate bronze, silver and gold at 0 to 2, and BMX at 3 to 5. Stays null until
 	/// Load or Save allocates it, so the medal properties throw NullReferenceException before then.
 	/// </summary>
 	private int [] _medals;
	/// <summary>
	/// Menu "new item" flags, indexed by MenuManager.ENewStuff values. checkNewClothes also indexes
	/// it directly with 0 for skate and 1 for BMX helmets.
	/// </summary>
	public bool[] newStuff=new bool[17];
	 
	public int highScore{
		get{return _hs;}
	} 
	public ManagerLanguage.ELANG language{
		get{return _lang;}
		set{_lang = value;}
	}
	public int achiev1{
		// Bitmask for achievement numbers 0 to 31, written by CompleteAchiev.
		get{return PlayerPrefs.GetInt("A1",0);}
	}
	public int achiev2{
		// Bitmask for achievement numbers 32 and up, stored as bit (number - 32).
		get{return PlayerPrefs.GetInt("A2",0);}
	}
	public int extraCredit{
		// This property and dressToImpress write PlayerPrefs at once. Most other setters only
		// change a field, and that value persists only when Save runs.
		get{return PlayerPrefs.GetInt("ExtraCredit",0);}
		set{PlayerPrefs.SetInt("ExtraCredit", value);}
	}
	
	public int dressToImpress{
		get{return PlayerPrefs.GetInt("DressToImpress",0);}
		set{PlayerPrefs.SetInt("DressToImpress", value);}
	}
	
	public int numAchievs{
		get{return _numAchievs;}
	}
	public int maxRotationSkate{
		get{return _maxRotationSkate;}
		set{_maxRotationSkate = value;}
	}
	
	public int maxRotationBMX{
		get{return _maxRotationBMX;}
		set{_maxRotationBMX = value;}
	}
	
	public int SkateTOTricks{
		get{return _skateTOTricks;}
		set{_skateTOTricks = value;}
	}
	
	public int SkateAirTricks{
		get{return _skateAirTricks;}
		set{_skateAirTricks = value;}
	}
	
	public int SkateTweakTricks{
		get{return _skateTweakTricks;}
		set{_skateTweakTricks = value;}
	}
	
	public int BMXAirTricks{
		get{return _bmxAirTricks;}
		set{_bmxAirTricks = value;}
	}
	
	public int BMXTweakTricks{
		get{return _bmxTweakTricks;}
		set{_bmxTweakTricks = value;}
	}
	
	public int bestScoreSkate{
		get{return _bestScoreSkate;}
		set{_bestScoreSkate = value;}
	}
	
	/// <summary>
	/// The six medal properties are views into _medals, so the array must exist before they are
	/// touched.
	/// </summary>
	public int SkateBronze{
		get{return _medals[0];}
		set{_medals[0] = value;}
	}
	
	public int SkateSilver{
		get{return _medals[1];}
		set{_medals[1] = value;}
	}
	
	public int SkateGold{
		get{return _medals[2];}
		set{_medals[2] = value;}
	}
	
	public int BMXBronze{
		get{return _medals[3];}
		set{_medals[3] = value;}
	}
	public int BMXSilver{
		get{return _medals[4];}
		set{_medals[4] = value;}
	}
	public int BMXGold{
		get{return _medals[5];}
		set{_medals[5] = value;}
	}
	
	public int numTSkate{
		get{return _numTSkate;}
    } 
	
	public int numTBMX{
		get{return _numTBMX;}
    } 
	
	public float height{
		get{return _height;}
		set{_height = value;}
	}
	
	public int credits{
		get{return _credits;}
		set{_credits = value;}
	}
	
	public int megasSkate{
		get{return _megasSkate;}
		set{_megasSkate = value;}
	}
	
	public int megasBMX{
		get{return _megasBMX;}
		set{_megasBMX = value;}
	}
	
	public int RampsBMX{
		get{return _rampsUnlockedBMX;}
		set{_rampsUnlockedBMX = value;}
	}
	
	public int RampsSkate{
		get{return _rampsUnlockedSkate;}
		set{_rampsUnlockedSkate = value;}
	}
	
	public int ChallClearedBMX{
		get{return _challClearedBMX;}
		set{_challClearedBMX = value;}
	}
	
	public int ChallClearedSkate{
		get{return _challClearedSkate;}
		set{_challClearedSkate = value;}
	}
	
	public int bestScoreBMX{
		get{return _bestScoreBMX;}
		set{_bestScoreBMX = value;}
	}
	
	public string bestScoreRampSkate{
		get{return _bestScoreRampSkate;}
		set{_bestScoreRampSkate = value;}
	}
	
	public string bestScoreRampBMX{
		get{return _bestScoreRampBMX;}
		set{_bestScoreRampBMX = value;}
	}
	
	public int bestTrickSkate{
		get{return _bestTrickSkate;}
	}
	public int bestTrickBMX{
		get{return _bestTrickBMX;}
	}
	
	public string bestTrickNameSkate{
		get{return _bestTrickNameSkate;}
    } 
	
	public string bestTrickNameBMX{
		get{return _bestTrickNameBMX;}
    } 

	public string bmxFrame {
		get {
			return _bmxFrame;
        }set {
            _bmxFrame = value;
        } 
    } 
	
	public string bmxMisc {
		get {
			return _bmxMisc;
        }set {
            _bmxMisc = value;
        } 
    } 
	
	public int rotation {
		get {
			return _rotation;
        }set {
            _rotation = value;
        } 
    } 
	
	public int bailScore {
		get {
			return _bailScore;
        }set {
            _bailScore = value;
        } 
    } 
	
	public string bmxWheels {
		get {
			return _bmxWheels;
        }set {
            _bmxWheels = value;
        } 
    } 
	
	public string skateBoard {
		get {
			return _skateBoard;
        }set {
            _skateBoard = value;
        } 
    }
	
	public string skateGrip {
		get {
			return _skateGrip;
        }set {
            _skateGrip = value;
        } 
    } 
	
	public string skateWheels {
		get {
			return _skateWheels;
        }set {
            _skateWheels = value;
        } 
    } 

    public string charType{
        get {
			return _charType;
        }set {
            _charType = value;
        } 
    } 
	
	public EType type{
        get {
			return _type;
        }set {
            _type = value;
        } 
    } 

    public bool isMale{
        get {
			return _isMale;
        }set {
            _isMale = value;
        } 
    } 

	public string id {
		get {
			return _name;
        }set {
            _name = value;
        } 
    } 

	public string face {
		get {
			return _face;
        }set {
            _face = value;
        } 
    } 

	public GameObject bmx {
		get {
			return _bmx;
        }set {
            _bmx = value;
        } 
    } 

	public GameObject skate {
		get {
			return _skate;
        }set {
            _skate = value;
        } 
    } 

	public ResourceManager rm{
		get{return _rm;}
    } 

	public string eyes {
		get {
			return _eyes;
        }set {
            _eyes = value;
        } 
    } 

	public string hair {
		get {
			return _hair;
        }set {
            _hair = value;
        } 
    } 

	public string shoes {
		get {
			return _shoe;
        }set {
            _shoe = value;
        } 
    } 

	public string helmet {
		get {
			return _helmet;
        }set {
            _helmet = value;
        } 
    } 

	public string torso {
		get {
			return _torso;
        }set {
            _torso = value;
        } 
    } 

	public string pads {
		get {
			return _pads;
        }set {
            _pads = value;
        } 
    } 
	public string helmetId {
		get {
			return _helmetId;
        }set {
            _helmetId = value;
        } 
    } 

	public string torsoId {
		get {
			return _torsoId;
        }set {
            _torsoId = value;
        } 
    } 

	public string pantsId {
		get {
			return _legId;
        }set {
            _legId = value;
        } 
    } 
	
	public string shoesId {
		get {
			return _shoesId;
        }set {
            _shoesId = value;
        } 
    } 

	public string hairHelmet {
		get {
			return _hairHelmet;
        }set {
            _hairHelmet = value;
        } 
    } 

	public string pants {
		get {
			return _leg;
        } set {
     		_leg = value;
        } 
    } 

	public bool isFirst {
		get {
			return _isFirst;
        } set {
     		_isFirst = value;
        } 
    } 

	public int SoundToggle {
		get {
			return _soundFXToggle;
        } set {
     		_soundFXToggle = value;
        } 
    } 

	public int MusicToggle {
		get {
			return _musicToggle;
        } set {
     		_musicToggle = value;
        } 
    } 
	
	public float MusicVol {
		get {
			return _musicVol;
        } set {
     		_musicVol = value;
        } 
    } 
	
	public float SoundVol {
		get {
			return _soundFXVol;
        } set {
     		_soundFXVol = value;
        } 
    } 
	
	/// <summary>
	/// Drops the resource manager reference and the flags, then destroys this ScriptableObject
	/// through Unity's Object.Destroy.
	/// </summary>
	public void Erase(){
		_rm=null;
		newStuff = new bool[18];
		Destroy(this);
	}
	/// <summary>
	/// Numbers below 32 set bit ac of "A1", and the rest set bit (ac - 32) of "A2". For ac = 35,
	/// bit 3 of "A2" is set, which ORs in 8. The change is written to PlayerPrefs at once.
	/// </summary>
	public void CompleteAchiev(int ac){
		int Achiev;
		if(ac < 32){
			Achiev = PlayerPrefs.GetInt("A1",0);
			Achiev |= (int)Math.Pow(2,ac);
			PlayerPrefs.SetInt("A1", Achiev);
		}else{
			Achiev = PlayerPrefs.GetInt("A2",0);
			Achiev |= (int)Math.Pow(2,ac - 32);
			PlayerPrefs.SetInt("A2", Achiev);
		}
	}	
	
	/// <summary>
	/// Shifts the stored mask right by the bit position and tests the low bit. With "A1" = 10
	/// (binary 1010), ac = 3 gives 10 &gt;&gt; 3 = 1, so the result is true. ac = 2 gives 2, and 2
	/// &amp; 1 is 0, so the result is false.
	/// </summary>
	public bool isAchievCompleted(int ac){
		int Achiev;
		if(ac < 32){
			Achiev = PlayerPrefs.GetInt("A1",0);
			return ((Achiev>>ac) &1) == 1;
		}else{
			Achiev = PlayerPrefs.GetInt("A2",0);
			return ((Achiev>>(ac - 32)) &1) == 1;
		}
	
	}
	
	/// <summary>
	/// Clears only in-memory state and does not touch PlayerPrefs, so a later Load brings back the
	/// stored profile. Type returns to Skate and gender to male.
	/// </summary>
	public void Reset(){
		_rm=null;
 		_hs=0;
 		_charType=_torso=_leg=_shoe=_helmet=_pads=null;
 		_bmx = _skate = null;
 		_name=_bmxFrame=_bmxMisc=_bmxWheels=_skateBoard=_skateGrip = _skateWheels=null;
 		_bestScoreRampSkate=_bestScoreRampBMX=null;
 		_bestScoreBMX=_bestScoreSkate=_megasSkate=_megasBMX=_rampsUnlockedBMX=_rampsUnlockedSkate=0;
 		_type=EType.Skate;
 		_isMale=true;
	}
	
	/// <summary>
	/// Linear search by id that returns null when nothing matches. The callers in checkNewLevel set
	/// .unlocked on the result directly, so every trophy id they build must exist in rm.trophies.
	/// </summary>
	public ResourceTrophies GetTrophy(string n){
		foreach(ResourceTrophies t in rm.trophies){
			if(t.id.Equals(n)) return t;
		}
		return null;
	}
	/// <summary>
	/// Product ids with the credit-pack prefix go to AddCredits. Any other id is split on dots and
	/// only its last segment is checked. For example "a.b.proX" yields "proX", which goes to
	/// PurchasePro. A last segment starting with neither "pro" nor "ramp" is ignored.
	/// </summary>
	public void ManagePurchase(string pid){
		Debug.Log("MANAGING PURCHASE: "+pid);
		if(pid.StartsWith("com.allelor.mra.c")){
			AddCredits(pid);
		}else{
			string[] str = pid.Split('.');
			string prod = str[str.Length - 1];
			if(prod.StartsWith("pro")){
				PurchasePro(prod);
			}else if(prod.StartsWith("ramp")){
				PurchaseRamp(prod);
			}
		}
		
	}
	
	private void PurchaseRamp(string ramp){
		// Removes the four-character "ramp" prefix. The rest is used only in the analytics event
		// name.
		string rp = ramp.Substring(4);
		
		if(GameprayData.RAMP_NAME.Equals("megaramp_quarto")){
			
			FlurryAndroid.logEvent("PURCHASED_RAMP_"+rp);
		}
	}
	
	private void PurchasePro(string pro){
		// Removes the "pro" prefix and parses the rest case-insensitively as a MenuManager.EPro
		// name. Enum.Parse throws ArgumentException if the name is not a member. The enum's
		// integer value becomes the bit position in the "Pros" mask. A value of 2 ORs in 4, and
		// the mask is written to PlayerPrefs at once.
		string pr = pro.Substring(3);
		int prIdx = (int)Enum.Parse(typeof(MenuManager.EPro),pr,true); 
		int Achiev = PlayerPrefs.GetInt("Pros",0);
		Achiev |= (int)Math.Pow(2,prIdx);
		PlayerPrefs.SetInt("Pros", Achiev);
		
		// ActivatePro goes through _menuManager, so SetMenuManager must have been called before a
		// purchase arrives while this ramp name is current.
		if(GameprayData.RAMP_NAME.Equals("megaramp_quarto")){
			FlurryAndroid.logEvent("PURCHASED_PRO_"+pr);
			_menuManager.ActivatePro(prIdx);
		}
		
	}
	
	/// <summary>
	/// Records the achievement in two places. The in-memory flag in rm.achievements is saved later
	/// by Save under the "Achievements1/2" keys. CompleteAchiev sets the matching bit in "A1"/"A2"
	/// at once.
	/// </summary>
	public void addAchiev(Achievement.E_ACHIEV_IDX ac) {
		rm.achievements[(int)ac].unlocked = true;
		newStuff[(int)MenuManager.ENewStuff.Achiev]=true;
		CompleteAchiev((int)ac);
	}
	
	/// <summary>
	/// Matches on the suffix only. "…c100" does not end with "c10", because its last three
	/// characters are "100", so each pack reaches only one branch. An unknown suffix adds nothing.
	/// Credits change in memory and are saved under "Credits" by Save.
	/// </summary>
	public void AddCredits(string str){
		if(str.EndsWith("c10")){
			credits += 10;
			FlurryAndroid.logEvent("PURCHASED_10_CREDITS");
		}else if(str.EndsWith("c30")){
			credits += 30;
			FlurryAndroid.logEvent("PURCHASED_30_CREDITS");
		}else if(str.EndsWith("c100")){
			credits += 100;
			FlurryAndroid.logEvent("PURCHASED_100_CREDITS");
		}
			
		if(GameprayData.RAMP_NAME.Equals("megaramp_quarto")){
			_menuManager.credits_display.text = credits.ToString();
		}
	}

    /// <summary>
    /// Creates a new ResourceManager and fills it with the male or female data, so isMale must
    /// already be right. Load reads it first for that reason. DontDestroyOnLoad keeps the manager
    /// alive across scene loads. The pads value set here is a default that Load overwrites from
    /// PlayerPrefs.
    /// </summary>
    public void startResourceManager(){
        _rm = ScriptableObject.CreateInstance<ResourceManager>();
        if(isMale)
            _rm.StartMale();
        else
            _rm.StartFemale();
		pads="pads_01D";	
		DontDestroyOnLoad(_rm);
    } 

    public void SaveCharacter(GameObject character) {
    	// The character's parent must exist, because its name decides gender: only a parent named
    	// "Male" gives male.
    	bool isM = character.transform.parent.name.Equals("Male");
    	
    	_charType = character.transform.name.ToLower();
    	_isMale =isM;
    	
    	
    	// Passing true includes inactive objects, and the list also contains the character's own
    	// transform. This lets the loop see both the worn parts (active) and the hidden bike and
    	// board (inactive).
    	Transform [] t=character.transform.GetComponentsInChildren<Transform>(true);
    	string temp;
    	string code;

    	foreach(Transform c in t){
    		temp = c.name.ToLower();
    		
    		if(c.gameObject.active){
				if (temp.StartsWith("legs")){
					pants=c.name;
					// The last two characters of the object name become the id code. For example
					// "Legs_04" gives pants "Legs_04" and id "pants_04D". The other slots follow
					// the same pattern with their own prefix.
					code = pants.Substring(pants.Length-2);
					_legId = "pants_"+code+"D";
				}else if (temp.StartsWith("torso")){
					torso=c.name;
					code=torso.Substring(torso.Length-2); 
					torsoId="Shirt_"+code+"D";	
				}else if (temp.StartsWith("helmet")){
					helmet=c.name;  
					code = helmet.Substring(helmet.Length-2);
					helmetId = "helmet_"+code+"D";
				}else if (temp.StartsWith("face")){
					face=c.name;  
				}else if (temp.StartsWith("eyes")){
					eyes=c.name;  
				}else if (temp.StartsWith("shoes")){
					shoes=c.name; 	 
					code = shoes.Substring(shoes.Length-2); 
					shoesId="shoes_"+code+"D";
				}else if (temp.StartsWith("hair")){
					// A lowercased name of six characters or fewer counts as plain hair. A longer
					// one, such as a helmet-specific variant, goes to hairHelmet. For example
					// "hair_2" is plain hair.
					if(temp.Length <=6) hair = c.name;
					else hairHelmet=c.name;
				}		
			}else{ 
				// Among inactive objects, each "bmx"-prefixed one replaces the last, so the final
				// match wins. For "skate" the first match is kept, and none is taken if _skate was
				// already set.
				if (temp.StartsWith("bmx")){
					_bmx = c.gameObject;
				} else if (_skate == null && temp.StartsWith("skate")) {
					_skate = c.gameObject;
				}
			}
		}
		// Whatever helmet the scan found, the saved helmet is reset to these fixed values.
		helmet = "helmet_01";	
		helmetId = "helmet_01D";
		// Keeps the bike and board objects alive across scene loads, so they stay available after
		// the selection scene ends.
		DontDestroyOnLoad(_bmx);
		DontDestroyOnLoad(_skate);
    }

    public bool Load()
    {
    	// These run before the early return, so _medals, the counter and _rm exist even when no
    	// profile is stored.
    	_medals = new int[6];
    	_numAchievs = 0;
		_rm = ScriptableObject.CreateInstance<ResourceManager>();
		int gen = PlayerPrefs.GetInt("Gen",0);
		// A zero "Gen" mask, meaning no general clothing unlocked, is taken to mean no saved
		// profile, and Load returns false.
		if(gen == 0) {
			return false;
		}
        _name = PlayerPrefs.GetString("name");
        _isMale = PlayerPrefs.GetInt("isMale",1) == 1? true:false;
        
        // Replaces the _rm created above with one filled for the stored gender.
        startResourceManager();
        
		int spec = PlayerPrefs.GetInt("Spec",0);
		int trophies = PlayerPrefs.GetInt("Trophies",0);
		int sLevels = PlayerPrefs.GetInt("Levels_Skate",0);
		int bLevels = PlayerPrefs.GetInt("Levels_BMX",0);
		int bParts = PlayerPrefs.GetInt("Parts_BMX",0);
		int sParts = PlayerPrefs.GetInt("Parts_Skate",0);
		int sSuccess = PlayerPrefs.GetInt("LevelsSucc",0);
		int tSkate = PlayerPrefs.GetInt("TSkate",0);
		int tSkateRot = PlayerPrefs.GetInt("TSkateRot",0);
		int tBMX = PlayerPrefs.GetInt("TBMX",0);
		int tBMXRot = PlayerPrefs.GetInt("TBMXRot",0);
		
		_lang = (ManagerLanguage.ELANG)PlayerPrefs.GetInt("Language",0);
		// A stored 1 selects HARDCORE. Any other value, including a missing key (0), selects
		// NORMAL.
		Global.GAME_DIFFICULTY = PlayerPrefs.GetInt("Difficulty") == 1 ? Global.E_GAME_DIFFICULTY.HARDCORE : Global.E_GAME_DIFFICULTY.NORMAL;
		_soundFXToggle = PlayerPrefs.GetInt("SoundFXToggle", 1);
		_soundFXVol = PlayerPrefs.GetFloat("SoundFXVol", 1);
		_musicToggle = PlayerPrefs.GetInt("MusicToggle",1);
		_musicVol = PlayerPrefs.GetFloat("MusicVol",1);
		_credits = PlayerPrefs.GetInt("Credits", 0);
		
		_maxRotationSkate = PlayerPrefs.GetInt("MaxRotationSkate",0);
		_maxRotationBMX = PlayerPrefs.GetInt("MaxRotationBMX",0);
		
		_charType = PlayerPrefs.GetString("charType");
		_eyes = PlayerPrefs.GetString("eyes");
		_face = PlayerPrefs.GetString("face");
		_hair = PlayerPrefs.GetString("hair");
		
		_helmet = PlayerPrefs.GetString("helmet");
		_helmetId = PlayerPrefs.GetString("helmetId");
		
		_torso = PlayerPrefs.GetString("torso");
		_torsoId = PlayerPrefs.GetString("torsoId");
		
		_shoe = PlayerPrefs.GetString("shoe");
		_shoesId = PlayerPrefs.GetString("shoesId");
		
		_pads = PlayerPrefs.GetString("pads");
		// A missing key gives 0, which is EType.Skate.
		_type = (EType)PlayerPrefs.GetInt("type");
		_leg = PlayerPrefs.GetString("leg");
		_legId = PlayerPrefs.GetString("legId");
		
		_bmxFrame = PlayerPrefs.GetString("bmxframe");
		_bmxWheels = PlayerPrefs.GetString("bmxwheels");
		_bmxMisc = PlayerPrefs.GetString("bmxmisc");
		
		_skateBoard = PlayerPrefs.GetString("skateboard");
		_skateGrip = PlayerPrefs.GetString("skategrip");
		_skateWheels = PlayerPrefs.GetString("skatewheels");
		
		_bestScoreBMX = 	PlayerPrefs.GetInt("BestScoreBMX",0);
		_bestScoreSkate = PlayerPrefs.GetInt("BestScoreSkate",0);
		_bestScoreRampBMX = PlayerPrefs.GetString("BestScoreRampBMX");
		_bestScoreRampSkate = PlayerPrefs.GetString("BestScoreRampSkate");
		
		_bestTrickBMX = PlayerPrefs.GetInt("BestTrickBMX",0);
		_bestTrickSkate = PlayerPrefs.GetInt("BestTrickSkate",0);
		_bestTrickNameBMX = PlayerPrefs.GetString("BestTrickNameBMX");
		_bestTrickNameSkate = PlayerPrefs.GetString("BestTrickNameSkate");
		
		_height = PlayerPrefs.GetFloat("HeightAchieved",0);
		
		_megasSkate = PlayerPrefs.GetInt("MegasSkate",0);
		_megasBMX = PlayerPrefs.GetInt("MegasBMX",0);
		
		_challClearedBMX = PlayerPrefs.GetInt("ChallClearedBMX",0);
		_challClearedSkate = PlayerPrefs.GetInt("ChallClearedSkate",0);
		
		_skateTOTricks = PlayerPrefs.GetInt("TOTricks",0);
		_skateAirTricks = PlayerPrefs.GetInt("GrabTricks",0);
		_skateTweakTricks = PlayerPrefs.GetInt("TGrabTricks",0);
		
		_bmxAirTricks = PlayerPrefs.GetInt("AirTricks",0);
		_bmxTweakTricks = PlayerPrefs.GetInt("TAirTricks",0);	
		
		
		_medals[0] = PlayerPrefs.GetInt("SBronze",0);
		_medals[1] = PlayerPrefs.GetInt("SSilver",0);
		_medals[2] = PlayerPrefs.GetInt("SGold",0);
		
		_medals[3] = PlayerPrefs.GetInt("BBronze",0);
		_medals[4] = PlayerPrefs.GetInt("BSilver",0);
		_medals[5] = PlayerPrefs.GetInt("BGold",0);

		_numTSkate = PlayerPrefs.GetInt("NumTSkate",0);
		_numTBMX = PlayerPrefs.GetInt("NumTBMX",0);
		_rotation = PlayerPrefs.GetInt("Rotation",0);
		_bailScore = PlayerPrefs.GetInt("BailScore",0);
		// Skate trick unlocks come from their price compared with the loaded skate megas, not from
		// a stored mask. For example, a trick with price 5 is unlocked when megasSkate is 7.
		for(int i=0;i<rm.tricksSkate.Count;i++){
			_rm.tricksSkate[i].unlocked=_rm.tricksSkate[i].price <= _megasSkate;
		}
		for(int i=0;i<_rm.rotationSkate.Count;i++){
			_rm.rotationSkate[i].unlocked=((tSkateRot>>i) &1)==1;
		}
		for(int i=0;i<_rm.tricksBMX.Count;i++){
			_rm.tricksBMX[i].unlocked=((tBMX>>i) &1)==1;
		}
		for(int i=0;i<_rm.rotationBMX.Count;i++){
			_rm.rotationBMX[i].unlocked=((tBMXRot>>i) &1)==1;
		}
		// rm.resources is laid out in three consecutive groups (general, special, additional
		// special), each with its own mask starting at bit 0. Entry NUMGEN + 2 therefore uses bit
		// 2 of "Spec".
		for(int i=0;i<Global.NUMGEN;i++){
			_rm.resources[i].unlocked=((gen>>i)&1) == 1 ;
		}
		for(int i=0;i<Global.NUMSPEC;i++){
			_rm.resources[Global.NUMGEN+i].unlocked=((spec>>i)&1) == 1 ;
		}
		
		int aSpec = PlayerPrefs.GetInt("ASpec",0);
		for(int i=0;i<Global.NUMADDSPEC1;i++){
			_rm.resources[Global.NUMGEN+Global.NUMSPEC+i].unlocked=((aSpec>>i)&1) == 1 ;
		}


		for(int i=0;i<_rm.trophies.Count;i++){
			_rm.trophies[i].unlocked=((trophies>>i)&1) == 1 ;
		}

		// Each level i reads bit i from three separate masks: skate unlock, BMX unlock and
		// success.
		for(int i=0;i<_rm.levels.Count;i++){
			_rm.levels[i].unlocked=((sLevels>>i)&1) == 1 ;

			_rm.levels[i].unlockedBMX=((bLevels>>i)&1) == 1 ;
			_rm.levels[i].successful=((sSuccess>>i)&1) == 1 ;
		}
		// The first half of rm.parts is BMX and the second half is skate, each counted from bit 0
		// of its own mask. With 10 parts, part 7 reads bit 2 of "Parts_Skate".
		int idx=0;
		for(int i=0;i<Global.NUMPARTS/2;i++){
			_rm.parts[i].unlocked=((bParts>>idx)&1) == 1 ;
			idx++;
		}
		idx=0;
		for(int i=Global.NUMPARTS/2;i<Global.NUMPARTS;i++){
			_rm.parts[i].unlocked=((sParts>>idx)&1) == 1 ;
			idx++;
		}
		
		// Achievements are also split in halves over two masks. _numAchievs ends up as the number
		// of set bits read from both.
		int ach = PlayerPrefs.GetInt("Achievements1",0);
		idx =0;
		
		for(int i=0;i<Global.NUMACHIEV/2;i++){
			if( ((ach>>idx)&1) == 1){
				_rm.achievements[i].unlocked = true;
				_numAchievs++;
			}else{
				_rm.achievements[i].unlocked = false;
			}
			idx++; 
		}
		
		idx=0;
		ach =  PlayerPrefs.GetInt("Achievements2",0);
		for(int i=Global.NUMACHIEV/2;i<Global.NUMACHIEV;i++){
			if( ((ach>>idx)&1) == 1){
				_rm.achievements[i].unlocked = true;
				_numAchievs++;
			}else{
				_rm.achievements[i].unlocked = false;
			}
			idx++; 
			
		}
		// Each call covers ten consecutive challenge indices, from init - 1 to end - 1. A skate
		// block and a BMX block alternate per ramp, so ramp r starts at index 20·r. Save uses the
		// same name and range pairs, and the two lists must stay in step.
		LoadChallenge("woodward_west_skate",1,10);
		LoadChallenge("woodward_west_bmx",11,20);
		LoadChallenge("woodward_east_skate",21,30);
		LoadChallenge("woodward_east_bmx",31,40);
		
		LoadChallenge("times_square_skate",41,50);
		LoadChallenge("times_square_bmx",51,60);
		LoadChallenge("zurich_skate",61,70);
		LoadChallenge("zurich_bmx",71,80);
		
		LoadChallenge("mexico_skate",81,90);
		LoadChallenge("mexico_bmx",91,100);
		
		LoadChallenge("brasil_skate",101,110);
		LoadChallenge("brasil_bmx",111,120);
		
		LoadChallenge("santiago_skate",121,130);
		LoadChallenge("santiago_bmx",131,140);
		
		LoadChallenge("staples_center_skate",141,150);
		LoadChallenge("staples_center_bmx",151,160);
		
		LoadChallenge("eco_cup_skate",161,170);
		LoadChallenge("eco_cup_bmx",171,180);
		
		LoadChallenge("china_skate",181,190);
		LoadChallenge("china_bmx",191,200);
		
		return true;
    }
	
	/// <summary>
	/// The first slot (init - 1) gets only its unlock bit 0 and a score; its medal is left as the
	/// ResourceManager set it. Later slots use bit idx = i - init + 1. Their score key uses i %
	/// NUMCHALLRAMP, so with NUMCHALLRAMP 10, i = 13 reads "name_03_score". The best medal bit
	/// wins: with both the silver and bronze bit set at idx 4, the slot gets SILVER. With no medal
	/// bit the slot is NONE if unlocked, otherwise LOCKED.
	/// </summary>
	private void LoadChallenge(string name, int init, int end){
		int c =PlayerPrefs.GetInt("Chall_"+name);
		int chB =PlayerPrefs.GetInt("Chall_"+name+"_Bronze");
		int chS =PlayerPrefs.GetInt("Chall_"+name+"_Silver");
		int chG =PlayerPrefs.GetInt("Chall_"+name+"_Gold");
		int idx = 0;
		int j = 0;
		idx = 0;
		j=init-1;
		_rm.challenges[j].unlocked =((c>>idx)&1) == 1 ;
		_rm.challenges[j].highScore = PlayerPrefs.GetInt(name+"_0"+idx+"_score",0);
		idx++;
		for(int i = init;i<end;i++){
			_rm.challenges[i].unlocked =((c>>idx)&1) == 1 ;
			j=i%Global.NUMCHALLRAMP;
			_rm.challenges[i].highScore = PlayerPrefs.GetInt(name+"_0"+j+"_score");
			if(((chG>>idx)&1) == 1){
				_rm.challenges[i].medal=GameprayData.E_MEDAR_TYPE.GOLD;
			}else if(((chS>>idx)&1) == 1){
				_rm.challenges[i].medal=GameprayData.E_MEDAR_TYPE.SILVER;
			}else if(((chB>>idx)&1) == 1){
				_rm.challenges[i].medal=GameprayData.E_MEDAR_TYPE.BRONZE;
			}else if(_rm.challenges[i].unlocked){
				_rm.challenges[i].medal=GameprayData.E_MEDAR_TYPE.NONE;
			}else{
				_rm.challenges[i].medal=GameprayData.E_MEDAR_TYPE.LOCKED;
			}
			idx++;
		}
	}
	
	/// <summary>
	/// Mirror of LoadChallenge with the same bit positions and score keys. Each slot sets at most
	/// one medal bit. NONE and LOCKED leave all three clear, and on load they are rebuilt from the
	/// unlock bit. The first slot stores only its unlock bit and score.
	/// </summary>
	private void SaveChallenge(string name, int init, int end){
		int c =0;
		int chB =0;
		int chS =0;
		int chG =0;
		int idx = 0;
		int j = 0;
		idx = 0;
		j=init-1;
		if(_rm.challenges[j].unlocked){
			c |= (int)Math.Pow(2,idx);
		}
		PlayerPrefs.SetInt(name+"_0"+idx+"_score",_rm.challenges[j].highScore);
		idx++;
		for(int i = init;i<end;i++){
			if(_rm.challenges[i].unlocked){
				c |= (int)Math.Pow(2,idx);
			}
			if(_rm.challenges[i].medal == GameprayData.E_MEDAR_TYPE.BRONZE){
				chB |= (int)Math.Pow(2,idx);
			}else if(_rm.challenges[i].medal == GameprayData.E_MEDAR_TYPE.SILVER){
				chS |= (int)Math.Pow(2,idx);
			}else if(_rm.challenges[i].medal == GameprayData.E_MEDAR_TYPE.GOLD){
				chG |= (int)Math.Pow(2,idx);
			}
			idx++;
			j=i%Global.NUMCHALLRAMP;
			PlayerPrefs.SetInt(name+"_0"+j+"_score",_rm.challenges[i].highScore);
		}
		PlayerPrefs.SetInt("Chall_"+name,c);
		PlayerPrefs.SetInt("Chall_"+name+"_Bronze",chB);
		PlayerPrefs.SetInt("Chall_"+name+"_Silver",chS);
		PlayerPrefs.SetInt("Chall_"+name+"_Gold",chG);
	}
	
	private void checkMedal(int chall){
		GameprayData.E_MEDAR_TYPE won=GameprayData.MEDAL_WON;
		
		// Only upgrades, using the enum's numeric order. A run with a medal equal to or below the
		// stored one changes nothing.
		if(rm.challenges[chall].medal < won){
			GameprayData.E_MEDAR_TYPE oldM = rm.challenges[chall].medal;
			rm.challenges[chall].medal = won;
			IncrMedals(won, oldM);
		}
	}
	
	/// <summary>
	/// Maps a medal value to a _medals index as value - 2, and BMX adds 3. The loop counts each
	/// tier above the old medal up to the new one. For skate, going from value 2 to value 4 gives i
	/// = 2 and j = 0, so _medals[2] and _medals[1] are incremented. For BMX the same move
	/// increments 5 and 4.
	/// </summary>
	private void IncrMedals(GameprayData.E_MEDAR_TYPE won, GameprayData.E_MEDAR_TYPE curr){
		int i =(int)won-2;		
		int j=(int)curr-2;
		if(type == EType.BMX){
			i+=3;
			j+=3;
		}
		for(; i>j ; i--){
				_medals[i]++;
		}
		
	}

	/// <summary>
	/// Decrements the skate counter that matches the given medal. Other medal values leave the
	/// counters unchanged.
	/// </summary>
	private void DecreaseCurrMedalSkate(int i, GameprayData.E_MEDAR_TYPE medal){
		if(medal == GameprayData.E_MEDAR_TYPE.BRONZE){
			SkateBronze--;
		}else if(medal == GameprayData.E_MEDAR_TYPE.SILVER){
			SkateSilver--;
		}else if(medal == GameprayData.E_MEDAR_TYPE.GOLD){
			SkateGold--;
		}
	}
	
	private void DecreaseCurrMedalBMX(int i, GameprayData.E_MEDAR_TYPE medal){
		if(medal == GameprayData.E_MEDAR_TYPE.BRONZE){
			BMXBronze--;
		}else if(medal == GameprayData.E_MEDAR_TYPE.SILVER){
			BMXSilver--;
		}else if(medal == GameprayData.E_MEDAR_TYPE.GOLD){
			BMXGold--;
		}
	}
	
	/// <summary>
	/// base1 is 0 for Skate and NUMCHALLRAMP for BMX, because its enum value is 2. idx is the first
	/// slot after the discipline's opening slot on this ramp. With NUMCHALLRAMP 10, ramp 1 on BMX
	/// gives idx = 20 + 10 + 1 = 31. success counts slots idx to idx + 8 whose medal value is above
	/// NONE.
	/// </summary>
	private void checkNewLevel(int ramp){
		float base1=(int)type*(float)Global.NUMCHALLRAMP/2f;
		int idx = (ramp)*Global.NUMCHALLRAMP*2 + (int)base1 + 1;
		int success = 0;

		for( int i = idx;i< (idx + Global.NUMCHALLRAMP - 1);i++ ){
			if(rm.challenges[i].medal > GameprayData.E_MEDAR_TYPE.NONE){
				success++;
			}
		}
		// Below the threshold, challenges open one at a time. The next slot in sequence, idx +
		// success, is unlocked and given the NONE medal.
		if(success < Global.NUMCHALLTOUNLOCKRAMP){
			rm.challenges[success+idx].unlocked = true;
			rm.challenges[success+idx].medal = GameprayData.E_MEDAR_TYPE.NONE;
		}
		
		// Reaching the threshold exactly opens the next three slots. For the current discipline,
		// if the next ramp exists and is still locked, it also opens that ramp, its opening slot
		// and the slot after it, and raises the menu flag.
		if(success == Global.NUMCHALLTOUNLOCKRAMP){
			rm.challenges[success+idx].unlocked = true;
			rm.challenges[success+idx].medal = GameprayData.E_MEDAR_TYPE.NONE;
			
			rm.challenges[success+idx+1].unlocked = true;
			rm.challenges[success+idx+1].medal = GameprayData.E_MEDAR_TYPE.NONE;
			
			rm.challenges[success+idx+2].unlocked = true;
			rm.challenges[success+idx+2].medal = GameprayData.E_MEDAR_TYPE.NONE;
			if(ramp + 1 < rm.levels.Count){
				if(type == EType.Skate && !rm.levels[ramp+1].unlocked){
					rm.levels[ramp+1].unlocked = true;
					rm.challenges[(ramp + 1)*Global.NUMCHALLRAMP*2].unlocked = true;
					
					rm.challenges[(ramp + 1)*Global.NUMCHALLRAMP*2 + 1].unlocked = true;
					rm.challenges[(ramp + 1)*Global.NUMCHALLRAMP*2 + 1].medal = GameprayData.E_MEDAR_TYPE.NONE;
					newStuff[(int)MenuManager.ENewStuff.RampS]=true;	
				}else if(type == EType.BMX && !rm.levels[ramp+1].unlockedBMX){
					rm.levels[ramp+1].unlockedBMX = true;
					rm.challenges[(ramp + 1)*Global.NUMCHALLRAMP*2 + Global.NUMCHALLRAMP ].unlocked = true;
					
					rm.challenges[(ramp + 1)*Global.NUMCHALLRAMP*2 + Global.NUMCHALLRAMP + 1].unlocked = true;
					rm.challenges[(ramp + 1)*Global.NUMCHALLRAMP*2 + Global.NUMCHALLRAMP + 1].medal = GameprayData.E_MEDAR_TYPE.NONE;
					newStuff[(int)MenuManager.ENewStuff.RampB]=true;				   
				}
			}
		}
		// When all NUMCHALLRAMP - 1 counted slots have medals, this ramp's trophy unlocks. The
		// all-challenges trophies unlock when the clear counters, raised by AddChallCompleted,
		// reach NUMRAMP × (NUMCHALLRAMP - 1) per discipline, or twice that in total.
		if(success ==  Global.NUMCHALLRAMP - 1){
			if(type == EType.Skate){
				FlurryAndroid.logEvent("LEVEL_COMPLETED_SKATE_"+rm.levels[ramp].id);
				
				GetTrophy("mount_skate_" + rm.levels[ramp].id).unlocked = true;
				newStuff[(int)MenuManager.ENewStuff.TrophyS]=true;
				if(ChallClearedSkate == Global.NUMRAMP*(Global.NUMCHALLRAMP - 1)){
					GetTrophy("mount_skate_all_challenges").unlocked = true;
				}
			}else{
				FlurryAndroid.logEvent("LEVEL_COMPLETED_BMX_"+rm.levels[ramp].id);
				
				GetTrophy("mount_bmx_" + rm.levels[ramp].id).unlocked = true;
				newStuff[(int)MenuManager.ENewStuff.TrophyB]=true;
				if(ChallClearedBMX == Global.NUMRAMP*(Global.NUMCHALLRAMP - 1)){
					GetTrophy("mount_bmx_all_challenges").unlocked = true;
				}
			}
			
			if(ChallClearedSkate + ChallClearedBMX == Global.NUMRAMP*(Global.NUMCHALLRAMP - 1)*2){
					GetTrophy("mount_all_challenges").unlocked = true;
			}
		}
		
		if(GameprayData.RAMP_NAME.Equals("megaramp_quarto")){
			CheckForPopups();
		}
	}
	
	private void CheckForPopups(){
	}
	
	private void checkNewClothes(){
		// m is the total of both disciplines' megas, and mb is only the current discipline's. For
		// example, with megasSkate 8, megasBMX 5 and type Skate, a shirt priced 12 unlocks (m =
		// 13) but a helmet priced 12 does not (mb = 8).
		int m = megasBMX + megasSkate;
		int mb = 0;
		int ids = 0;
		if(type == EType.Skate){
			mb = megasSkate;
		}else {
			mb= megasBMX;
			ids = 1;
		}
		foreach(ResourceClothing rc in rm.resources){
			// Items marked toBuy are never unlocked here, whatever the megas.
			if(!rc.unlocked && !rc.toBuy && rc.price <= m){
				if(rc.type.StartsWith("helmet")){ 
					if(rc.price <= mb){
						rc.unlocked = true;
						newStuff[ids]=true;
					}
				}else{ 
					rc.unlocked = true;
					if(rc.type.StartsWith("torso")){
						newStuff[(int)MenuManager.ENewStuff.Shirt]=true;
					}else if(rc.type.StartsWith("leg")){
						newStuff[(int)MenuManager.ENewStuff.Pants]=true;
					}else if(rc.type.StartsWith("pads")){
						newStuff[(int)MenuManager.ENewStuff.Pads]=true;
					}else if(rc.type.StartsWith("shoe")){
						newStuff[(int)MenuManager.ENewStuff.Shoes]=true;
					}
				}
			}
		}
		// Parts of both disciplines are checked against the current discipline's megas only. The
		// type prefix picks which menu flag to raise.
		foreach(ResourceClothing rc in rm.parts){
			if(!rc.unlocked && !rc.toBuy && rc.price <= mb){
				rc.unlocked = true;
				if(rc.type.StartsWith("BMX_f")){
						newStuff[(int)MenuManager.ENewStuff.BMXT]=true;
				}else if(rc.type.StartsWith("BMX_h")){
					newStuff[(int)MenuManager.ENewStuff.BMXM]=true;
				}else if(rc.type.StartsWith("BMX_w")){
					newStuff[(int)MenuManager.ENewStuff.BMXB]=true;
				}else if(rc.type.StartsWith("Skate_g")){							
					newStuff[(int)MenuManager.ENewStuff.SkateT]=true;
				}else if(rc.type.StartsWith("Skate_b")){	
					newStuff[(int)MenuManager.ENewStuff.SkateM]=true;
				}else if(rc.type.StartsWith("Skate_w")){	
					newStuff[(int)MenuManager.ENewStuff.SkateB]=true;
				}
			}
		}
	}
	
	/// <summary>
	/// Unlocks every trick whose price is within the skate megas. maxRotationSkate takes the
	/// rotation of the last rotation entry unlocked in list order during this pass. If nothing new
	/// unlocks, it keeps its old value.
	/// </summary>
	private void CheckNewTricksSkate(){
		foreach(ResourceTrick t in rm.tricksSkate){
			if(!t.unlocked && t.price <= megasSkate){
				t.unlocked = true;	
			}
		}
		foreach(ResourceTrick t in rm.rotationSkate){
			if(!t.unlocked && t.price <= megasSkate){
				t.unlocked = true;
				maxRotationSkate = t.rotation;
			}
		}
	}
	
	/// <summary>
	/// Same rule as the skate version, using the BMX lists and megasBMX.
	/// </summary>
	private void CheckNewTricksBMX(){ 
		foreach(ResourceTrick t in rm.tricksBMX){
			if(!t.unlocked && t.price <= megasBMX){
				t.unlocked = true;
			}
		}
		foreach(ResourceTrick t in rm.rotationBMX){
			if(!t.unlocked && t.price <= megasBMX){
				t.unlocked = true;
				maxRotationBMX = t.rotation;
			}
		}
	}
		
	/// <summary>
	/// Handles a played run with stat accumulation (skip = false).
	/// </summary>
	public void ManageRun(int idx){
		ManageRun(idx,false);
	}
	
	public void SetMenuManager(MenuManager m){
		_menuManager = m;
	}
	
	/// <summary>
	/// The ramp index comes from integer division by the slots per ramp. With NUMCHALLRAMP 10,
	/// challIdx 57 gives ramp 2.
	/// </summary>
	public void ManageRun(int challIdx, bool skip){
		int ramp = challIdx/(Global.NUMCHALLRAMP*2);
		if(GameprayData.COMPLETED_CHALLENGE ){
			// A first clear (medal still NONE) adds to the clear count and megas before checkMedal
			// and checkNewLevel. The trophy checks then see the new counters, and the medal just
			// won counts toward success. checkNewClothes and the trick checks run after the megas
			// increase.
			if(rm.challenges[challIdx].medal == GameprayData.E_MEDAR_TYPE.NONE){
				AddChallCompleted(challIdx);
				checkMedal(challIdx);
				
				checkNewLevel(ramp);
				
				checkNewClothes();
			} else {
				checkMedal(challIdx); 
			}
			
			if(type == EType.Skate){
				CheckNewTricksSkate();
			}else{
				CheckNewTricksBMX();
			}
		}
		if(GameprayData.SUCCESSFUL){
			rm.levels[ramp].successful = true;
			checkHS(challIdx);
		}
		// With skip true, the run's trick, rotation and bail totals are not added, but medal,
		// unlock and high-score handling still apply.
		if(!skip){
			AddTricks();
			rotation+=GameprayData.TOTAL_ROTATION;
			bailScore+=GameprayData.LOST_BAIL_SCORE;
		}
		GameprayData.CHANGED = false;
	}
	
	/// <summary>
	/// Writes every value that Load reads, using the same keys and bit layouts. Every rm list is
	/// read, so a ResourceManager must exist. _medals is created if missing so that zero counts can
	/// be written.
	/// </summary>
	public void Save(){	
		if(_medals == null){
			_medals = new int[6];
		}
		int gen = 0;
		int spec = 0;
		int trophies = 0;
		int sLevels = 0;
		int bLevels = 0;
		int bParts = 0;
		int sParts = 0;
		int sSuccess = 0;
		int tSkate = 0;
		int tSkateRot = 0;
		int tSkateTweaks = 0;
		int tBMX = 0;
		int tBMXRot = 0;
		int tBMXTweaks = 0;
		
		PlayerPrefs.SetInt("Language",(int)_lang);
		PlayerPrefs.SetFloat("MusicVol",_musicVol);
		PlayerPrefs.SetFloat("SoundFXVol",_soundFXVol);
		PlayerPrefs.SetInt("MusicToggle",_musicToggle);
		PlayerPrefs.SetInt("SoundFXToggle",_soundFXToggle);
		PlayerPrefs.SetInt("Credits",_credits);
		PlayerPrefs.SetInt("MaxRotationSkate",_maxRotationSkate);
		PlayerPrefs.SetInt("MaxRotationBMX",_maxRotationBMX);
		
		PlayerPrefs.SetInt("NumTSkate", _numTSkate);
		PlayerPrefs.SetInt("NumTBMX", _numTBMX);
		PlayerPrefs.SetInt("Rotation", _rotation);
		PlayerPrefs.SetInt("BailScore", _bailScore);
		
		PlayerPrefs.SetInt("BestScoreBMX",bestScoreBMX);
		PlayerPrefs.SetInt("BestScoreSkate",bestScoreSkate);
		
		PlayerPrefs.SetInt("BestTrickBMX",_bestTrickBMX);
		PlayerPrefs.SetInt("BestTrickSkate",_bestTrickSkate);
		
		PlayerPrefs.SetInt("MegasSkate",_megasSkate);
		PlayerPrefs.SetInt("MegasBMX",_megasBMX);

		
		PlayerPrefs.SetInt("TOTricks",_skateTOTricks);
		PlayerPrefs.SetInt("GrabTricks",_skateAirTricks);
		PlayerPrefs.SetInt("TGrabTricks",_skateTweakTricks);
		
		PlayerPrefs.SetInt("AirTricks",_bmxAirTricks);
		PlayerPrefs.SetInt("TAirTricks",_bmxTweakTricks);

		PlayerPrefs.SetInt("BBronze",_medals[3]);
		PlayerPrefs.SetInt("BSilver",_medals[4]);
		PlayerPrefs.SetInt("BGold",_medals[5]);
		
		PlayerPrefs.SetInt("SBronze",_medals[0]);
		PlayerPrefs.SetInt("SSilver",_medals[1]);
		PlayerPrefs.SetInt("SGold",_medals[2]);		
			
		PlayerPrefs.SetInt("ChallClearedBMX",_challClearedBMX);
		PlayerPrefs.SetInt("ChallClearedSkate",_challClearedSkate);
			
		PlayerPrefs.SetFloat("HeightAchieved",_height);
		PlayerPrefs.SetString("BestScoreRampBMX",_bestScoreRampBMX);
		PlayerPrefs.SetString("BestScoreRampSkate",_bestScoreRampSkate);
		
		PlayerPrefs.SetString("BestTrickNameBMX",_bestTrickNameBMX);
		PlayerPrefs.SetString("BestTrickNameSkate",_bestTrickNameSkate);
		
		
		// Achievements go into two masks, one for each half of the list, each counted from bit 0.
		// Load reads them back with the same split.
		int ach=0;
		int aux=0;
		for(int i=0;i<Global.NUMACHIEV/2;i++){
			if(rm.achievements[i].unlocked){
				ach |= (int)Math.Pow(2,aux);
				Debug.Log("A1 "+aux);
				Debug.Log("SAVING aCHIEV");
			}
			aux++; 
		}
		PlayerPrefs.SetInt("Achievements1",ach);
		ach=0;
		aux=0;
		for(int i=Global.NUMACHIEV/2;i<Global.NUMACHIEV;i++){
			if(rm.achievements[i].unlocked){
				ach |= (int)Math.Pow(2,aux);
				Debug.Log("A2 "+aux);
				Debug.Log("SAVING aCHIEV");
			}
			aux++; 
		}
		PlayerPrefs.SetInt("Achievements2",ach);
		
		for(int i=0;i<rm.tricksSkate.Count;i++){
			if(_rm.tricksSkate[i].unlocked){
				tSkate |= (int)Math.Pow(2,i);
			}
		}
		for(int i=0;i<rm.rotationSkate.Count;i++){
			if(_rm.rotationSkate[i].unlocked){
				tSkateRot |= (int)Math.Pow(2,i);
			}
		}
		for(int i=0;i<rm.tricksBMX.Count;i++){
			if(_rm.tricksBMX[i].unlocked){
				tBMX |= (int)Math.Pow(2,i);
			}
		}
		for(int i=0;i<rm.rotationBMX.Count;i++){
			if(_rm.rotationBMX[i].unlocked){
				tBMXRot |= (int)Math.Pow(2,i);
			}
		}
		
		PlayerPrefs.SetInt("TSkate",tSkate);
		PlayerPrefs.SetInt("TSkateRot",tSkateRot);
		PlayerPrefs.SetInt("TSkateTweaks",tSkateTweaks);

		PlayerPrefs.SetInt("TBMX",tBMX);
		PlayerPrefs.SetInt("TBMXRot",tBMXRot);
		PlayerPrefs.SetInt("TBMXTweaks",tBMXTweaks);
		// Same name and range pairs as in Load, so each block is saved into the keys Load reads
		// from.
		SaveChallenge("woodward_west_skate",1,10);
		SaveChallenge("woodward_west_bmx",11,20);
		SaveChallenge("woodward_east_skate",21,30);
		SaveChallenge("woodward_east_bmx",31,40);
		
		SaveChallenge("times_square_skate",41,50);
		SaveChallenge("times_square_bmx",51,60);
		SaveChallenge("zurich_skate",61,70);
		SaveChallenge("zurich_bmx",71,80);
		
		SaveChallenge("mexico_skate",81,90);
		SaveChallenge("mexico_bmx",91,100);
		
		SaveChallenge("brasil_skate",101,110);
		SaveChallenge("brasil_bmx",111,120);
		
		SaveChallenge("santiago_skate",121,130);
		SaveChallenge("santiago_bmx",131,140);
		
		SaveChallenge("staples_center_skate",141,150);
		SaveChallenge("staples_center_bmx",151,160);
		
		SaveChallenge("eco_cup_skate",161,170);
		SaveChallenge("eco_cup_bmx",171,180);
		
		SaveChallenge("china_skate",181,190);
		SaveChallenge("china_bmx",191,200);
		
		// The halves of rm.parts are saved to separate masks, which mirrors the loop in Load.
		int idx=0;
		for(int i=0;i<Global.NUMPARTS/2;i++){
			if(_rm.parts[i].unlocked){
				bParts |= (int)Math.Pow(2,idx);
			}
			idx++;
		}
		PlayerPrefs.SetInt("Parts_BMX",bParts);
		
		bParts = 0;
		idx=0;
		for(int i=Global.NUMPARTS/2;i<Global.NUMPARTS;i++){
			if(_rm.parts[i].unlocked){
				bParts |= (int)Math.Pow(2,idx);
			}
			idx++;
		}
		PlayerPrefs.SetInt("Parts_Skate",bParts);
		
		
		// Load treats a zero value here as no stored profile.
		for(int i=0;i<Global.NUMGEN;i++){
			if(_rm.resources[i].unlocked){
				gen |= (int)Math.Pow(2,i);
			}
		}
		PlayerPrefs.SetInt("Gen",gen);
		for(int i=0;i<Global.NUMSPEC;i++){
			if(_rm.resources[Global.NUMGEN+i].unlocked){
				spec |= 1 << i;
			}
		}
		PlayerPrefs.SetInt("Spec",spec);
		spec = 0;
		for(int i=0;i<Global.NUMADDSPEC1;i++){
			if(_rm.resources[Global.NUMGEN+Global.NUMSPEC+i].unlocked){
				spec |= (int)Math.Pow(2,i);
			}
		}
		PlayerPrefs.SetInt("ASpec",spec);

		for(int i=0;i<_rm.trophies.Count;i++){
			if(_rm.trophies[i].unlocked){
				trophies |= (int)Math.Pow(2,i);				
			}
		}
		PlayerPrefs.SetInt("Trophies",trophies);
		

		// Each level contributes bit i to three masks, which are read back in the same order in
		// Load.
		for(int i=0;i<_rm.levels.Count;i++){
			if(_rm.levels[i].unlocked){
				sLevels |= (int)Math.Pow(2,i);
			}
			
			if(_rm.levels[i].unlockedBMX){
				bLevels |= (int)Math.Pow(2,i);
			}
			
			if(_rm.levels[i].successful){
				sSuccess |= (int)Math.Pow(2,i);
			}
		}
		PlayerPrefs.SetInt("LevelsSucc",sSuccess);
		PlayerPrefs.SetInt("Levels_Skate",sLevels);
		PlayerPrefs.SetInt("Levels_BMX",bLevels);
		
		
        PlayerPrefs.SetString("charType", _charType);
		PlayerPrefs.SetString("eyes", _eyes);
		PlayerPrefs.SetString("face", _face);
		PlayerPrefs.SetString("hair", _hair);
		
		PlayerPrefs.SetString("helmet", _helmet);
		PlayerPrefs.SetString("helmetId", _helmetId);

		PlayerPrefs.SetString("torso", _torso);
		PlayerPrefs.SetString("torsoId", _torsoId);
		
		PlayerPrefs.SetString("shoe", _shoe);
		PlayerPrefs.SetString("shoesId", _shoesId);

		PlayerPrefs.SetString("pads", _pads);
		
		
		PlayerPrefs.SetInt("isMale",_isMale?1:0);
		
		
		PlayerPrefs.SetString("leg", _leg);
		PlayerPrefs.SetString("legId", _legId);

		PlayerPrefs.SetInt("type", (int)_type);
		
		PlayerPrefs.SetString("skateboard", _skateBoard);
		PlayerPrefs.SetString("skategrip", _skateGrip);
		PlayerPrefs.SetString("skatewheels", _skateWheels);
		
		PlayerPrefs.SetString("bmxframe", _bmxFrame);
		PlayerPrefs.SetString("bmxmisc", _bmxMisc);
		PlayerPrefs.SetString("bmxwheels", _bmxWheels);
		
		PlayerPrefs.SetString("name", _name);
	}

	/// <summary>
	/// Sums the "&lt;id&gt;_score" keys of every challenge, and missing keys count as 0. The same
	/// key form is read in checkHS, while SaveChallenge writes under "name_0j_score".
	/// </summary>
	public int getTHS(){
		int ret = 0;
		foreach(ResourceChallenge r in rm.challenges){
			ret +=PlayerPrefs.GetInt(r.id+"_score",0);
		}
		return ret;
	}
	
	/// <summary>
	/// Counts the ramps unlocked for the current discipline, using unlockedBMX for BMX and unlocked
	/// for skate.
	/// </summary>
	public int CheckUnlockedMR(){
		int cont = 0;
		if(type == EType.BMX){
			foreach(ResourceLevel r in rm.levels){
				if(r.unlockedBMX) cont ++;
			}
		}else{
			foreach(ResourceLevel r in rm.levels){
				if(r.unlocked)cont ++;
			}
		}
		return cont;
	}
	
	public HashSet<string> GetUnlockedTricks(){
		if(_type==EType.Skate)
			return GetUnlockedTricks(rm.tricksSkate);
		else
			return GetUnlockedTricks(rm.tricksBMX);
	}
	
	/// <summary>
	/// Stops at the first locked trick, so only the unlocked run at the start of the list is
	/// returned. For locked states [unlocked, unlocked, locked, unlocked], the set holds the first
	/// two ids.
	/// </summary>
	public HashSet<string> GetUnlockedTricks(List <ResourceTrick> rList){
		HashSet<string> ret = new HashSet<string>();
		foreach(ResourceTrick t in rList){
			if(t.unlocked)
				ret.Add(t.id);
		else
			break;
		}
		return ret;
	}

	/// <summary>
	/// Returns the rotation limit of the current discipline.
	/// </summary>
	public int GetRotation(){
		if(_type==EType.Skate)
			return _maxRotationSkate;
		else
			return _maxRotationBMX;
	}
	
	
	/// <summary>
	/// The challenge's high score is reloaded from its "&lt;id&gt;_score" key and then raised to
	/// the run score if that is higher. Height and the per-discipline best score and best combo
	/// follow the same rule. Because the test is strict, a tie keeps the earlier record and its
	/// ramp or trick name.
	/// </summary>
	public void checkHS(int chall){
		_rm.challenges[chall].highScore = UnityEngine.PlayerPrefs.GetInt(_rm.challenges[chall].id+"_score",0);
		_rm.challenges[chall].highScore = _rm.challenges[chall].highScore < GameprayData.GAME_SCORE? GameprayData.GAME_SCORE:_rm.challenges[chall].highScore;
		_height=_height<GameprayData.MAXIMUM_ACHIEVED_HEIGHT?GameprayData.MAXIMUM_ACHIEVED_HEIGHT:_height;

		if(type == EType.Skate){
			if(_bestScoreSkate < GameprayData.GAME_SCORE){
				_bestScoreSkate = GameprayData.GAME_SCORE;
				_bestScoreRampSkate = GameprayData.RAMP_NAME;
			}
			if(_bestTrickSkate < GameprayData.BEST_COMBO){
				_bestTrickSkate = GameprayData.BEST_COMBO;
				_bestTrickNameSkate = GameprayData.BEST_COMBO_NAME;
			}
		} 
		else if(type == EType.BMX){
			if(_bestScoreBMX < GameprayData.GAME_SCORE){
				_bestScoreBMX = GameprayData.GAME_SCORE;
				_bestScoreRampBMX = GameprayData.RAMP_NAME;
			}
			if(_bestTrickBMX < GameprayData.BEST_COMBO){
				_bestTrickBMX = GameprayData.BEST_COMBO;
				_bestTrickNameBMX = GameprayData.BEST_COMBO_NAME;
			}
		}
	}
	
	/// <summary>
	/// BMX has no takeoff counter, so NUMBER_TAKEOFFS counts only for skate runs.
	/// </summary>
	public void AddTricks(){
		if(_type == EType.Skate){
			_skateTOTricks+=GameprayData.NUMBER_TAKEOFFS;
			_skateAirTricks+=GameprayData.NUMBER_GRABS;
			_skateTweakTricks+=GameprayData.NUMBER_TWEAKS;
		}else{
			_bmxAirTricks+=GameprayData.NUMBER_GRABS;
			_bmxTweakTricks+=GameprayData.NUMBER_TWEAKS;
		}
	}
	
	/// <summary>
	/// Megas grow by the numeric value of the challenge's challType. A type with value 3 adds 3 to
	/// the current discipline.
	/// </summary>
	public void AddChallCompleted(int chall){
		if(_type == EType.Skate){
			_challClearedSkate++;
			_megasSkate+=(int)rm.challenges[chall].challType;
		}else{
			_challClearedBMX++;
			_megasBMX+=(int)rm.challenges[chall].challType;
		}
	}
	
	/// <summary>
	/// Stored as an int under "type". The values matter: checkNewLevel multiplies by them, so Skate
	/// (0) gives offset 0 and BMX (2) gives offset NUMCHALLRAMP.
	/// </summary>
	public enum EType:byte{BMX=2,Skate=0}
}
