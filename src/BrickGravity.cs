/*
 * Pushes the brick once at start with an upward force of speed; a negative value pushes it down.
 */
using System;

[Serializable]
public class BrickGravity : UnityEngine.MonoBehaviour
{
    public float speed = 0;
    public virtual void Start()
    {
        this.rigidbody2D.AddForce(new UnityEngine.Vector2(0, this.speed));
    }
}
