/*
 * Runs a 3D main menu where a horizontal swipe turns the camera between corner targets and a tap
 * flies the camera into a submenu. Touches from the main camera and a GUI camera arrive through
 * the HandleInput overrides. Taps become SendMessage calls on the MenuManager, named by joining a
 * prefix, the current EMENU name and the collider name. Each corner owns two buttons at
 * _menuButs[corner*2] and [corner*2+1]. LateUpdate fades the current pair in and the previous pair
 * out, and buttons with new content shake through a coroutine. ReturnToCenter undoes enterMenu.
 */
using System;
using System.Collections;
using Object=UnityEngine.Object;

using UnityEngine;

/// <summary>
/// Handles the input for the main menu.
/// Handles the interactions with the player while navigating the menus.
/// </summary>
public class InputHandlerMenu : InputHandlerManager {
    /// <summary>
    /// Represents the menus in the game: The main menu and other menus accessible by clicking on the corresponding
    /// polygon.
    /// </summary>
    public enum EMENU {
        /// <summary>
        /// Values are parsed case-insensitively from tapped object names and built into message
        /// names. Their order matters: (int) of a value indexes _menuPos, and Back routing compares
        /// against challenge.
        /// </summary>
        play,
        trophies,
        trickology,
        theater,
        gamedata,
        sound,
        customize,
        workshop,
        challenge,
        menu,
        inChall,
        trophs,
        achievs,
        store,
        progress,
        pro,
        credits,
        buying,
    }

    public Color glowColor;
    /// <summary>
    /// Per-axis amplitude of the random jitter that StartShake applies.
    /// </summary>
    public Vector3 glowShake = new Vector3(0.008f, 0.008f, 0.008f);
    public float glowTime = 1.5f;
    public float shakeTime = 50f;

    /// <summary>
    /// Swipes wrap around _corners.Length, so _menuButs needs two entries per corner. _menuPos
    /// holds one camera pose per EMENU value, in enum order.
    /// </summary>
    public Transform[] _corners;
    public Transform[] _menuButs;
    public Transform[] _menuPos;
    public MenuManager _menu;
    public float RotateSeconds;
    public new float fieldOfView;
    /// <summary>
    /// Touch travel below this counts as a tap rather than a swipe, and checkDir zeroes any axis
    /// that moved less.
    /// </summary>
    public float minMovementDistance;
    public float cameraMovementSpeed;
    public float MoveTime;
    /// <summary>
    /// Seconds after a swipe before _rotating clears and the next swipe is accepted.
    /// </summary>
    public float StopMove;
    public float FadeTime;
    /// <summary>
    /// Last direction from checkDir; each component is -1, 0 or 1.
    /// </summary>
    public Vector2 _dir = Vector2.zero;

    private EMENU _emenu = EMENU.menu;

    public new bool rotating {
        get {
            return _rotating;
        }
    }

    public EMENU menu {
        get {
            return _emenu;
        }
        set {
            _emenu = value;
        }
    }

    public new TouchPhase touch {
        get {
            return _touch;
        }
    }

    public GameObject hitGO { get { return _hitGO; } }

    private Vector3 _centerPos;
    private int _currBut;
    private float _fadeVal;
    private bool _rotating;
    private int _oldBut;
    /// <summary>
    /// -1 means no corner pair is fading in, or out, respectively.
    /// </summary>
    private int _fadingIn = -1;
    private int _fadingOut = -1;
    private int _corner;
    private int _oldCorner;
    private Vector2 _oldTouchPos = Vector2.zero;
    public string GUIInitCollider;
    public float _touchTime;
    public float _releaseTime;
    private String _mthdName;
    private String _hit;
    private GameObject _hitGO;
    
