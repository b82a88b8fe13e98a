/*
 * Moves the camera along a spline built by CRSpline from the nodes of the selected CameraPath, so
 * that one full pass takes pathDuration seconds. Progress is timed from _startTime, less any
 * paused time. StartMovingCamera, StopMovingCamera and PauseCamera share these timing fields, and
 * GoToPath swaps the path and restarts the clock. Separately from path movement, every frame the
 * camera eases its aim toward the target and sets its field of view from the player's z speed.
 */
using UnityEngine;

public class MegarampCamera : MonoBehaviour
{
	
	public Transform target;
	
	public float targetFieldOfView;
	
	public CameraPath[] paths;
	public float cameraSpeedBetweenPaths;
	public int currentPathIdx;
	
	public bool useOnDrawGizmos;
	
	private CameraPath _currentPath;
	
	private Camera _camera;
	private bool _moveCamera;
	
	private bool _paused;
	
	private float _startTime;
	private float _pausedTime;
	private float _pauseStartTime;
	
	private CRSpline _curve;
	
	private Vector3 _myTarget;
	
	// Use this for initialization
	void Start ()
	{
		// Start needs paths to be non-empty and currentPathIdx to be a valid index, or this array
		// access throws.
		_currentPath = paths[currentPathIdx];
		_curve = new CRSpline(_currentPath.nodes);
		
		_paused = false;
		_camera = gameObject.GetComponent<Camera>();
		
		_myTarget = target.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(_moveCamera)
		{			
			// Elapsed path time leaves out time spent paused, and dividing it by pathDuration
			// below maps it to the 0..1 spline parameter.
			float t = Time.time - _pausedTime - _startTime;
			
			// Lerping toward the spline point instead of snapping makes the camera trail the
			// curve, and cameraSpeedBetweenPaths sets how fast it catches up.
			transform.position = Vector3.Lerp(transform.position, _curve.Interp( t / _currentPath.pathDuration), Time.deltaTime * cameraSpeedBetweenPaths);
			
			if(t > _currentPath.pathDuration)
			{
				StopMovingCamera();
				
				// A looping path restarts by resetting _startTime, so t drops back to zero on the
				// next frame.
				if(_currentPath.loopPath)
				{
					StartMovingCamera();
				}
			}
		}
			
		// Field of view narrows as speed rises. At |z velocity| 15 it is 35, at 15.5 it is 25, and
		// from 15.75 on the clamp holds it at 20. Speeds below 15 clamp to 35.
		float targetFov = 35 - 20 * (Mathf.Abs(PhysicsManager.instance.characterPhysics.rigidbody.velocity.z)-15);
		targetFov = Mathf.Clamp(targetFov, 20, 35); 
		
		_camera.fieldOfView = Mathf.Lerp(_camera.fieldOfView, targetFov, Time.deltaTime * 2.5f);
		
		_myTarget = Vector3.Lerp(_myTarget, target.position, Time.deltaTime * 10);
		transform.LookAt(_myTarget);
	}
	
	void OnDrawGizmos()
	{
		if(useOnDrawGizmos)
		{
			if(paths.Length > 0)
			{
				foreach(CameraPath p in paths)
				{
					if(p.displayPath)
					{
						Gizmos.color = p.pathColor;
					
						foreach(Vector3 v in p.nodes)
							Gizmos.DrawWireSphere(v, p.nodeRadius);
						
						CRSpline path = new CRSpline(p.nodes);
						// Samples the spline in steps of 0.1 and joins neighbouring samples with
						// lines. An empty bezierPoints array skips the drawing.
						for(float t = 0; path.bezierPoints.Length > 0 && t < 1.0f; t += 0.1f)
							Gizmos.DrawLine(path.Interp(t), path.Interp(t+0.1f));
					}
				}
			}
		}		
	}
	
	void OnDrawGizmosSelected()
	{
		// Draws the same preview as OnDrawGizmos, but only while the object is selected and
		// useOnDrawGizmos is off, so the paths are not drawn by both methods at once.
		if(!useOnDrawGizmos)
		{
			if(paths.Length > 0)
			{
				foreach(CameraPath p in paths)
				{
					if(p.displayPath)
					{
						Gizmos.color = p.pathColor;
					
						foreach(Vector3 v in p.nodes)
							Gizmos.DrawWireSphere(v, p.nodeRadius);
						
						CRSpline path = new CRSpline(p.nodes);
						for(float t = 0; path.bezierPoints.Length > 0 && t < 1.0f; t += 0.1f)
							Gizmos.DrawLine(path.Interp(t), path.Interp(t+0.1f));
					}
				}
			}
		}
	}
	
	public void StartMovingCamera()
	{
		_moveCamera = true;
		_paused = false;
		_startTime = Time.time;
		_pausedTime = 0;
	}
	
	public void StopMovingCamera()
	{
		_moveCamera = false;
		_paused = true;
		_startTime = 0;
		_pausedTime = 0;
	}
	
	public void PauseCamera(bool paused)
	{
		_paused = paused;
		if(_paused)
		{
			_moveCamera = false;
			_pauseStartTime = Time.time;
		}
		else
		{
			// Adds the length of this pause to _pausedTime, so that t in Update resumes where it
			// stopped.
			_pausedTime += Time.time - _pauseStartTime;
			_moveCamera = true;
		}
	}
	
	/// <summary>
	/// An idx outside paths throws. Otherwise timing restarts from zero on the new path.
	/// </summary>
	public void GoToPath(int idx)
	{
		StopMovingCamera();
		currentPathIdx = idx;
		_currentPath = paths[currentPathIdx];
		_curve = new CRSpline(_currentPath.nodes);
		StartMovingCamera();
	}
	
	public void ChangeCurrentPathDuration(float newDuration)
	{
		_currentPath.pathDuration = newDuration;
	}
	
	public float GetCurrentPathDuration()
	{
		return _currentPath.pathDuration;
	}
}
