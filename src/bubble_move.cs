/*
 * Moves a bubble sideways at 1.75 units per second once bio_gum.move_gum is set, and pops the
 * enemies it touches. Touching Dumb Otos, Smart Otos or Dumb Pig 1 puts that enemy's bubble prefab
 * in its place, destroys both objects and sets the static enemy_dies flag. Touching Stair cube
 * plays a pop sound and destroys the bubble 0.1 seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class bubble_move : MonoBehaviour
{
	public GameObject enemy_meets_bubble;
	public GameObject smart_enemy_meets_bubble;
	public GameObject pig_bubble;
	public bool bubble_direction_flag;
	public static bool enemy_dies ;
	public int count;
	public AudioClip PopSound;

	public virtual void Start ()
	{
		// Read once at spawn, so turning the wolf afterwards does not steer this bubble.
		bubble_direction_flag = WhiteWolfMovement.look_right;
	}
	
	public virtual void Update ()
	{
		if (bio_gum.move_gum && this.name != null)
		{
			Debug.Log("Bio gum working");
			move();
		}
	}
	
	public virtual void move ()
	{
		// look_right true gives -1.75 along x, false gives +1.75: toward the side the wolf turned to.
		if (bubble_direction_flag)
		{
			this.transform.rigidbody2D.velocity = new Vector2(- 1.75f, 0);
		}
		else
		{
			this.transform.rigidbody2D.velocity = new Vector2(1.75f, 0);
		}

	}
	
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter2D as a coroutine, which lets the stair case wait
	/// for the sound before the bubble is destroyed.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter2D (Collider2D other)
	{
		Debug.Log(" name of the collider" + other.name);
		if (other.name =="Dumb Otos"){
			Debug.Log("bubble colllided");
			Instantiate(enemy_meets_bubble, other.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(other.gameObject);
			UnityEngine.Object.Destroy(this.gameObject);
			enemy_dies = true;	

		}
		if(other.name == "Smart Otos"){
			Debug.Log("bubble colllided");
			Instantiate(smart_enemy_meets_bubble, other.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(other.gameObject);
			UnityEngine.Object.Destroy(this.gameObject);
			enemy_dies = true;
		}
		if(other.name == "Dumb Pig 1"){
			Instantiate(pig_bubble, other.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
			Destroy(this.gameObject);
			enemy_dies = true;
		}
		else if(other.name == "Stair cube"){
			audio.PlayOneShot(PopSound);
			yield return new WaitForSeconds(0.1F);
			Destroy(this.gameObject);
		}
	}
}