    // Use this for initialization
    void Start () {
        mainCamera.fov = fieldOfView;
        _centerPos = mainCamera.transform.position;
        _corner = 0;
    }
    private void LateUpdate() {
        // Fade-in pauses while its corner is current and a submenu is open, so it does not fight
        // the fade-out that enterMenu starts. Only the first button's alpha is checked for
        // completion.
        if(_fadingIn != -1 && !(_fadingIn == _corner && _emenu!=EMENU.menu)) {
            iTween.FadeUpdate(_menuButs[_fadingIn * 2].gameObject, 1, FadeTime);
            iTween.FadeUpdate(_menuButs[_fadingIn * 2 + 1].gameObject, 1, FadeTime);
            if(_menuButs[_fadingIn * 2].GetComponent<MeshRenderer>().material.color.a > 0.99f) {
                _fadingIn = -1;
            }
        }
        if(_fadingOut != -1) {
            // A pair that became current again on the main menu is not faded out.
            if(_fadingOut != _corner || _emenu != EMENU.menu)
            {
                iTween.FadeUpdate(_menuButs[_fadingOut * 2].gameObject, 0, FadeTime);
                iTween.FadeUpdate(_menuButs[_fadingOut * 2 + 1].gameObject, 0, FadeTime);
                if (_menuButs[_fadingOut * 2].GetComponent<MeshRenderer>().material.color.a < 0.01f)
                {
                    SwitchActive(_fadingOut * 2, false);
                    SwitchActive(_fadingOut * 2 + 1, false);
                    _fadingOut = -1;
                }
            }
        }
    }

    IEnumerator waitForLook () {
        yield return new WaitForSeconds(FadeTime);

    }

    /// <summary>
    /// Stops the corner's shake and tweens before fading it out, so leftover motion does not carry
    /// into the submenu. The camera then flies to the pose indexed by the menu's enum value.
    /// </summary>
    private void enterMenu() {
        _currBut = (int)_emenu;
        StopCoroutine("ShakeObjectAux");
        iTween.Stop(_menuButs[_corner*2].gameObject);
        iTween.Stop(_menuButs[_corner*2+1].gameObject);
        addToFade(_corner,0);
        iTween.Stop(mainCamera.gameObject);
        iTween.MoveTo(mainCamera.gameObject, _menuPos[_currBut].position, MoveTime);
        StartCoroutine("DisableHL");

        iTween.RotateTo(mainCamera.gameObject, _menuPos[_currBut].rotation.eulerAngles, MoveTime);
    }

    /// <summary>
    /// Hides the highlight and messages during the flight and shows them again after MoveTime plus
    /// a per-menu adjustment. With MoveTime 2, workshop waits 3 s and play waits 1.6 s. It is
    /// started by name so ReturnToCenter can stop it.
    /// </summary>
    private IEnumerator DisableHL()
    {
        _menu.highLight.active = false;
        _menu.SSkate.active = false;
        _menu.SBMX.active = false;
        _menu.message.active = false;
        float off = 0;
        if(this._emenu == EMENU.workshop){
            off = 1;
        }else if(this._emenu == EMENU.play || this._emenu == EMENU.trophies){
            off = -0.4f;
        }else if(this._emenu == EMENU.gamedata){
            off = -0.7f;
        }
        yield return new WaitForSeconds(MoveTime+off);
        turnOn();
    }
    private void turnOn(){
        _menu.highLight.active = true;
        if (_menu.ppr.type == PlayerPreferencesRevamp.EType.Skate)
        {
            _menu.SSkate.active = true;
        }
        else
        {
            _menu.SBMX.active = true;
        }
        _menu.message.active = true;
    }
    /// <summary>
    /// On the main menu, tapping an object named "play" sends "Touchmenuplay" and then switches
    /// _emenu to play. Names that are not enum values throw ArgumentException, which is caught,
    /// leaving _emenu unchanged after the message is sent.
    /// </summary>
    private void doTouch(RaycastHit hit, bool val) {
        _hitGO = hit.collider.gameObject;
        _hit = hit.transform.name;
       _mthdName = "Touch" + _emenu + _hit;
        Debug.Log(_mthdName);
        try {
            _menu.SendMessage(_mthdName, val, SendMessageOptions.DontRequireReceiver);

            //switch menu buttons, persistent across menu navigation
            if (_emenu == EMENU.menu)
            {
                _emenu = (EMENU)Enum.Parse(typeof(EMENU), hit.transform.name, true);
                enterMenu();

            }
        }
        catch (ArgumentException) { } //the string is not a part of EMENU enum
    }
    /// <summary>
    /// After 0.3 s, if the corner is no longer current, it clears _fadingOut, restores full alpha
    /// for the next fade-in and deactivates both buttons.
    /// </summary>
    private IEnumerator FadeOut (int idx) {
        yield return new WaitForSeconds(0.3f);
        if(_corner != idx) {
            _fadingOut = -1;
            snapColor(idx*2,1);
            SwitchActive(idx*2,false);
            SwitchActive(idx*2+1,false);
        }
    }

