/*
 * Calls GamePlayManager's Bail when a collider named like the character physics object hits this
 * object.
 */
using System;
using UnityEngine;

public class BailOnCollision : MonoBehaviour
{
	void OnCollisionEnter(Collision collision) {
		if (collision.transform.name.Equals (PhysicsManager.instance.characterPhysics.transform.name)) {
			GamePlayManager.instance.Bail ();
		}
	}
}
