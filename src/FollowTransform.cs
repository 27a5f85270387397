/*
 * Each frame, moves this object onto targetTransform's position and, when faceForward is set,
 * turns it to the target's forward direction.
 */
using UnityEngine;

public class FollowTransform : MonoBehaviour {
	
	public Transform targetTransform;
	public bool faceForward = false;
	Transform thisTransform;
	
	void Start ()
	{
		thisTransform = transform;
	}
	
	
	void Update ()
	{
		thisTransform.position = targetTransform.position;
		if(faceForward)
			thisTransform.forward = targetTransform.forward;
	}
}
