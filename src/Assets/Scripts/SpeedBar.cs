using UnityEngine;
using System.Collections;
/// <summary>
/// This class describ the game speed on Skateboard when you get your maximum velocity
/// it's used in the skatebard Objects
/// </summary>
[System.Serializable]
public class GameSpeed
{
    public float maxSpeed; // max forward velocity, the best speed
    public float optimalSpeed; //used in the speed bar, contain the best speed depends of the current lane
    public float minSpeed; // min forward velocity, the worst speed
}


/// <summary>
/// This script managing the GUI of speedbar, speed bar is the seekbar on the left.
/// The cursor is always moving.
/// </summary>
public class SpeedBar : MonoBehaviour
{
    /// <summary>
    /// The numeric values double as animation indices on speedBarFeedback, so their order must
    /// match the sprite's animations.
    /// </summary>
    private enum E_FEEDBACK : byte
    {
        TOO_SOON = 0,
        OK,
        PERFECT,
        TOO_LATE
    };

    public float timeWindow; // control the time window to reduce velocity
    public float minTimeWindow;
    public float beginPos; // down static position of the speedbar
    public float endPos; // up static position of the speedbar
    public float preMinSpeedStep; // speed to incremnet to the bottom position value
    public float onTimeWindowStep; // when speed bar need to be released this variable contain his velocity
    public float postTimeWindowStep; // the velocity when the speedbar is on the up or bottom position
    public GameObject cursor;
    public GameObject flash; // transform fame contain the flash animation
    public PackedSprite speedBarFeedback;

    /// <summary>
    /// One entry per lane, indexed by LaneChooser.instance.CurrentLane, so it needs at least as
    /// many entries as there are lanes.
    /// </summary>
    public GameSpeed[] gameSpeed;


    private static SpeedBar _instance = null;
    public static SpeedBar instance
    {
        get 
        {
            if(_instance == null)
                _instance = new SpeedBar();
            return _instance; 
        }
    }

    // current step increment to speed bar cursor for this frame
    private float _step;

    // bool use to manage flash fade in
    private bool _shouldUpdateBar;
    private bool _shouldUpdateFlash;

    private bool _startCountingTime;
    private float _startTime;

    // contain the last rotation bonus speed with skateboard
    // -1 is used to check if the speed is not calculated
    private float _lastRotationSpeed;

    // boolean use to ensure not to reset the speedbar while skating
    private bool _alreadyStarted;
    public bool AlreadyStarted
    {
        get { return _alreadyStarted; }
    }

    /// <summary>
    /// Every construction overwrites _instance, so the getter returns the most recently constructed
    /// bar.
    /// </summary>
    public SpeedBar()
        : base()
    {
        _instance = this;
    }

    void Start()
    {
        _startTime = 0.0f;
        _step = preMinSpeedStep;
        // -1 marks "no bonus calculated yet"; the cache check in GetRotationSpeedBonusWithSkate
        // relies on it being not above 0.
        _lastRotationSpeed = -1;
    }

    void OnGUI()
    {
    }

    void FixedUpdate()
    {
        // Runs before the cursor moves so a step change applies in the same tick.
        UpdateSpeedBar();
        
        Vector3 velocity = PhysicsManager.instance.characterPhysics.rigidbody.velocity;
        // The cap is applied only to a non-kinematic body; the flash then reads the possibly
        // capped velocity.
        if(!PhysicsManager.instance.characterPhysics.rigidbody.isKinematic)
        {

            float maxSpeed = gameSpeed[LaneChooser.instance.CurrentLane].maxSpeed;
        
            velocity.z = Mathf.Clamp(velocity.z, -maxSpeed, maxSpeed);
            PhysicsManager.instance.characterPhysics.rigidbody.velocity = velocity;
        }

        if (_shouldUpdateBar)
        {
            UpdateBarPosition();
            
        }

        if (_shouldUpdateFlash)
        {
            UpdateFlash(velocity);
        }
    }

