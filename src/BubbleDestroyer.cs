/*
 * Destroys its own game object when a collider named Bubble enters its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class BubbleDestroyer : MonoBehaviour
{
	public virtual void OnTriggerEnter2D (Collider2D col)
	{
		if (col.name =="Bubble"){
			Destroy(this.gameObject);
		}
	}
}
