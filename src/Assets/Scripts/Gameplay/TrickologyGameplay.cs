/*
 * Drives the trick list screen. Update sends touches, raycast through guiCamera, to begin, move
 * and end handlers. Dragging over dragCollider scrolls the current list in steps. Releasing on the
 * takeoff or air button switches which list is active for the current bike or skate mode, and the
 * back button asks the GUI manager to hide the screen. ShowTrickology resets the screen to the
 * takeoff list and turns input on or off. Every mode choice reads
 * GamePlayManager.instance.PlayingWithBike.
 */
using UnityEngine;
using System;

public class TrickologyGameplay : MonoBehaviour
{
    /// <summary>
    /// Update ignores all input while this is false.
    /// </summary>
    public bool acceptInput;
    public float rayCastDistance;
    public Camera guiCamera;
    public GameObject dragCollider;
    public GameObject airBmx;
    public GameObject airSkate;
    public GameObject takeOffBmx;
    public GameObject takeoffSkate;
    public GameObject backButton;
    public GameObject takeoffButton;
    public GameObject airButton;
    public GameObject lists;

    /// <summary>
    /// Kept between 0 and 2 and reset to 0 when input is turned off.
    /// </summary>
    private int _touchCounter;
    private bool _isVisible;
    /// <summary>
    /// Upper scroll bound, which limits the list's y to the range -128..(value - 93). For example,
    /// the skate takeoff list uses 720, so y can reach at most 627.
    /// </summary>
    private int _maxTrickHeight;
    private bool _displayingAir;
    private bool _displayingTakeoff;
    private GameObject _currentList;
    private Vector2 _beginPos;
    /// <summary>
    /// Screen position at the last scroll step, so each step is measured from there and not from
    /// the touch start.
    /// </summary>
    private Vector2 _currPos;
    private Vector2 _endPos;
    /// <summary>
    /// Scroll target that the list eases toward on each move event.
    /// </summary>
    private Vector3 _storedPosition;

    void Start()
    {
        // Starts hidden. This needs GamePlayManager.instance to exist already, because
        // ShowTrickology reads the bike flag.
        ShowTrickology(false);
    }

