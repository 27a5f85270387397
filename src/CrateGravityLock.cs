/*
 * Sets this object's gravity scale to 0 at start, and resets the linked crate's gravity scale to 0
 * on every physics step the wolf object stays inside this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class CrateGravityLock : MonoBehaviour
{
	public GameObject Crate;
	public GameObject Wolf;
	
	public virtual void Start (){
		rigidbody2D.gravityScale = 0;
	}
	
	public virtual void OnTriggerStay2D (Collider2D col)
	{
	if(col.gameObject == Wolf){
		if(Crate != null)
		Crate.rigidbody2D.gravityScale = 0;
		}
	}
}