    /// <summary>
    /// On activation, the language enum value selects the sprite animation. Only buttons 0, 1, 6
    /// and 7 have new-content checks.
    /// </summary>
    private void SwitchActive(int i, bool val) {
        _menuButs[i].gameObject.SetActiveRecursively(val);
        if(val)
        {
            _menuButs[i].GetComponent<PackedSprite>().PlayAnim((int)_menu.ppr.language);
            if ((i == 0 || i == 1 || i == 6 || i == 7)) //only verify and announce new stuff when activating
            {
                LightUpNewStuff(i);
            }
        }
    }

    private void TurnOffNewStuff(int i)
    {
        Transform trans = _menuButs[i];
        StopCoroutine("ShakeObjectAux");
        iTween.Stop(trans.gameObject);
    }
              
    public void LightUpNewStuff(int i)
    {
        // Calls LUNS0, LUNS1, LUNS6 or LUNS7 by name.
        Invoke("LUNS" + i, 0f);
    }
                    
    public void LightUpCorner()
    {
        // Stops any shake first, so a button that no longer has new content stops moving before
        // the checks rerun for the current pair.
        StopCoroutine("ShakeObjectAux");
        iTween.Stop(_menuButs[_corner * 2].gameObject);
        iTween.Stop(_menuButs[_corner * 2 + 1].gameObject);
        LightUpNewStuff(_corner * 2);
        LightUpNewStuff(_corner * 2 + 1);
    }


    /// <summary>
    /// Shakes button i if any newStuff flag from j to k inclusive is set, stopping at the first
    /// match; LUNS(6, 2, 5) checks flags 2 through 5.
    /// </summary>
    private void LUNS(int i, int j, int k)
    {
        for (int fe = j; fe <= k; fe++)
        {
            if (Global.playerPrefsRevamp.newStuff[fe])
            {
                Transform trans = _menuButs[i];
                StartShake(trans.gameObject);
                return;
            }
        }
    }
    private void LUNS(int i, int ii)
    {
        Transform trans = _menuButs[i];
        if (Global.playerPrefsRevamp.newStuff[ii])
            StartShake(trans.gameObject);
    }

    private void LUNS1()
    {
        // The newStuff index depends on whether the player profile is Skate or BMX.
        if (_menu.ppr.type == PlayerPreferencesRevamp.EType.Skate)
            LUNS(1, 14);
        else LUNS(1,15);

        LUNS(1,16);//friends trophies
    }
    private void LUNS0() {
        if (_menu.ppr.type == PlayerPreferencesRevamp.EType.Skate)
            LUNS(0, 12);
        else LUNS(0,13);
    }
    private void LUNS6()
    {
        if (_menu.ppr.type == PlayerPreferencesRevamp.EType.Skate)
            LUNS(6, 0);
        else LUNS(6, 1);
        
        LUNS(6, 2, 5);
    }
    private void LUNS7()
    {
        if (_menu.ppr.type == PlayerPreferencesRevamp.EType.Skate)
            LUNS(7, 9, 11);
        else LUNS(7, 6, 8);
        
    }

