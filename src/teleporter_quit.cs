/*
 * Arms a teleport when this object is double-clicked and runs it when the Player-tagged collider
 * touches the trigger. A second click within 0.4 seconds calls OnDoubleClick, which stores the
 * mouse world position and sets flag. Trigger enter or stay with the Player while flag is set runs
 * wait then teleport_me, which plays the teleport_in animation and sound and shows a window.
 * Trigger exit clears flag.
 */
using UnityEngine;

[System.Serializable]
public class teleporter_quit : MonoBehaviour
{
	public GameObject other;
	public float doubleClickStart = -1;


public bool disableClicks;
	public Vector2 mouseposition;
	public bool flag = false;
	public Animator anim;
	public bool teleport = false;
	public AudioClip teleportSound;

	public GameObject Screen_fader_prefab1;

	public GameObject Screen_fader;

	public float fadeSpeed = 1.6f;

	public Rect windowRect = new Rect(200,200,120,1020);
	public bool show_window = false;

	public virtual void Start()
	{
		other = GameObject.FindGameObjectWithTag("Player");
		anim = (Animator)GetComponent("Animator");
	}

	public virtual void OnMouseUp()
	{
		if (disableClicks) return;
		
		// A value of -1 means no first click is pending. Clicks at 3.0 and 3.3 seconds differ by
		// 0.3, which is under 0.4, so they count as a double click.
		if (doubleClickStart > 0 && Time.time - doubleClickStart < 0.4f)
		{
			OnDoubleClick();
			doubleClickStart = -1;
			lockClicks();
		}
		else
			doubleClickStart = Time.time;
	}

	public virtual void lockClicks()
	{
		disableClicks = false;
	}

	public virtual void OnDoubleClick()
	{
		Debug.Log("check");
		mouseposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		flag = true;
	}

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		if (other.tag == "Player" && flag)
		{
			wait();
			teleport_me();
			flag = false;
		} 
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player" && flag)
		{
			wait();
			teleport_me();
			flag = false;
		}
	}

	public virtual void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "Player" && flag)
			flag = false;
	}

	public virtual void wait()
	{
		teleport = true;
	}

	public virtual void teleport_me()
	{
		Debug.Log("called teleport");
		if(teleport){

				anim.SetTrigger("teleport_in"); 
				audio.PlayOneShot(teleportSound);
			show_window = true;
		}
		else
			Debug.Log("teleport is not true");
		teleport = false;
	}

	public virtual void Update()
	{

	}

	public virtual void OnGUI()
	{
		if((show_window)){
		// Storing the returned rect keeps a dragged window where the user left it.
		windowRect = GUI.Window(0, windowRect, windowID => DoMyWindow(), "My Window");
		}
	}
	
	public virtual void DoMyWindow()
	{
				Debug.Log("check domywindow");
	}
}
