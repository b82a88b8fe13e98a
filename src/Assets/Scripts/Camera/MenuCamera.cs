/*
 * Runs a touch-driven 3D menu. Horizontal swipes turn the camera at its start position to face the
 * next or previous entry in _corners. A tap casts rays from the GUI camera and then the scene
 * camera, sends "Touch" plus the hit object's name to the MenuManager, and flies the camera to
 * that entry's pose in _menuPos. Each corner owns two buttons in _menuButs at indices 2*corner and
 * 2*corner+1, which are activated and faded in when the corner is faced, then faded out and
 * deactivated when it is left. _fadingIn and _fadingOut hold the corner being faded, with -1
 * meaning none, and Update advances those fades every frame.
 */
using UnityEngine;
using System.Collections;

public class MenuCamera : MonoBehaviour {
	
    private Camera _camera;
    private Vector3 _centerPos;
	private float _centerAngle;
	
    public float fieldOfView;
	
    private Vector2 _touchPos;
    private Vector3 _lastPos;
	
    public float minMovementDistance;
	
    /// <summary>
    /// Values 0 to 7 index _menuPos, while menu marks the orbiting state in which the camera faces
    /// a corner instead of a submenu.
    /// </summary>
    public enum EMENU : byte
    {
        menu = 8,
        play = 00,
        trophies = 01,
        trickology = 02,
        theater = 03,
        gamedata = 04,
        sound = 05,
        customize = 06,
        workshop = 07
    }
	
    int _currBut = 00;	
	
    private float _fadeVal = 0;
    private bool _rotating = false;
    private bool _looking = false;
    private bool _fading = false;
	
    int _oldBut;
    int _corner = 0;
    int _oldCorner;

    public Camera guiCamera;

    public MenuManager _menu;
	private string _mthdName;
    public float cameraMovementSpeed;

    private int _fadingIn = -1;
    private int _fadingOut = -1;
    public GameObject menuTitles;
	
	public float RotateSeconds;
	public Transform[] _corners;
	public Transform[] _menuButs;
	public Transform[] _menuPos;
	public float MoveTime;
	public float StopMove;
	public float FadeTime;
	private EMENU _emenu = EMENU.menu;
	
    // Use this for initialization
    void Start()
    {
        _camera = GetComponent<Camera>();
		_camera.fov = fieldOfView;
        _centerPos = _camera.transform.position;
		_corner = 0;
		_centerAngle = _camera.transform.rotation.eulerAngles.y;
    }
	
    // Update is called once per frame
    void Update()
    {
        foreach (Touch t in Input.touches)
        {
            if (t.phase == TouchPhase.Began)
            {
                TouchBeganAction(t.position);
            }
            if (t.phase == TouchPhase.Ended)
            {
                TouchEndedAction(t.position);
            }
            else if (t.phase == TouchPhase.Moved)
            {
                TouchMovedAction(t.position);
            }
        }
		
        // Fades the incoming pair up until its first button's alpha passes 0.99, then clears
        // _fadingIn.
        if ((_fadingIn != -1) && (_fadingIn != _corner || _emenu == EMENU.menu))
        {
            iTween.FadeUpdate(_menuButs[2 * _fadingIn].gameObject, 1, FadeTime);
            iTween.FadeUpdate(_menuButs[2 * _fadingIn + 1].gameObject, 1, FadeTime);
            if (_menuButs[2 * _fadingIn].GetComponent<MeshRenderer>().material.color.a > 0.99f)
            {
                _fadingIn = -1;
            }
        }
        if (_fadingOut != -1)
        {
            // A pair fades out only while it is not the faced corner or while a submenu is open.
            // Once alpha drops below 0.01, both buttons are deactivated.
            if (_fadingOut != _corner || _emenu != EMENU.menu)
            {
                iTween.FadeUpdate(_menuButs[2 * _fadingOut].gameObject, 0, FadeTime);
                iTween.FadeUpdate(_menuButs[2 * _fadingOut + 1].gameObject, 0, FadeTime);
                if (_menuButs[2 * _fadingOut].GetComponent<MeshRenderer>().material.color.a < 0.01f)
                {
                    SwitchActive(2 * _fadingOut, false);
                    SwitchActive(2 * _fadingOut + 1, false);
					_fadingOut = -1;
                }
            }
        }
    }
	
	
	
    void MoveAndRotate()
    {
        // Stopping running tweens first keeps an earlier move or rotation from fighting the new
        // ones.
        iTween.Stop(_camera.gameObject);
        iTween.MoveTo(_camera.gameObject, _centerPos, MoveTime);
		
        _rotating = true;
		
        // rotate around y axis
        Vector3 relativePos = _corners[_corner].position - _centerPos;
		
        // the second argument, upwards, defaults to Vector3.up
        Quaternion rotation = Quaternion.LookRotation(relativePos);
        iTween.RotateTo(_camera.gameObject, rotation.eulerAngles, RotateSeconds);
		
    }
	
    IEnumerator waitForLook()
    {
        yield return new WaitForSeconds(FadeTime);
        _looking = false;
    }
	
