/*
 * Sets the shared health value to 0.9 whenever an object named White Wolf collides with this one.
 */
using System;
using UnityEngine;

[Serializable]
public class WolfHealthRestore : MonoBehaviour
{
	public virtual void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.name == "White Wolf")
		{
			HealthScript.val = 0.9f;
		}
	}
}
