/*
 * Tracks a touch button's state and visibility. Press shows the button and records the time.
 * Release hides it and, if it was held under 0.3 s, marks it WASTAPPED for one second before it
 * returns to RELEASED.
 */
using UnityEngine;

public class SkateButton : MonoBehaviour {
	
	public PlayerGameInput playerInput;
	
	private static float _tapMargin = 0.3f;
	
	ButtonState _state;
	float _touchTime;
	float _wasTappedDuration = 1f;
	
	public ButtonState State {
		get {return _state;}
	}
	
	public static float TAP_MARGIN {
		get { return _tapMargin;}
	}

	// Use this for initialization
	void Start () {
	
		Utilites.instance.ChangeObjectsAlphaOverTime(gameObject, 0, 0);
		_state = ButtonState.RELEASED;
	}
	
	public void Press() {
		_state = ButtonState.PRESSED;
		MyDebug.Log("Pressed: " + transform.name);
		
		Utilites.instance.ChangeObjectsAlphaOverTime(gameObject, 1, 0);
		_touchTime = Time.realtimeSinceStartup;
	}
	
	public void Release() {
		Utilites.instance.ChangeObjectsAlphaOverTime(gameObject, 0, 0.3f);
		var timeElapsed = Time.realtimeSinceStartup - _touchTime;
		// Uses unscaled real time, so taps are measured the same way during slow motion.
		if(timeElapsed < _tapMargin) {
			MyDebug.Log("Tapped: " + transform.name);
			_state = ButtonState.WASTAPPED;
			Invoke("ResetTappedState", _wasTappedDuration);
		} else {
			_state = ButtonState.RELEASED;
			MyDebug.Log("Released: " + transform.name);
		}
	}
	
	public void Reset() {
		Utilites.instance.ChangeObjectsAlphaOverTime(gameObject, 0, 0.3f);
		_state = ButtonState.RELEASED;
	}
	
	private void ResetTappedState() {
		// Only reverts a tap that is still pending, so a Press or Reset in between is not
		// overwritten.
		if(_state == ButtonState.WASTAPPED) {
			_state = ButtonState.RELEASED;
		}
	}
}
