/*
 * Walks the wolf sideways toward the last tapped point, drives its Speed animation parameter and
 * shows a fading marker at each tap. A mouse press in Update calls getDirection, which stores the
 * tap and body positions in fields and flips the sprite; on later frames Update calls
 * moveCharacter to step toward the stored point. The statics are shared with other scripts:
 * bio_gum spawns its bubble at characterposition, and bubble_move reads look_right.
 * play_bubble_character holds anim_playing true, which blocks turning and walking while the bubble
 * animation plays.
 */
using System;
using UnityEngine;

[Serializable]
public class WhiteWolfMovement : MonoBehaviour
{
		
	 public Vector2 speed;
	 public RaycastHit hit;
	 public bool move=false; 
	 public Vector2 mouseposition; 
	 /// <summary>
	 /// Set only in getDirection, so it holds the body position at the last tap, not where the wolf
	 /// has walked since.
	 /// </summary>
	 public static Vector2 characterposition;
	 public Vector2 direction;
	 public Vector2 force;
	 public Vector2 initialposition;
	 public float scale;
	 public Animator anim;
	 public float Delay = 0;
	 public float timer=0;
	 public int moving;
	 float weight;
	 CharacterController controller;
	 public GameObject touchPrefab;
	 public GameObject clone;
	 public GameObject clone2;
	 public bool touch_flag = false;
	 /// <summary>
	 /// True when the tap was left of the wolf and the sprite is mirrored to x scale -1.
	 /// </summary>
	 public static bool look_right ;
	
	
     // Use this for initialization
     public virtual void Start ()
     {
		anim =(Animator) this.GetComponent("Animator");     	
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		anim_playing = false;
     }
	
	public virtual void Awake (){
			// Caps the frame rate at 30; moveCharacter steps a fixed distance per frame, so
			// walking speed depends on this.
			Application.targetFrameRate = 30;
			
	}
     // Update is called once per frame
     public virtual void  Update (){
		
		if(this.gameObject != null){
		
		// The bio_gum flag is a one-shot request: it is cleared right after the routine starts, so
		// one request plays the animation once.
		if(bio_gum.bubble_gum__character_anim){
			StartCoroutine("play_bubble_character");
			bio_gum.bubble_gum__character_anim = false;
			
		}
		
		if (Input.GetMouseButtonDown(0)){
			EnemyPatrol.hold_down = false;
			getDirection();
		}
		// direction is refreshed only on a tap, so this tests the offset at tap time, not the
		// distance left; a tap within 0.5 units sideways never moves the wolf, and once it arrives
		// MoveTowards simply holds it at the target.
		if(Mathf.Abs(direction.x)>0.5f){
			// Compares the body height at the tap with its height on the last moved frame, so a
			// drop of more than 1 unit since the tap (4.5 to 3.2, say) stops the walk; an
			// initialposition.y of exactly 0 lets the walk go on anyway.
			if(Mathf.Abs((characterposition.y) - initialposition.y) <= 1 || initialposition.y == 0.0f){
				// A tap more than 10 units above or below the wolf always walks; a nearer one
				// walks only while EnemyPatrol.hold_down is false, and otherwise the animation is
				// set to idle.
				if(Mathf.Abs(mouseposition.y-characterposition.y)>10){
					moveCharacter();
				}
				else if(EnemyPatrol.hold_down == false){
					
					moveCharacter();
				}
				else{
					anim.SetFloat("Speed",0);
				}
			}
		}else {
			anim.SetFloat("Speed",0);
			// Tracks the body on idle frames so the height check above starts from the current
			// height.
			initialposition = this.rigidbody2D.position;
		}
		
	}
	}
	
	public static bool anim_playing;
	public static bool pause;
	public virtual void getDirection (){
		characterposition = this.rigidbody2D.position;
		mouseposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		direction = mouseposition - characterposition;
		if(direction.x < 0 && !anim_playing){	
			transform.localScale = new Vector3(-1,1,1);
			look_right = true;
		}
		else if(direction.x >=0 && !anim_playing){
			transform.localScale = new Vector3(1,1,1);
			look_right =  false;
		}	
		// The previous tap's marker routine is stopped, so it neither fades nor destroys this one.
		StopCoroutine("touch_pointer");
		StartCoroutine("touch_pointer");	
	}
	
		
	public virtual void moveCharacter(){
	if(EnemyPatrol.showinventory == false && !anim_playing){	
		initialposition = this.rigidbody2D.position;
		// Zeroing y and pinning the target to the current height keeps the walk horizontal.
		direction.y = 0;
		mouseposition.y = initialposition.y; 
		timer += Time.deltaTime;
		// Slow Movement of White wolf
		transform.position = Vector2.MoveTowards(initialposition, mouseposition, 0.1F);
		// Within 0.3 units of the target Speed drops to 0 while MoveTowards still closes the gap
		// at up to 0.1 units a frame, about 3 units a second at 30 fps.
		if(Mathf.Abs(initialposition.x - mouseposition.x)>=0.3f){
			anim.SetFloat("Speed",1);
			
		}
		else {
			anim.SetFloat("Speed",0);
		}
		}
	}
	
	
	/// <summary>
	/// Destroys any marker left by an earlier run, spawns a new one at the tap point and lowers its
	/// alpha by 0.2 every 0.2 seconds until it is 0 or below; from alpha 1 that is five steps,
	/// about one second, and the marker is destroyed 0.3 seconds later.
	/// </summary>
	public virtual System.Collections.IEnumerator touch_pointer (){
		Debug.Log(clone);	
		if(clone != null)
			Destroy(clone, 0.3f);
		clone = (GameObject)Instantiate(touchPrefab, mouseposition, Quaternion.identity);
		while(clone.renderer.material.color.a>0){
			yield return new WaitForSeconds(0.2f);
			clone.renderer.material.color = new Color	(clone.renderer.material.color.r, clone.renderer.material.color.g, clone.renderer.material.color.b,((clone.renderer.material.color.a)-0.2f));
		}
		
		Debug.Log(clone + "before deletion");
		Destroy(clone, 0.3f);
		Debug.Log(clone + "after deletion");
		touch_flag = true;
		
	}
	
	
	
	/// <summary>
	/// Plays the bubble animation and holds anim_playing true for 0.9 seconds; during that time
	/// moveCharacter does nothing and getDirection leaves the sprite's facing alone.
	/// </summary>
	public virtual System.Collections.IEnumerator play_bubble_character (){
		
			
		anim.Play("WhiteWolfBubble");
		anim_playing = true;
		yield return new WaitForSeconds(0.9f);
		anim_playing = false;
	}
	
	public virtual void Main (){
		speed.x = 8f;
	}
   
}
