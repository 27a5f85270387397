using UnityEngine;

/// <summary>
/// Double-tap teleporter that moves the object held in other to target's x and y within the same
/// scene.
/// </summary>
public class Teleporter : MonoBehaviour {

	public GameObject target;
	public bool jump;
	public GameObject other;
	public float doubleClickStart = -1;
	public bool disableClicks = false;
	public Vector2 mouseposition;
	public bool flag ;
	public Animator anim;
	public bool teleport;
	public AudioClip teleportSound;
	public GameObject Screen_fader;
	public float fadeSpeed = 0.19f;
	private bool sceneStarting = true;
	public bool loadlevel;


	
	public void Start (){
		other = GameObject.FindGameObjectWithTag("Player");
		anim = GetComponent("Animator") as Animator;
	}
	

	
	public void OnMouseUp()  //takes the mouse location
	{
		if (disableClicks)
			return;
		// Releases under 0.4 s apart count as a double tap; -1 means no first tap is pending, so a
		// third tap starts a new pair.
		if ((doubleClickStart > 0) && ((Time.time - doubleClickStart) < 0.4f)) {
			OnDoubleClick ();
			doubleClickStart = -1;
			lockClicks ();	
			
		} else
			doubleClickStart = Time.time;
	}
	
	public void lockClicks (){
		disableClicks = false;
	}
	
	public void OnDoubleClick ()// when double tapped , the player's location will be saved in the mouseposition in world information
	{
		Debug.Log ("check");
		mouseposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);//converts mouse position to world position 
		flag = true;
		
	}
	
	public void  OnTriggerStay2D (Collider2D other)   // if player is inside the collider it will wait to teleport
	{
		// Stay covers a player who was already inside when the double tap happened.
		if (other.tag == "Player" && flag)
					{
					wait();
					teleport_me();    // teposition message will be sent to the method which will make the character blink and disappear
					// Clearing flag here means each double tap moves the player once.
					flag = false;
					
						
			}
	}
	public void  OnTriggerEnter2D (Collider2D other){
		if (other.tag == "Player" && flag)
		{
			wait();
				Debug.Log(this.gameObject.tag);
			teleport_me();   // teposition message will be sent to the method which will make the character blink and disappear
			flag = false;
			
			
		}
	}
	public void  OnTriggerExit2D (Collider2D other){   // no longer in the collider will not be able to teleport 
		if (other.tag == "Player" && flag)
			{
			// Leaving the zone drops an armed teleport.
			flag = false;
		
			}
		
	}
	
	public void  wait (){  // character will wait
		teleport = true;
	}
	
	public void teleport_me (){
		Debug.Log ("called teleport");
		if(teleport){
	
			anim.SetTrigger("teleport_out");   // call animation to pop and disappear
			audio.PlayOneShot (teleportSound);
			// z is fixed at 0 rather than taken from target, so the player stays on the 2D plane.
			other.gameObject.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, 0);
		}
		else
			Debug.Log("teleport is not true");
		// Runs on both branches; the next move needs wait() to set it again.
		teleport  = false ;
	}
	
	public void Update(){
				
	}
	


}
