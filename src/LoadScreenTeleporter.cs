using UnityEngine;

/// <summary>
/// Double-tap teleporter that plays teleport_in, fades the screen and loads the Load Level scene
/// once the fade is dark enough.
/// </summary>
public class LoadScreenTeleporter : MonoBehaviour {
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
	
	
	public void Start (){
		other = GameObject.FindGameObjectWithTag("Player");
		anim = GetComponent("Animator") as Animator;
	}
		
	
	
	public void OnMouseUp()  //takes the mouse location
	{
		if (disableClicks)
			return;
		// Releases under 0.4 s apart count as a double tap; -1 means no first tap is pending.
		// lockClicks then ignores further taps, so the teleport fires once.
		if ((doubleClickStart > 0) && ((Time.time - doubleClickStart) < 0.4f)) {
			OnDoubleClick ();
			doubleClickStart = -1;
			lockClicks ();	
			
		} else
			doubleClickStart = Time.time;
	}
	
	public void lockClicks (){
		disableClicks = true;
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
			// Leaving the zone drops an armed teleport, so entering later needs a fresh double
			// tap.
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
			Screen_fader= (GameObject)Instantiate(Screen_fader_prefab1, new Vector2(0, -4), Quaternion.identity);
			
			Color c = Screen_fader.guiTexture.color;
			// Alpha starts at 0 so the fade rises from fully clear.
			c.a = 0;
			Screen_fader.guiTexture.color = c;
		}
		else
			Debug.Log("teleport is not true");
			// Runs on both branches, so each arm allows one teleport.
			teleport  = false ;
	}
	
	public void FadeToBlack (){  // fading to black when calling teleport method 
		Debug.Log ("called");
		
		// Needs Screen_fader set; Update only calls this after teleport_me has created one.
		Screen_fader.guiTexture.color = Color.Lerp(Screen_fader.guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	public void EndScene()   // once Character teleposition calle will call methos which make the screen fade 
	{
		Debug.Log ("it goes here");
		Screen_fader.guiTexture.enabled = true;
		
		FadeToBlack();
		
		// From alpha 0 at 60 fps, each frame adds about 2.7% of the gap to 1, so 0.6 is reached
		// after about 34 frames, roughly 0.6 s.
		if (Screen_fader.guiTexture.color.a >= .6f) // once the alpha value is past the value entered the load scene willl load
		{
			Application.LoadLevel ("Load Level");
		}
		
	}
	
	
	public void Update(){
		if (Screen_fader != null)
			EndScene ();
		
	}
	
	
	
}
