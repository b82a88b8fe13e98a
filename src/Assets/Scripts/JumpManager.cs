/*
 * Runs one jump ramp for the rider. The first time the object named "Player" enters its trigger,
 * it may raise the rider's forward speed and makes sure a trick is queued. It then either starts a
 * bail or begins a timed jump that sets rider constraints and can clear velocities. Update ends
 * the jump after jumpDuration seconds, which ExtendJumpDuration can lengthen.
 */
using System.Collections;
using UnityEngine;

public class JumpManager : MonoBehaviour
{
    public SlowMotionManager slowMotionManager;
    public int Id = 0;
    public float jumpDuration;
    public float maxTakeoffDistance;
    public float baseHeight;
    public bool switchYRotationWithZRotationDuringJump = false;
    public bool removeAngularVelocity = false;
    public bool removeZVelocity = false;
    public bool giveSpeedBoost;
    public E_GAME_PHASE nextGamePhaseOnTrickFail;
    public RigidbodyConstraints[] beginningCharacterConstraints;
    public RigidbodyConstraints[] endCharacterConstraints;

    private float _startTime;
    private bool _alreadyJumped = false;
    private bool _jumping = false;

    private void Start()
    {

    }

    private void Update()
    {
        if (!_jumping) return;

        // _startTime is set in OnTriggerEnter, so a 1.5 s duration started at t=10 ends on the
        // first frame after t=11.5.
        if (Time.time > _startTime + jumpDuration)
        {
            EndJump();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // _alreadyJumped is never cleared in this class, so each ramp reacts to the player once,
        // whether the attempt succeeds or bails.
        if (_alreadyJumped) return;
        if (other.name.Equals("Player"))
        {
            MyDebug.Log("Triggered jump: " + transform.name);
            _alreadyJumped = true;

            if (SpeedBar.instance.gameObject.active) SpeedBar.instance.FadeOutFlash(0.0f);

            // Lifts the forward (z) speed to the current lane's minimum only when giveSpeedBoost
            // is set; faster riders keep their speed.
            if (PhysicsManager.instance.characterPhysics.transform.rigidbody.velocity.z <
                SpeedBar.instance.gameSpeed[LaneChooser.instance.CurrentLane].minSpeed &&
                giveSpeedBoost)
            {
                PhysicsManager.instance.SetForwardSpeed(PhysicsManager.instance.characterPhysics,
                    SpeedBar.instance.gameSpeed[LaneChooser.instance.CurrentLane].minSpeed);
            }

            // If no trick was queued, a default one is queued and the query is retried; on a
            // skateboard outside the two takeoff phases nothing is queued, so the retry can still
            // fail and lead to a bail.
            bool trickPerformed = GameInputManager.instance.TryToPerformTrick();
            if (!trickPerformed)
            {
                if (GamePlayManager.instance.PlayingWithBike)
                {
                    GameInputManager.instance.PerformTrick("Takeoff_Bike_edited");
                }
                else
                {
                    if (GamePlayManager.instance.GamePhase == E_GAME_PHASE.TAKE_OFF ||
                        GamePlayManager.instance.GamePhase == E_GAME_PHASE.SECOND_TAKEOFF)
                    {
                        GameInputManager.instance.PerformTrick("Ollie_edited");
                    }
                }
                trickPerformed = GameInputManager.instance.TryToPerformTrick();
            }

            if (!trickPerformed ||
                GamePlayManager.instance.playerShouldBail)
            {
                // Bail runs from a coroutine so it happens after this trigger callback returns,
                // not inside it.
                StartCoroutine(Bail());
                return;
            }

            baseHeight = other.transform.position.y;

            _jumping = true;
            _startTime = Time.time;

            EnforceInitialConstraints();

            if (removeAngularVelocity)
            {
                PhysicsManager.instance.SetAngularVelocity(PhysicsManager.instance.characterPhysics, Vector3.zero);
            }
            if (removeZVelocity)
            {
                Vector3 newVelocity = PhysicsManager.instance.characterPhysics.transform.rigidbody.velocity;
                newVelocity.z = 0.0f;
                PhysicsManager.instance.SetVelocity(PhysicsManager.instance.characterPhysics, newVelocity);
            }

            PhysicsManager.instance.ActivateGradualSpeedUp(false);
        }
    }

    private IEnumerator Bail()
    {
        yield return new WaitForSeconds(0.0f);
        MyDebug.Log("Bailed at jump: " + transform.name);
        GamePlayManager.instance.Bail();
    }

    private void EnforceInitialConstraints()
    {
        // OR-combines the inspector flags; an empty array gives no constraints, except that X and
        // Z rotation are frozen whenever the physics manager's target angles are zero.
        RigidbodyConstraints c = 0;
        foreach (RigidbodyConstraints constraint in beginningCharacterConstraints)
        {
            c |= constraint;
        }
        if (PhysicsManager.instance.targetEulerAngles == Vector3.zero)
        {
            c |= RigidbodyConstraints.FreezeRotationZ;
            c |= RigidbodyConstraints.FreezeRotationX;
        }

        PhysicsManager.instance.SetConstraints(PhysicsManager.instance.characterPhysics, c);
    }

    public void EnforceEndConstraints()
    {
        RigidbodyConstraints c = 0;
        foreach (RigidbodyConstraints constraint in endCharacterConstraints)
        {
            c |= constraint;
        }
        PhysicsManager.instance.SetConstraints(PhysicsManager.instance.characterPhysics, c);
    }

    public void EndJump()
    {
        // Only clears the timer flag; constraints are restored separately through
        // EnforceEndConstraints.
        if (!_jumping)
        {
            MyDebug.LogError("Attemping to end jump " + transform.name + " but it already ended!");
            return;
        }

        MyDebug.Log("Ending jump " + transform.name);
        _jumping = false;
    }

    public void ExtendJumpDuration()
    {
        float delta = Mathf.Abs(PhysicsManager.instance.characterModel.transform.position.z - transform.position.z);
        delta = Mathf.Clamp(delta, 0.0f, maxTakeoffDistance);

        // Closer takeoffs get a longer extension: with maxTakeoffDistance 10 and the rider 2 units
        // away, dur = 0.8 and a 1.5 s jump becomes 2.7 s; at 5 units or more the 0.5 floor gives
        // +50%.
        float dur = 1 - 1 * (delta / maxTakeoffDistance); // y = mx + b
        dur = Mathf.Clamp(dur, 0.5f, 1.0f);
        jumpDuration += jumpDuration * dur;
        MyDebug.Log(transform.name + "s' jump duration was increased by " + dur * 100 + "% to " + jumpDuration);
    }
}