    /// <summary>
    /// When speed bar if is not updated start the timer. If another timer has already been end modify step modifier
    /// </summary>
    public void UpdateSpeedBar() {
	// First phase: minTimeWindow after the start, the release message shows, the faster step
	// applies and the timer restarts. With minTimeWindow 1, timeWindow 2 and a start at 10, the
	// message shows at 11 and the post step applies at 13.
	if (_shouldUpdateBar && !_startCountingTime && Time.time >= _startTime + minTimeWindow)
	{
	    DisplayTricksManager.instance.ShowReleaseMessage();
	    _step = onTimeWindowStep;
	    _startCountingTime = true;
	    _startTime = Time.time;
	}

	if (_shouldUpdateBar && _startCountingTime && Time.time >= _startTime + timeWindow)
	{
	    _step = postTimeWindowStep;
	}
    }

    /// <summary>
    /// Update speed bar cursor and flash
    /// </summary>
    /// <param name="update"></param>
    public void ShouldUpdateSpeedBar(bool update)
    {
        _shouldUpdateBar = update;

        // Only the first call stamps the start time; Reset does not clear _alreadyStarted, so
        // later calls never restamp it.
        if (!_alreadyStarted)
        {
            _startTime = Time.time;
            _alreadyStarted = true;
        }
    }

    public void ShouldUpdateFlash(bool update, float delay)
    {
        // Only an exact zero applies at once; a pending delayed call can still overwrite this
        // value afterwards.
        if (delay == 0)
        {
            _shouldUpdateFlash = update;
        }
        else
        {
            StartCoroutine(DelayedShouldUpdateFlash(update, delay));
        }
    }

    IEnumerator DelayedShouldUpdateFlash(bool update, float delay)
    {
        yield return new WaitForSeconds(delay);
        _shouldUpdateFlash = update;
    }

    private void UpdateFlash(Vector3 vel)
    {
        Color c = flash.transform.renderer.material.color;
        // Below the lane's minSpeed the alpha eases 10% toward 1 each tick; otherwise it flickers
        // toward a random 0.0 to 0.9.
        c.a = vel.z < gameSpeed[LaneChooser.instance.CurrentLane].minSpeed ? Mathf.Lerp(c.a, 1, 0.1f) : Mathf.Lerp(c.a, Random.Range(0, 10) / 10.0f, 0.2f);
        flash.transform.renderer.material.color = c;
    }

    private void UpdateBarPosition()
    {
        Vector3 pos = cursor.transform.localPosition;
        pos.y = pos.y + _step;
        // Keeps the cursor between beginPos and endPos, which needs beginPos not above endPos.
        pos.y = Mathf.Clamp(pos.y, beginPos, endPos);
        cursor.transform.localPosition = pos;
    }

    public void FadeOutFlash(float duration) {
        StartCoroutine(FadeOutFlashAux(duration));
    }

    IEnumerator FadeOutFlashAux(float duration) {
        // Stops UpdateFlash first so it does not fight the fade.
        _shouldUpdateFlash = false;
        var c = flash.transform.renderer.material.color;
        float endTime = Time.realtimeSinceStartup + duration;
        while (Time.realtimeSinceStartup < endTime) {
            yield return new WaitForSeconds(0.01f);
            c = flash.transform.renderer.material.color;
            c.a = Mathf.Lerp(c.a, 0, 0.1f);
            flash.transform.renderer.material.color = c;
        }
        c = flash.transform.renderer.material.color;
        // The lerp only approaches zero, so the alpha is forced to 0 at the end.
        c.a = 0;
        flash.transform.renderer.material.color = c;

        yield return new WaitForSeconds(0);
    }



