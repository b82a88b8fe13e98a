/*
 * Lets the player pick a starting lane before the drop, using left and right 3D buttons hit by
 * raycasts from guiCamera. A lane index, kept within minOffset..maxOffset, selects entries from
 * parallel per-lane arrays that place the character, the camera, the first jump and the camera's
 * look target, and that choose the drop-in or roll-in animation. Update arms a move when a touch
 * begins on a button and applies it when a touch ends during PRE_DROP before the rider has
 * dropped.
 */
using UnityEngine;

public class LaneChooser : MonoBehaviour
{
    public Camera guiCamera;
    public float cameraXOffset = 0.0f;
    public float cameraYOffset = 0.0f;
    public float cameraZOffset = 0.0f;
    public int minOffset;
    public int maxOffset;
    public int positionCounter = 0;
    public GameObject leftButton;
    public GameObject rightButton;
    public Vector3[] cameraOffSets;
    public Vector3[] firstJumpPositions;
    public Vector3[] startingPositionsForSkate;
    public Vector3[] dropRollInPositionsForSkate;
    public Vector3[] startingPositionsForBmx;
    public Vector3[] dropRollInPositionsForBmx;
    public GameObject[] aimsToLookAt;
    public E_DROP_TYPE[] typeOfAnimation;
    public Vector3 dropInPush;
    public Vector3 rollInPush;

    // Singleton
    private static LaneChooser _instance = null;
    /// <summary>
    /// Returns the most recently constructed instance; if none exists yet it constructs one, whose
    /// constructor registers itself.
    /// </summary>
    public static LaneChooser instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LaneChooser();
            }
            return _instance;
        }
    }
    public LaneChooser()
    {
        _instance = this;
    }
    public int CurrentLane { get { return positionCounter; } }

    public enum E_DROP_TYPE : byte
    {
        ROLL_IN = 0,
        DROP_IN = 1
    }

    private bool _shouldGoToNextPosition = false;
    private int _dir = 0;
    private int _defaultPosition = 0;

    private void Start()
    {
        // The inspector value of positionCounter becomes the lane GoToDefaultPosition returns to.
        _defaultPosition = positionCounter;
        GoToPosition(_defaultPosition);

        // Hidden after GoToPosition has shown them; ActivateButtons(true) brings them back.
        rightButton.active = false;
        leftButton.active = false;
    }
    private void Update()
    {
        foreach (Touch t in Input.touches)
        {
            if (t.phase == TouchPhase.Began)
            {
                if (TouchedLeftButton(t.position))
                {
                    _dir = -1;
                    _shouldGoToNextPosition = true;
                }
                else if (TouchedRightButton(t.position))
                {
                    _dir = 1;
                    _shouldGoToNextPosition = true;
                }
            }
            else if (t.phase == TouchPhase.Ended &&
                _shouldGoToNextPosition &&
                GamePlayManager.instance.GamePhase == E_GAME_PHASE.PRE_DROP &&
                !GamePlayManager.instance.alreadyDropped)
            {
                // Any touch ending applies the armed move, not only the touch that began on the
                // button; outside PRE_DROP or after the drop the move stays armed.
                _shouldGoToNextPosition = false;
                GoToNextPosition(_dir);
            }
        }
    }

    public void ShowButtons(bool show)
    {
        leftButton.active = show;
        rightButton.active = show;
    }

    public bool HitLeftButton(RaycastHit hit)
    {
        return (hit.transform != null) && hit.transform.name.Equals(leftButton.name);
    }

    public bool HitRightButton(RaycastHit hit)
    {
        return (hit.transform != null) && hit.transform.name.Equals(rightButton.name);
    }

    private bool TouchedLeftButton(Vector3 pos)
    {
        Ray ray = guiCamera.ScreenPointToRay(pos);
        RaycastHit hit;

        // Only colliders within 100 units of the GUI camera count, and buttons are matched by
        // object name.
        bool didHit = Physics.Raycast(ray, out hit, 100.0f);
        if (didHit)
        {
            string s = hit.transform.name;
            if (s.Equals(leftButton.name))
            {
                return true;
            }
        }
        return false;
    }

    private bool TouchedRightButton(Vector3 pos)
    {
        Ray ray = guiCamera.ScreenPointToRay(pos);
        RaycastHit hit;

        bool didHit = Physics.Raycast(ray, out hit, 100.0f);
        if (didHit)
        {
            string s = hit.transform.name;
            if (s.Equals(rightButton.name))
            {
                return true;
            }
        }
        return false;
    }

    private void GoToNextPosition(int dir)
    {
        // With maxOffset zero or less, lane switching is turned off: both buttons are hidden and
        // the lane is kept.
        if (maxOffset <= 0)
        {
            rightButton.active = false;
            leftButton.active = false;
            return;
        }

        GoToPosition(positionCounter + dir);
    }

    public void GoToDefaultPosition()
    {
        GoToPosition(_defaultPosition);
    }

    public void GoToPosition(int pos)
    {
        positionCounter = pos;

        // Every per-lane array below is indexed with this clamped value, so minOffset must be at
        // least 0 and each array needs more than maxOffset entries; e.g. minOffset 0, maxOffset 2,
        // pos 5 gives lane 2.
        positionCounter = Mathf.Clamp(positionCounter, minOffset, maxOffset);

        PhysicsManager.instance.characterPhysics.transform.localPosition = 
            GamePlayManager.instance.PlayingWithBike ?
            startingPositionsForBmx[positionCounter] :
            startingPositionsForSkate[positionCounter];
        Vector3 newPos = AnimationManager.instance.cameraAnim.transform.position;
        newPos.x = cameraOffSets[positionCounter].x;
        newPos.y = cameraOffSets[positionCounter].y;
        newPos.z = cameraOffSets[positionCounter].z;

        AnimationManager.instance.cameraAnim.transform.position = newPos;
        GamePlayManager.instance.jumpManagers[0].transform.position = firstJumpPositions[positionCounter];
        GamePlayManager.instance.mainCamera.GetComponent<MegarampCamera2>().targetToLookAt = aimsToLookAt[positionCounter];

        // At the last lane only left shows, at the first only right, between them both; if
        // minOffset equals maxOffset the second check runs last and only right shows.
        if (positionCounter >= maxOffset)
        {
            rightButton.active = false;
            leftButton.active = true;
        }

        if (positionCounter <= minOffset)
        {
            leftButton.active = false;
            rightButton.active = true;
        }

        if (positionCounter > minOffset &&
            positionCounter < maxOffset)
        {
            rightButton.active = true;
            leftButton.active = true;
        }
    }

    public void ActivateButtons(bool activate)
    {
        if (activate)
        {
            // Moving by zero re-applies the current lane, which recomputes which buttons should
            // show.
            GoToNextPosition(0);
        }
        else
        {
            rightButton.active = activate;
            leftButton.active = activate;
        }
    }

    public string GetTypeOfDrop()
    {
        // Maps the current lane's drop type to the name of its animation.
        return (typeOfAnimation[positionCounter] == E_DROP_TYPE.DROP_IN ?
            "Drop_In_edited" :
            "Roll_In_edited");
    }
}
