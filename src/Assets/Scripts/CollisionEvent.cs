/*
 * Calls the assigned callback whenever a trigger collider is entered, then deactivates its own
 * object if shouldTriggerOnlyOnce is set.
 */
using UnityEngine;

public class CollisionEvent : MonoBehaviour 
{
	public delegate void TriggerEvent();
	
	public bool shouldTriggerOnlyOnce = false;
	

	public TriggerEvent callback = null;

	// Use this for initialization
	void Start()
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		this.callback();
		if(shouldTriggerOnlyOnce)
			this.gameObject.active = false;
	}
}
