/*
 * Sets global 2D gravity to (GravityX, GravityY) at start, switches it to the active values and
 * plays the lift animation while the lift object stays in this trigger, and restores normal
 * gravity and the idle animation when it leaves.
 */
using UnityEngine;

[System.Serializable]
public class GravityZone : UnityEngine.MonoBehaviour {
	public Animator anim;
	public float GravityX;
	public float GravityY;
	public float ActiveGravityX;
	public float ActiveGravityY;
	public GameObject lift;

    public void Start ()
    {
        Physics2D.gravity = new Vector2(GravityX,GravityY);
    }

    public void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject == lift)
        {
            anim.Play("WhiteWolfLift");
            Physics2D.gravity = new Vector2(ActiveGravityX, ActiveGravityY);
        }
    }
    
    public void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject == lift)
        {
            anim.Play("WhiteWolf_Idle");
            Physics2D.gravity = new Vector2(GravityX, GravityY);
        }
    }
}
