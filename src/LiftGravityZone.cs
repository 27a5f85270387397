/*
 * Switches the global Physics2D.gravity, which acts on every 2D body, to the lift values while the
 * lift object is inside this trigger, and back to normal when it leaves or the scene starts.
 */
using System;
using UnityEngine;

[Serializable]
public class LiftGravityZone : MonoBehaviour
{
	public float NormalGravityX;

	public float NormalGravityY;

	public float LiftGravityX;

	public float LiftGravityY;

	public GameObject lift;

	public virtual void Start()
	{
		Physics2D.gravity = new Vector2(NormalGravityX, NormalGravityY);
	}

	public virtual void OnTriggerStay2D(Collider2D col)
	{
		if (col.gameObject == lift)
		{
			Physics2D.gravity = new Vector2(LiftGravityX, LiftGravityY);
		}
	}

	public virtual void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject == lift)
		{
			Physics2D.gravity = new Vector2(NormalGravityX, NormalGravityY);
		}
	}
}