    /// <summary>
    /// StartCoroutine by name accepts a single argument, so the parameters are packed into an
    /// array. Starting it by name lets StopCoroutine("ShakeObjectAux") stop every running shake.
    /// </summary>
    public void ShakeObject(GameObject obj, Vector3 direction, float duration, float interval,
                           bool loop, float waitBeforeStart)
    {
        object[] oo = new object[6];
        oo[0] = obj;
        oo[1] = direction;
        oo[2] = duration;
        oo[3] = interval;
        oo[4] = loop;
        oo[5] = waitBeforeStart;
        
        StartCoroutine("ShakeObjectAux", oo);
    }

    public void StartShake(GameObject g)
    {
        // loop is true, so the shake continues until it is stopped by name.
        ShakeObject(g, glowShake, 20f, 0.01f, true, 0f);
    }
    public void StartShake(GameObject g, float time)
    {
        ShakeObject(g, glowShake, 20f, 0.01f, true, time);
    } 
    /// <summary>
    /// idx must be the first index of a pair; both buttons get white at the given alpha.
    /// </summary>
    private void snapColor(int idx,float alpha)
    {
        Color c = new Color(1,1,1,alpha);
        _menuButs[idx].GetComponent<MeshRenderer>().material.color = c;
             
        _menuButs[idx+1].GetComponent<MeshRenderer>().material.color = c;
    }
    private void addToFade(int corner, float alpha) {
        // Alpha 0 marks the corner as fading out and schedules FadeOut's hard deactivation. Any
        // other alpha sets the fade-in target to _corner, not to the argument, and first schedules
        // removal of an unfinished fade-in of a different corner.
        if(alpha == 0) {
            _fadingOut = corner;
                StartCoroutine(FadeOut(corner));
        } else {
            if (_fadingIn != -1 && _fadingIn != _corner)
            {
                StartCoroutine(FadeOut(_fadingIn));
            }
            _fadingIn = _corner;
        }
    }
    
       
        /// <summary>
        /// Each interval it toggles the object between a fresh random offset and the position
        /// captured at start.
        /// </summary>
        private IEnumerator ShakeObjectAux(object[] oo) {
            GameObject obj = (GameObject) oo[0];
            Vector3 direction = (Vector3) oo[1];
            float duration = (float) oo[2];
            float interval = (float) oo[3];
            bool loop = (bool) oo[4];
            float waitBeforeStart = (float) oo[5];
            float startTime;

            startTime = Time.realtimeSinceStartup;

            // Absolute values keep each Random.Range minimum at or below its maximum.
            direction = new Vector3(Mathf.Abs(direction.x), Mathf.Abs(direction.y), Mathf.Abs(direction.z));
            Vector3 offset = new Vector3(UnityEngine.Random.Range(-direction.x, direction.x), 
                                         UnityEngine.Random.Range(-direction.y, direction.y), 
                                         UnityEngine.Random.Range(-direction.z, direction.z));
            bool alreadySwitched = true;
            Vector3 originalPos = obj.transform.position;
            // With loop true, the loop never ends by time. The reset after it runs only when time
            // runs out with loop false.
            while (Time.realtimeSinceStartup <= startTime + duration || loop) {
                yield return new WaitForSeconds(interval);

                if (alreadySwitched) {
                    offset = new Vector3(UnityEngine.Random.Range(-direction.x, direction.x), UnityEngine.Random.Range(-direction.y, direction.y), UnityEngine.Random.Range(-direction.z, direction.z));
                    obj.transform.position += offset;
                    alreadySwitched = false;
                } else {
                    obj.transform.position = originalPos;
                    alreadySwitched = true;
                }
            }

            obj.transform.position = originalPos;
        }
        
