using UnityEngine;

/// <summary>
/// Double-tap teleporter that plays teleport_in, spawns a fader and loads build index lvl.
/// </summary>
public class LevelLoadTeleporter : MonoBehaviour {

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
	public GameObject Screen_fader_prefab1;
	public GameObject Screen_fader;
	public float fadeSpeed = 1.6f;
	public int lvl;
	
	
	public void Start (){
		other = GameObject.FindGameObjectWithTag("Player");
		anim = GetComponent("Animator") as Animator;
	}
		
	
	
	public void OnMouseUp()  //takes the mouse location
	{
		if (disableClicks)
			return;
		// Two releases under 0.4 s apart count as a double tap; -1 means no first tap is pending,
		// so a third tap starts a new pair.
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
		// flag arms the teleport; a trigger callback with a Player inside consumes it.
		flag = true;
		
	}
		
	public void  OnTriggerStay2D (Collider2D other)   // if player is inside the collider it will wait to teleport
	{
		// Stay covers a player who was already inside when the double tap happened.
		if (other.tag == "Player" && flag)
					{
					wait();
					teleport_me();    // teposition message will be sent to the method which will make the character blink and disappear
					flag = false;
					
						
			}
	}
	public void  OnTriggerEnter2D (Collider2D other){
		if (other.tag == "Player" && flag)
		{
			wait();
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
			
			anim.SetTrigger("teleport_in");   // call animation to pop and disappear
			audio.PlayOneShot (teleportSound);
			// The fader starts fully transparent; Update then darkens it each frame.
			Screen_fader= (GameObject)Instantiate(Screen_fader_prefab1, new Vector2(0, -4), Quaternion.identity);
			
			Color c = Screen_fader.guiTexture.color;
			c.a = 0;
			Screen_fader.guiTexture.color = c;
			
			// The level loads right after the fader is made, without waiting on its alpha.
			Application.LoadLevel(lvl);
		}
		else
			Debug.Log("teleport is not true");
			// Runs on both branches, so each arm allows one teleport.
			teleport  = false ;
	}
	
	public void FadeToBlack (){  // fading to black when calling teleport method 
		Debug.Log ("called");
		
		if(Screen_fader != null)
			Screen_fader.guiTexture.color = Color.Lerp(Screen_fader.guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	public void EndScene()   // once Character teleposition calle will call methos which make the screen fade 
	{
		Debug.Log ("it goes here");
		if(Screen_fader != null)
			Screen_fader.guiTexture.enabled = true;
			
		FadeToBlack();
		
	}
	
	
	public void Update(){
		if (Screen_fader != null)
			EndScene ();
		
	}
	
	
	
}