    void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!acceptInput)
            return;

        // Only touch input is read here.
        HandleTouchInput ();
    }

    /// <summary>
    /// Handles the input in standalone mode. Same as touch but w/ the mouse.
    /// </summary>
    void HandleMouseInput()
    {
        // The id is 0 while the left button is held or released, otherwise 1 for the right button,
        // otherwise 0. For a right-click, the left button is not down, so the id is 1.
        int id = (
                    Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)//is left mouse button?
                ) ? 0 :
                                            (
                    Input.GetMouseButton(1) || Input.GetMouseButtonUp(1)//is the right one? 
                ) ? 1 : //2 classifies the middle button
                    0;


        // The down, held and up states are handled in that order of precedence, so at most one
        // handler runs per frame.
        if (Input.GetMouseButtonDown(id))
        {
            Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // A ray that hits nothing drops the event, so a release off every collider does not
            // reach HandleInputEnd.
            if (Physics.Raycast(ray, out hit, rayCastDistance))
            {
                HandleInputBegin(id, Input.mousePosition, hit);
            }
        }
        else if (Input.GetMouseButton(id))
        {
            Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, rayCastDistance))
            {
                HandleInputMove(id, Input.mousePosition, hit);
            }
        }
        else if (Input.GetMouseButtonUp(id))
        {
            Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, rayCastDistance))
            {
                HandleInputEnd(id, Input.mousePosition, hit);
            }
        }
    }

    //handles touch input received from the device
    void HandleTouchInput()
    {
        // Only the Began, Moved and Ended phases are handled, and Stationary or Canceled touches
        // do nothing.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                Ray ray = guiCamera.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, rayCastDistance))
                {
                    HandleInputBegin(touch.fingerId, touch.position, hit);
                }
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                Ray ray = guiCamera.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, rayCastDistance))
                {
                    HandleInputMove(touch.fingerId, touch.position, hit);
                }
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                Ray ray = guiCamera.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, rayCastDistance))
                {
                    HandleInputEnd(touch.fingerId, touch.position, hit);
                }
            }
        }
    }
    //handle specific input events
    void HandleInputBegin(int id, Vector2 pos, RaycastHit hit)
    {
        // Only finger or mouse ids 0 and 1 are counted.
        if (id < 0 || id > 1)//0 and 1 are the only id needed for this scene!
            return;

        _touchCounter++;
        _touchCounter = Mathf.Clamp(_touchCounter, 0, 2);

        // Both positions start at the touch point, so the first scroll step is measured from here.
        _beginPos = pos;
        _currPos = _beginPos;
    }

    void HandleInputMove(int id, Vector2 pos, RaycastHit hit)
    {
        if (id < 0 || id > 1)//0 and 1 are the only id needed for this scene!
            return;

        // While the drag is not over either tab button, both buttons show animation 0.
        if (hit.transform == null || 
            (! hit.transform.name.Equals(takeoffButton.transform.name) &&
             ! hit.transform.name.Equals(airButton.transform.name)))
        {
            takeoffButton.GetComponent<PackedSprite>().PlayAnim(0);
            airButton.GetComponent<PackedSprite>().PlayAnim(0);
        }

        // Objects are matched by name, so any collider with the same name as dragCollider counts
        // as the drag area.
        if (hit.transform.name.Equals(dragCollider.transform.name))
        {
            float sign = pos.y > _currPos.y ? 1 : -1;
            // The step threshold is one twelfth of the screen height, which is 80 px on a 960 px
            // screen. Each crossing moves the target 50 units in the drag direction, and resetting
            // _currPos means the next step needs another 80 px.
            if (Mathf.Abs(pos.y - _currPos.y) > Screen.height/12f)
            {
                _storedPosition = _currentList.transform.position;
                _storedPosition.y += sign * 50;
                _storedPosition.y = Mathf.Clamp (_storedPosition.y, -128, _maxTrickHeight - 93);					
                _currPos = pos;
            }

            // Each move event covers half the remaining distance, for example a 50-unit gap
            // becomes 25 and then 12.5. The list only advances while move events keep arriving.
            _currentList.transform.position = Vector3.Lerp(_currentList.transform.position, _storedPosition, 0.5f);//smoothness factor        
        }
    }

    void HandleInputEnd(int id, Vector2 pos, RaycastHit hit)
    {
        if (id < 0 || id > 1)//0 and 1 are the only id needed for this scene!
            return;

        _touchCounter --;
        _touchCounter = Mathf.Clamp(_touchCounter, 0, 2);

        // The selected tab plays animation 1 and the other tab plays animation 0.
        if (hit.transform.name.Equals(takeoffButton.transform.name))
        {
            takeoffButton.GetComponent<PackedSprite>().PlayAnim(1);
            airButton.GetComponent<PackedSprite>().PlayAnim(0);

            // The scroll bound differs for each list: 80 for BMX takeoff, 720 for skate takeoff,
            // 860 for BMX air and 1060 for skate air.
            _maxTrickHeight = (GamePlayManager.instance.PlayingWithBike) ? 80 : 720;

            if (GamePlayManager.instance.PlayingWithBike)
            {
                _currentList = takeOffBmx;
                takeOffBmx.SetActiveRecursively(true);
                airBmx.SetActiveRecursively(false);
            }
            else
            {
                _currentList = takeoffSkate;
                takeoffSkate.SetActiveRecursively(true);
                airSkate.SetActiveRecursively(false);
            }

            // Restarting the target from the new list's current position stops the next drag from
            // pulling it toward the old list's target.
            _storedPosition = _currentList.transform.position;
            _displayingTakeoff = true;
            _displayingAir = false;
        }
        else if (hit.transform.name.Equals(airButton.transform.name))
        {
            takeoffButton.GetComponent<PackedSprite>().PlayAnim(0);
            airButton.GetComponent<PackedSprite>().PlayAnim(1);

            _maxTrickHeight = (GamePlayManager.instance.PlayingWithBike) ? 860 : 1060;

            if (GamePlayManager.instance.PlayingWithBike)
            {
                _currentList = airBmx;
                takeOffBmx.SetActiveRecursively(false);
                airBmx.SetActiveRecursively(true);
            }
            else
            {
                _currentList = airSkate;
                takeoffSkate.SetActiveRecursively(false);
                airSkate.SetActiveRecursively(true);
            }

            _storedPosition = _currentList.transform.position;
            _displayingTakeoff = false;
            _displayingAir = true;
        }
        else if (hit.transform.name.Equals(backButton.transform.name))
        {
            // Hiding is left to the GUI manager and is not done here.
            GamePlayManager.instance.guiManager.ShowTrickology(false);
        }

    }

    public void AcceptInput(bool accept)
    {
        acceptInput = accept;
        // Turning input off clears the touch count, so the next session starts from zero.
        if (!accept)
            _touchCounter = 0;

    }

    void HandleKeyboardInput()
    {
    }



    //show/hides the trickology list
    public void ShowTrickology(bool show)
    {
        // Showing and hiding both reset to the takeoff list of the current mode and its scroll
        // bound.
        _currentList = (GamePlayManager.instance.PlayingWithBike) ? takeOffBmx : takeoffSkate;
        _maxTrickHeight = (GamePlayManager.instance.PlayingWithBike) ? 80 : 720;
        _storedPosition = _currentList.transform.position;

        if (show)
        {
            // The lists parent is activated first and then its children are set, so only the
            // takeoff list of the current mode stays active.
            lists.SetActiveRecursively(true);
            airButton.GetComponent<PackedSprite>().PlayAnim(0);
            takeoffButton.GetComponent<PackedSprite>().PlayAnim(1);
            takeOffBmx.SetActiveRecursively(GamePlayManager.instance.PlayingWithBike);
            airBmx.SetActiveRecursively(false);
            takeoffSkate.SetActiveRecursively(! GamePlayManager.instance.PlayingWithBike);
            airSkate.SetActiveRecursively(false);
            dragCollider.SetActiveRecursively(true);
            acceptInput = true;
        }
        else
        {
            lists.SetActiveRecursively(false);
            dragCollider.SetActiveRecursively(false);
            // When hidden, input is also off, so Update does nothing until the screen is shown
            // again.
            acceptInput = false;
        }
    }
}
