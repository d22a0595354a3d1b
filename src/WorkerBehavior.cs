/*
 * Grab makes the body kinematic and disables its collider, and Release undoes both.
 */
using UnityEngine;

public class WorkerBehavior : MonoBehaviour {

	public void Grab()
	{
		rigidbody.isKinematic = true;
		collider.enabled = false;
	}

	public void Release()
	{
		rigidbody.isKinematic = false;
		collider.enabled = true;
	}
}
