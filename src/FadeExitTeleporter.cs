/*
 * Sends the player to the scene with build index lvl once this object has been double-clicked and
 * the player is touching its trigger. A double click sets flag; the next trigger enter or stay
 * from a Player-tagged collider arms and runs teleport_me, which plays the animation and sound and
 * spawns a transparent screen fader. From then on Update calls EndScene every frame, darkening the
 * fader until its alpha reaches 0.6 and the level loads.
 */
using UnityEngine;
[System.Serializable]
public class FadeExitTeleporter : UnityEngine.MonoBehaviour {
   
	public GameObject target;
    public bool jump;
	public GameObject other;
    /// <summary>
    /// Time of the last unpaired release; -1 fails the &gt; 0 test, so the next release starts a
    /// new pair.
    /// </summary>
    public float doubleClickStart = -1f;
    public bool disableClicks;
 	public Vector2 mouseposition;
	public bool flag;
	public Animator anim;
	public bool teleport;
	public AudioClip teleportSound;
	
	
	public GameObject Screen_fader_prefab1;
	/// <summary>
	/// Stays null until teleport_me spawns it; being non-null is what makes Update run the fade.
	/// </summary>
	public GameObject Screen_fader;
	
	public float fadeSpeed = 1.6f;
	public int lvl;
	
	public void Start () {
		
		other = GameObject.FindGameObjectWithTag ("Player");
	    anim = GetComponent ("Animator") as Animator;

	}
	
    public void OnMouseUp()
    {
        if (disableClicks)
            return;

        // A second release within 0.4 seconds of the first counts as a double click. lockClicks
        // then ignores further clicks, so the teleport fires once.
        if (doubleClickStart > 0 && Time.time - doubleClickStart < 0.4f)
        {
            OnDoubleClick();
            doubleClickStart = -1;
            lockClicks();
        }
        else
        {
            doubleClickStart = Time.time;
        }
    }
	
    public void lockClicks()
    {
        disableClicks = true;
    }


    public void OnDoubleClick()
    {
		Debug.Log ("check");
		mouseposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		flag = true;
    }

 	public void OnTriggerStay2D( Collider2D other){
		
		
		if (other.tag=="Player" && flag==true){
			wait();
			teleport_me ();
			flag=false;
		}
		
	}
	public void OnTriggerEnter2D( Collider2D other){
		
		
		if (other.tag=="Player" && flag==true){
			wait();
			teleport_me ();
			flag=false;
		}
		
	}
	
	public void OnTriggerExit2D( Collider2D other){
		
		
		if (other.tag=="Player" && flag==true){
			flag=false;
		}
		
	}
	
	public void wait(){
		teleport=true;
	}
	
	
	
	
	public void teleport_me(){
		Debug.Log ("called teleport");
		if (teleport == true){
			
			anim.SetTrigger ("teleport_in");
			audio.PlayOneShot (teleportSound);
			Screen_fader = Instantiate ( Screen_fader_prefab1, new Vector2 (0,-4), Quaternion.identity ) as GameObject;
			Screen_fader.guiTexture.color = new Color(Screen_fader.guiTexture.color.r, Screen_fader.guiTexture.color.g, Screen_fader.guiTexture.color.b, 0);
		}else {
			Debug.Log ("teleport is not true");
		}
		teleport = false;
	}
	
	public void FadeToBlack (){
		Debug.Log ("called");
		// Lerp closes 1.6 * deltaTime of the gap to black each frame: at 60 fps about 2.7%, so
		// alpha climbs from 0 past 0.6 in roughly 34 frames.
		Screen_fader.guiTexture.color = Color.Lerp ( Screen_fader.guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	
	public void EndScene(){
		Debug.Log ("it goes here");
		Screen_fader.guiTexture.enabled = true;
		
		FadeToBlack ();
		
		if (Screen_fader.guiTexture.color.a >= 0.6f){
			Application.LoadLevel (lvl);
		}
	}
	
	
	public void  Update () {
		if ( Screen_fader!= null){
			EndScene ();
		}
	}
}