	/// <summary>
	/// Calculate the rotation speed bonus with the skateboard if you release on time with skateboard
	/// This function return the velocity bonus, to the speed_skateboard object.
	/// </summary>
	/// <returns>
	/// A float representing the speed bonus.
	/// </returns>
	public float GetRotationSpeedBonusWithSkate()
	{
        // use this value to store last rotation use in getter
        if (_lastRotationSpeed > 0)
        {
            MyDebug.Log("Rotation speed is " + _lastRotationSpeed);
            return _lastRotationSpeed;
        }

        float speedBonus = 0.25f;

        // this variable control the time window for to be in perfect hold time,
        // it be use to increase the time area for player by taking accout how
        // meny time take the vibration   
        float windowMargin = 0.25f;

        // Checked first, without looking at _startCountingTime. With timeWindow 2 and counting
        // restarted at 11, perfect is 12.75 to 13.25 (bonus 0.05), earlier while counting is OK
        // (0.15), and after 13.25 or before counting is 3.
        if (Time.time >= _startTime + timeWindow - windowMargin && Time.time <= _startTime + timeWindow + windowMargin)
        {
            speedBonus = 0.05f;
            ShowSpeedBarFeedback(E_FEEDBACK.PERFECT);
        }
        else if (_startCountingTime && Time.time < _startTime + timeWindow - windowMargin)
        {
            speedBonus = 0.15f;
            ShowSpeedBarFeedback(E_FEEDBACK.OK);

        }
        else if (!_startCountingTime || Time.time > _startTime + timeWindow + windowMargin)
        {
            speedBonus = 3f;

            ShowSpeedBarFeedback(Time.time > _startTime + timeWindow + windowMargin ? E_FEEDBACK.TOO_LATE : E_FEEDBACK.TOO_SOON);
        }

        _lastRotationSpeed = speedBonus;

        MyDebug.Log("Rotation speed is " + speedBonus);
        return speedBonus;
	}


    /// <summary>
    /// Method that return if the speed bar was released on time or not (after the invoke)
    /// </summary>
    /// <returns>A boolean representing the release state</returns>
    public bool ReleasedOnTimeWithSkate()
    {
        // Lower values mean a better release; the -1 sentinel from before any calculation also
        // counts as on time.
        return _lastRotationSpeed < 3f;
    }

    
    /// <summary>
    /// reset the speed bar cursor at his static position
    /// </summary>
    public void Reset()
    {
        _startTime = 0.0f;
        _step = preMinSpeedStep;

        _lastRotationSpeed = -1;
        _shouldUpdateBar = false;
        _startCountingTime = false;

        Vector3 pos = cursor.transform.localPosition;
        pos.y = beginPos;
        cursor.transform.localPosition = pos;
    }

    /// <summary>
    /// to make visible or not the speed bar it don't work with SetActive ()
    /// </summary>
    /// <param name="show"></param>
    public void Show(bool show)
    {
        Vector3 vec = transform.position;
        // Shifts by 100 units each call, so show and hide calls must alternate or the offset
        // accumulates.
        vec.x = show ? vec.x - 100 : vec.x + 100;
        transform.position = vec;
    }

    /// <summary>
    /// function that show the current feedback state in the speedbar
    /// </summary>
    /// <param name="feedback">The requested feedback type</param>
    private void ShowSpeedBarFeedback(E_FEEDBACK feedback)
    {
        speedBarFeedback.gameObject.active = true;
        switch (feedback)
        {
            case E_FEEDBACK.TOO_SOON:
                speedBarFeedback.PlayAnim((int)E_FEEDBACK.TOO_SOON);
                break;
            case E_FEEDBACK.OK:
                speedBarFeedback.PlayAnim((int)E_FEEDBACK.OK);
                break;
            case E_FEEDBACK.PERFECT:
                speedBarFeedback.PlayAnim((int)E_FEEDBACK.PERFECT);
                // Only a perfect release raises the score multiplier.
                ScoreDisplayManager.instance.IncreaseMultiplier(1);
                break;
            case E_FEEDBACK.TOO_LATE:
                speedBarFeedback.PlayAnim((int)E_FEEDBACK.TOO_LATE);
                break;
            default:
                Debug.LogError("Something went wrong with the speedbar feedback...");
                break;
        }
        PhysicsManager.instance.ShakeObject(speedBarFeedback.gameObject, new Vector3(1.0f, 1.0f, 1.0f), 1.0f, 0.01f);
        // Each call schedules its own hide, so feedback shown twice within 1.5 s is hidden by the
        // first timer.
        Invoke("HideSpeedBarFeedback", 1.5f);
    }

    private void HideSpeedBarFeedback() {
        speedBarFeedback.gameObject.active = false;
    }
}
