/*
 * Drags a joystick graphic toward the touch, keeping it inside a plus-shaped area around its rest
 * position. On release it sorts the swipe into one of four directions, queues that direction in a
 * linked list and plays a short snap animation. Moved eases the local position toward the touch on
 * each call. Released picks the dominant axis past a margin and records a direction. It then
 * starts a coroutine that nudges the graphic toward the swipe side and back to center. Start must
 * run first, since it records the center and creates the list.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class JoystickButton : MonoBehaviour
{
    public PlayerGameInput playerInput;
    public MegaRampWheel wheel;
    
    #region Local Variables
    
    public float xMargin = 1.0f; //| how far opposite on the other axis before changing priorities
    public float yMargin = 1.0f; //v
    
    public float offset = 15.0f; //| how far away to snap back to after a swipe is made
    
    public LinkedList<JoystickDirection> directions;
    public Vector3 joyStickCenter; //the center of the joystick
    public float joyStickMargin; //how far away from the center before it's considered a swipe
    public float joyStickDamp; // how fast the joystick graphic drags along with your finger
    #endregion
    
    void Start()
    {
        joyStickCenter = transform.localPosition;
        directions = new LinkedList<JoystickDirection>();        
    }
    
    public void Touched(){}
    
    public void Moved(Vector3 touchPos){
        touchPos.z = 0.0f;
        float deltaX = 2.0f;
        float deltaY = 2.0f;
        // Dividing Time.deltaTime, which Unity scales by timeScale, by timeScale keeps the easing
        // speed the same in slowed game time; e.g. deltaTime 0.016, damp 10 and timeScale 0.5 give
        // a factor of 0.32.
        Vector3 finalTouch = Vector3.Lerp(transform.localPosition, touchPos, Time.deltaTime*joyStickDamp/Time.timeScale);
        // The new position is kept only if it is within offset of center along one axis and within
        // 2 units on the other; with offset 15, (10, 1) is accepted and (10, 3) is rejected.
        if((finalTouch.x >= joyStickCenter.x - offset && 
            finalTouch.x <= joyStickCenter.x + offset) &&
           (finalTouch.y <= joyStickCenter.y + deltaY &&
            finalTouch.y >= joyStickCenter.y - deltaY)
           ||
           (finalTouch.y >= joyStickCenter.y - offset && 
            finalTouch.y <= joyStickCenter.y + offset) &&
           (finalTouch.x <= joyStickCenter.x + deltaX &&
            finalTouch.x >= joyStickCenter.x - deltaX))
        {
            transform.localPosition = finalTouch;
        }
    }

    public bool Released(Vector3 releasePos){
        Vector3 finalPos = joyStickCenter;
        float xDiff = Mathf.Abs(releasePos.x - joyStickCenter.x);
        float yDiff = Mathf.Abs(releasePos.y - joyStickCenter.y);
        
        // Horizontal wins only if it passes xMargin and is strictly larger than vertical. Ties go
        // to vertical, which still needs yMargin. Release at (5, -3) from center 0 gives RIGHT and
        // finalPos.x 15. If neither margin is met, no direction is queued and finalPos stays at
        // center.
        if(xDiff > xMargin && xDiff > yDiff) {
            if(releasePos.x - finalPos.x >= 0) {
                finalPos.x += offset;
                directions.AddLast(JoystickDirection.RIGHT);            
            }else {
                finalPos.x -= offset;
                directions.AddLast(JoystickDirection.LEFT);
            }
        }else if(yDiff > yMargin && yDiff >= xDiff){
            if(finalPos.y - releasePos.y >= 0){
                finalPos.y -= offset;
                directions.AddLast(JoystickDirection.DOWN);
            }else{
                finalPos.y += offset;
                directions.AddLast(JoystickDirection.UP);
            }
        }
        StartCoroutine(JoystickReleased(finalPos));
        
        return false;
    }
    
    /// <summary>
    /// Runs two 0.2 s phases timed in real seconds, toward the swipe side and then back. Lerp only
    /// approaches its target, so the last line snaps exactly to center.
    /// </summary>
    private IEnumerator JoystickReleased(Vector3 finalPos)
    {
        float duration = 0.2f;
        float interval = 0.01f;
        
        float startTime;
        
        startTime = Time.realtimeSinceStartup;
        while(Time.realtimeSinceStartup < startTime + duration) {
            transform.localPosition = Vector3.Lerp(transform.localPosition,finalPos, Time.deltaTime*joyStickDamp/Time.timeScale);
            yield return new WaitForSeconds(interval*Time.timeScale);
        }
        startTime = Time.realtimeSinceStartup;
        while(Time.realtimeSinceStartup < startTime + duration) {
            transform.localPosition = Vector3.Lerp(transform.localPosition,joyStickCenter, Time.deltaTime*joyStickDamp/ Time.timeScale);
            yield return new WaitForSeconds(interval * Time.timeScale);
        }
        transform.localPosition = joyStickCenter;
    }
    
    private void Tapped(){}
}