    void TouchBeganAction(Vector2 pos)
    {
        _touchPos = pos;
    }
	
	
    void TouchEndedAction(Vector2 pos)
    {
        // A release farther than minMovementDistance from the touch start counts as a swipe, not a
        // tap.
        if ((Vector2.Distance(pos, _touchPos) > minMovementDistance))
        {
            return;
        }
		
        // Construct a ray from the current touch coordinates
        Ray sceneRay = _camera.ScreenPointToRay(pos);
        Ray hudRay = guiCamera.ScreenPointToRay(pos);
        RaycastHit hit;
        bool hitHud = false;
        bool hitScene = false;
        // The || short-circuits, so when the HUD ray hits, the scene ray is never cast, hitScene
        // stays false and _emenu is left unchanged.
        if ((hitHud = Physics.Raycast(hudRay, out hit, 150)) || (hitScene = Physics.Raycast(sceneRay, out hit, 150)))
        {
			if (hitScene)
			{
				// The hit object's name must match an EMENU name, ignoring case, or Enum.Parse
				// throws.
				_emenu = (EMENU)System.Enum.Parse(typeof(EMENU), hit.transform.name, true);
			}
            _mthdName = "Touch" + hit.transform.name;
            _menu.SendMessage(_mthdName, true);
            enterMenu();
            Debug.Log(_mthdName);
        }
    }
	
    void TouchMovedAction(Vector2 pos)
    {
        // _touchPos is not updated while dragging. Once WaitForRotate clears _rotating, a
        // continuing drag is measured from the original touch again and can turn another corner.
        if (_rotating || (Vector2.Distance(pos, _touchPos) < minMovementDistance))
        {
            return;
        }
		
        if (_emenu == EMENU.menu)
        {
            _oldCorner = _corner;
            _rotating = true;
			
            // Dragging left moves to the next corner and dragging right moves back, and both wrap
            // around _corners.
            if (pos.x < _touchPos.x)
            {
                // Corner Right
                if (_corner == _corners.Length - 1)
                    _corner = 0;
                else
                    _corner++;
            }
            else if (pos.x > _touchPos.x)
            {
                // left
                if (_corner == 0)
                {
                    _corner = _corners.Length - 1;
                }
                else
                {
                    _corner--;
                }
            }
            else
            {
                return;
            }
			
            // Activates the new pair before fading it in, then schedules the old corner to fade
            // out.
            SwitchActive(2 * _corner, true);
            SwitchActive(2 * _corner + 1, true);
			addToFade(_corner, 1);
			addToFade(_oldCorner, 0);
			
            iTween.LookTo(_camera.gameObject, _corners[_corner].position, RotateSeconds);
        }
        else
        {
            // Any drag inside a submenu returns to the orbit. The current pair reappears, the
            // camera moves back to the centre facing its corner, and the manager receives the last
            // Touch message with false.
            SwitchActive(2 * _corner, true);
            SwitchActive(2 * _corner + 1, true);
			addToFade(_corner, 1);
            MoveAndRotate();
            _emenu = EMENU.menu;
            _menu.SendMessage(_mthdName, false);
        }
		// _rotating stays true for StopMove seconds, which blocks further swipes while the turn
		// plays.
		StartCoroutine(WaitForRotate());
    }
	
    void enterMenu()
    {
		// The enum value becomes the index into _menuPos.
		_currBut = (byte)_emenu;
        addToFade(_corner, 0);
        iTween.Stop(_camera.gameObject);
        iTween.MoveTo(_camera.gameObject, _menuPos[_currBut].position, MoveTime);
        iTween.RotateTo(_camera.gameObject, _menuPos[_currBut].rotation.eulerAngles, MoveTime);
    }
	
    void addToFade(int corner, float alpha)
    {
        // An alpha of 0 marks the corner as fading out and schedules its deactivation. Any other
        // alpha makes the current _corner the fade-in target, regardless of the corner argument,
        // after first sending a different corner that is still fading in to FadeOut.
        if (alpha == 0)
        {
            _fadingOut = corner;
            StartCoroutine(FadeOut(corner));
        }
        else
        {
			if (_fadingIn != -1 && _fadingIn != _corner)
			{				
				StartCoroutine(FadeOut(_fadingIn));
			}
			_fadingIn = _corner;
        }
    }
	
    void SwitchActive(int i, bool val)
    {
        _menuButs[i].gameObject.active = val;
    }
	
    IEnumerator FadeOut(int idx)
    {
        yield return new WaitForSeconds(0.3f);
        // After 0.3 seconds the pair is deactivated only if its corner is no longer faced, so
        // swiping back in time keeps it.
        if (_corner != idx)
        {
            _fadingOut = -1;
            SwitchActive(2 * idx, false);
            SwitchActive(2 * idx + 1, false);
        }
    }
    /// <summary>
    /// Copies the first button's colour, with the new alpha, onto both buttons of the pair that
    /// starts at idx.
    /// </summary>
    void snapColor(int idx, float alpha)
    {
        Color c = _menuButs[idx].GetComponent<MeshRenderer>().material.color;
        c.a = alpha;
        _menuButs[idx].GetComponent<MeshRenderer>().material.color = c;
        _menuButs[idx + 1].GetComponent<MeshRenderer>().material.color = c;
    }
    IEnumerator WaitForRotate()
    {
        yield return new WaitForSeconds(StopMove);
		_rotating = false;
	
    }
}