        /// <summary>
        /// This method handles the touches on the screen.
        /// </summary>
        /// <param name="id">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="pos">
        /// A <see cref="Vector2"/>
        /// </param>
        /// <param name="hit">
        /// A <see cref="RaycastHit"/>
        /// </param>
        public override void HandleInputBegin(int id, Vector2 pos, RaycastHit hit) {
            
            // Stores the start point that HandleInputMove and HandleInputEnd measure against.
            _touchPos = pos;

        }
        public override void HandleInputBeginGUI(int id, Vector2 pos, RaycastHit hit) {
            _guiTouchPos = pos;
            _oldTouchPos = pos;
            _touchTime = Time.time;
            GUIInitCollider = hit.collider.name;
            if(_emenu == EMENU.trickology) {
              // Stops the trick menu's tween so the drag can take over its position.
              iTween.Stop(_menu.TrickMenu);
            }
        }
        public override void HandleInputMoveGUI(int id, Vector2 pos, RaycastHit hit) {
            // Distance is measured from where the GUI touch began, not from the previous move
            // event.
            if(_touch == TouchPhase.Stationary || Vector2.Distance(pos,_guiTouchPos)<minMovementDistance) {
                return;
            }
            checkDir(pos,_guiTouchPos);
            _oldTouchPos = pos;
            _menu.SendMessage("GUImove"+_emenu + hit.collider.name,_dir,SendMessageOptions.DontRequireReceiver);
        }
        /// <summary>
        /// Returns the sign of travel per axis from touch to p, zeroing small moves: start (100,
        /// 100), p (140, 105) and threshold 10 give (1, 0).
        /// </summary>
        private Vector2 checkDir(Vector2 p, Vector2 touch) {
            int x = touch.x > p.x ? -1 : 1;
            int y = touch.y > p.y ? -1 : 1;
            if(Math.Abs(touch.x-p.x) < minMovementDistance) {
                x = 0;
            }
            if(Math.Abs(touch.y-p.y) < minMovementDistance) {
                y = 0;
            }
            _dir = new Vector2(x,y);
            return _dir;
        }
        public IEnumerator WaitForRotate() {
            yield return new WaitForSeconds(StopMove);
            _rotating = false;
        }
        public override void HandleInputMove(int id, Vector2 pos, RaycastHit hit) {
            // _oldTouchPos is set to _touchPos on the first accepted move, so one drag turns the
            // camera at most one step.
            if(_touchPos == _oldTouchPos || _rotating || Vector2.Distance(pos, _touchPos)<minMovementDistance){
                return;
            }
            _oldTouchPos = _touchPos;
            if(_emenu == EMENU.menu) {
                _oldCorner = _corner;
                _rotating = true;
                // Swiping left advances to the next corner and swiping right goes back, both
                // wrapping; with four corners, corner 3 swiped left becomes 0.
                if(pos.x < _touchPos.x) {
                    if(_corner == _corners.Length-1) {
                        _corner = 0;
                    }else {
                        _corner++;
                    }
                }else if(pos.x > _touchPos.x) {
                    if(_corner == 0) {
                        _corner = _corners.Length-1;
                    }else {
                        _corner--;
                    }
                }else {
                    return;
                }
            // Stops the shake on the old pair, but only for the button indices that have
            // new-content checks.
            int off = _oldCorner*2;
                if((off == 0 || off == 1 || off == 6 || off == 7))
                {
                  TurnOffNewStuff(off);
                }
                off++;
                if ((off == 0 || off == 1 || off == 6 || off == 7))
                {
                    TurnOffNewStuff(off); 
                }
                // Activates the new pair, fades it in and fades the old pair out, then turns the
                // camera. _rotating blocks swipes until WaitForRotate clears it.
                SwitchActive(_corner*2,true);
                SwitchActive(_corner*2+1,true);
                addToFade(_corner,1);
                addToFade(_oldCorner,0);
                iTween.LookTo(mainCamera.gameObject, _corners[_corner].position,RotateSeconds);
                StartCoroutine(WaitForRotate());
            }
        }
        public override void HandleInputEndGUI(int id, Vector2 pos, RaycastHit hit) {
            _releaseTime = Time.time;
            _guiEndPos = pos;
            // Drags count as taps only on the collider named CFD2.
            if(Vector2.Distance(pos,_guiTouchPos) > minMovementDistance && !hit.collider.name.Equals("CFD2")) {
                return;
            }
            checkDir(pos,_guiTouchPos);

            RaycastHit h;
            // The new raycast decides only whether routing happens; routing uses the hit passed
            // in.
            if (Physics.Raycast(guiCamera.ScreenPointToRay(pos), out h, RAY_DISTANCE)) {
                Debug.Log(hit.collider.name + " " + _emenu);
                _hitGO = hit.collider.gameObject;
_hit = _hitGO.name;
                if(hit.collider.name.Equals("Back")) {
                    _menu.StopMessage();
                    _menu.PlaySound("SELECT", false);
                    // Menus from challenge onward get a specific message, such as "Backstore";
                    // earlier ones share BackGeneric.
                    if(_emenu >= EMENU.challenge){
                        _menu.SendMessage(hit.collider.name+_emenu, SendMessageOptions.DontRequireReceiver);
                    }else{
                        _menu.SendMessage("BackGeneric", SendMessageOptions.DontRequireReceiver);
                    }
                } else if(hit.collider.name.StartsWith("chall")){
                    _menu.SendMessage("StartChallenge",SendMessageOptions.DontRequireReceiver);
                }
                else if(_hitGO.transform.parent.name.Equals("Link")){
                    _menu.SendMessage("WatchVideo",SendMessageOptions.DontRequireReceiver);
                }else {
                    _menu.SendMessage(hit.collider.name,SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        /// <summary>
        /// This method handles the releasing of a touch point.
        /// </summary>
        /// <param name="id">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="pos">
        /// A <see cref="Vector2"/>
        /// </param>
        /// <param name="hit">
        /// A <see cref="RaycastHit"/>
        /// </param>
        public override void HandleInputEnd(int id, Vector2 pos, RaycastHit hit) {
            // Only taps, ending within the threshold of the start, reach doTouch.
            if(Vector2.Distance(pos,_touchPos) > minMovementDistance) {
                return;
            }
            RaycastHit h;
            if (Physics.Raycast(mainCamera.ScreenPointToRay(pos), out h, RAY_DISTANCE)) {
                doTouch(h, true);
            }
        } //end of HandleInputEnd
    /// <summary>
    /// Flies the camera back to its Start position and turns it toward the current corner. The
    /// caller clears _rotating with WaitForRotate.
    /// </summary>
    public void MoveAndRotate() {
        iTween.Stop(mainCamera.gameObject);
        iTween.MoveTo( mainCamera.gameObject, _centerPos, MoveTime);
        _rotating = true;
        Vector3 relativePos = _corners[_corner].position - _centerPos;
        Quaternion rotation = Quaternion.LookRotation(relativePos);
        iTween.RotateTo(mainCamera.gameObject, rotation.eulerAngles,RotateSeconds);
    }
    public void ReturnToCenter() {
        // Stops a pending DisableHL so it cannot toggle the highlight after returning. A message
        // such as "Touchmenuplay" with false is then sent to the submenu being left.
        StopCoroutine("DisableHL");
        _mthdName = "Touchmenu" + _emenu;
        _menu.SendMessage(_mthdName, false, SendMessageOptions.DontRequireReceiver);
        _emenu = EMENU.menu;
        turnOn();
            SwitchActive(_corner*2,true);
            SwitchActive(_corner*2+1,true);
            addToFade(_corner,1);
        MoveAndRotate();
        StartCoroutine(WaitForRotate());
        _menu.message.active = true;
        _menu.addMessage(MenuManager.EHints.Room, MenuManager.EHints.Play);
    }
}
