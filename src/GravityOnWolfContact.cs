/*
 * Keeps the body weightless from the start, then sets its gravity scale to 10 once it collides
 * with the assigned Wolf.
 */
using System;

[Serializable]
public class GravityOnWolfContact : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Wolf = null;
    public virtual void Start()
    {
        rigidbody2D.gravityScale = 0;
    }

    public virtual void OnCollisionEnter2D(UnityEngine.Collision2D col)
    {
        if (col.gameObject == Wolf)
        {
            rigidbody2D.gravityScale = 10;
        }
    }
}
