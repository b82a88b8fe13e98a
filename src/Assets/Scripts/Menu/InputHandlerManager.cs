using UnityEngine;

/// <summary>
/// Turns the screen's touches into hits: each touch is cast first through the GUI camera, then through the main
/// camera, and handed to HandleInputBegin/Move/End, or to their GUI forms when the GUI camera hit a collider
/// (Move is called while the finger moves or rests).
/// The base forms serve a plain scene such as the character chooser, whose script sits on this object: a released
/// GUI button is sent as the message "GUI" + its name, a sideways swipe over the scene as ChangeChar(swiped right).
/// </summary>
public class InputHandlerManager : MonoBehaviour
{
	/// <summary>
	/// Ray length for both cameras.
	/// </summary>
	protected const float RAY_DISTANCE = 150f;

	public Camera mainCamera;
	public Camera guiCamera;

	// where the touch began and where it is now
	public Vector2 pos;
	public Vector2 currPos;

	// where the GUI touch began and ended (kept by the handlers)
	public Vector2 _guiTouchPos;
	public Vector2 _guiEndPos;

	protected Vector2 _touchPos;

	// the phase the touch was last seen in before it ended: a release can tell a flick (Moved) from a hold
	protected TouchPhase _touch;

	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			HandleTouch(touch);
		}
	}

	private void HandleTouch(Touch touch)
	{
		RaycastHit hit;
		// The GUI camera wins. When neither ray hits, hit has no collider and only the non-GUI
		// handlers receive it.
		bool gui = Physics.Raycast(guiCamera.ScreenPointToRay(touch.position), out hit, RAY_DISTANCE);
		if(!gui)
		{
			Physics.Raycast(mainCamera.ScreenPointToRay(touch.position), out hit, RAY_DISTANCE);
		}

		currPos = touch.position;
		if(touch.phase == TouchPhase.Began)
		{
			pos = touch.position;
			_touch = touch.phase;
			if(gui)
			{
				HandleInputBeginGUI(touch.fingerId, touch.position, hit);
			}
			else
			{
				HandleInputBegin(touch.fingerId, touch.position, hit);
			}
		}
		else if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
		{
			_touch = touch.phase;
			if(gui)
			{
				HandleInputMoveGUI(touch.fingerId, touch.position, hit);
			}
			else
			{
				HandleInputMove(touch.fingerId, touch.position, hit);
			}
		}
		else if(gui)
		{
			HandleInputEndGUI(touch.fingerId, touch.position, hit);
		}
		else
		{
			HandleInputEnd(touch.fingerId, touch.position, hit);
		}
	}

	public virtual void HandleInputBegin(int id, Vector2 pos, RaycastHit hit)
	{
	}

	public virtual void HandleInputMove(int id, Vector2 pos, RaycastHit hit)
	{
	}

	public virtual void HandleInputEnd(int id, Vector2 pos, RaycastHit hit)
	{
		// A swipe must cover more than a tenth of the screen width, for example 102.4 px on a
		// 1024-wide screen.
		if(Mathf.Abs(pos.x - this.pos.x) > Screen.width / 10f)
		{
			SendMessage("ChangeChar", pos.x > this.pos.x, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void HandleInputBeginGUI(int id, Vector2 pos, RaycastHit hit)
	{
	}

	public virtual void HandleInputMoveGUI(int id, Vector2 pos, RaycastHit hit)
	{
	}

	public virtual void HandleInputEndGUI(int id, Vector2 pos, RaycastHit hit)
	{
		SendMessage("GUI" + hit.collider.name, SendMessageOptions.DontRequireReceiver);
	}
}
