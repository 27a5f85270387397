/*
 * A double-click on this object arms a flag. If the Player is inside the trigger, or enters it
 * while the flag is set, the teleport animation and sound play and a transparent screen fader is
 * spawned. Update then darkens the fader each frame and quits the application once its alpha
 * reaches 0.6. Clicks are locked after the first double-click, so each instance can be armed only
 * once.
 */
using System;

[Serializable]
public class Quit : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject target = null;
    public bool jump = false;
    public UnityEngine.GameObject other = null;
    /// <summary>
    /// Time of the pending first click, or -1 for none; the &gt; 0 test also treats a click at
    /// exactly time 0 as none.
    /// </summary>
    public float doubleClickStart = -1;
    /// <summary>
    /// Set by lockClicks after a double-click and never cleared in this class, so all later clicks
    /// are ignored.
    /// </summary>
    public bool disableClicks = false;
    public UnityEngine.Vector2 mouseposition = new UnityEngine.Vector2();
    public bool flag = false;
    public UnityEngine.Animator anim = null;
    public bool teleport = false;
    public UnityEngine.AudioClip teleportSound = null;
    public UnityEngine.GameObject Screen_fader_prefab1 = null;
    public UnityEngine.GameObject Screen_fader = null;
    public float fadeSpeed = 1.6f;
    public virtual void Start()
    {
        other = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        anim = (UnityEngine.Animator)this.GetComponent("Animator");
    }

    public virtual void OnMouseUp()
    {
        if (disableClicks)
        {
            return;
        }

        // Example: clicks at 5.0 s and 5.3 s are 0.3 s apart, which is under 0.4, so they count as
        // a double-click. Clicks at 5.0 s and 5.5 s are too far apart, and the second click
        // becomes the new start.
        if (doubleClickStart > 0 && UnityEngine.Time.time - doubleClickStart < 0.4f)
        {
            this.OnDoubleClick();
            doubleClickStart = -1;
            this.lockClicks();
        }
        else
        {
            doubleClickStart = UnityEngine.Time.time;
        }
    }

    public virtual void lockClicks()
    {
        disableClicks = true;
    }

    public virtual void OnDoubleClick()
    {
        UnityEngine.Debug.Log("check");
        mouseposition = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
        flag = true;
    }

    /// <summary>
    /// Covers the Player already standing in the trigger when the double-click arms the flag.
    /// Clearing flag afterward keeps the teleport from running again on the next frame.
    /// </summary>
    public virtual void OnTriggerStay2D(UnityEngine.Collider2D other)
    {
        if (other.tag == "Player" && this.flag)
        {
            this.wait();
            this.teleport_me();
            flag = false;
        }
    }

    /// <summary>
    /// Covers the Player arriving after the double-click.
    /// </summary>
    public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
    {
        if (other.tag == "Player" && this.flag)
        {
            this.wait();
            this.teleport_me();
            flag = false;
        }
    }

    /// <summary>
    /// Leaving the trigger disarms the flag, so the teleport happens only while the Player is
    /// inside.
    /// </summary>
    public virtual void OnTriggerExit2D(UnityEngine.Collider2D other)
    {
        if (other.tag == "Player" && this.flag)
        {
            flag = false;
        }
    }

    /// <summary>
    /// teleport_me does its work only after this has set teleport. It resets teleport afterward, so
    /// each pair of calls produces one teleport.
    /// </summary>
    public virtual void wait()
    {
        this.teleport = true;
    }

    public virtual void teleport_me()
    {
        UnityEngine.Debug.Log("called teleport");
        if (teleport)
        {
            anim.SetTrigger("teleport_in");
            audio.PlayOneShot(teleportSound);
            // The fader is spawned at (0,-4) with alpha 0 so it starts invisible; from the next
            // frame on, Update sees it and begins the fade.
            Screen_fader = (UnityEngine.GameObject)Instantiate(Screen_fader_prefab1, new UnityEngine.Vector2(0, -4), UnityEngine.Quaternion.identity);
            UnityEngine.Color faderColor = Screen_fader.guiTexture.color;
            faderColor.a = 0;
            Screen_fader.guiTexture.color = faderColor;
        }
        else
        {
            UnityEngine.Debug.Log("teleport is not true");
        }

        teleport = false;
    }

    public virtual void FadeToBlack()
    {
        UnityEngine.Debug.Log("called");
        // Lerp moves a fraction fadeSpeed*deltaTime of the remaining distance each frame. With 1.6
        // and 0.02 s frames, that fraction is 0.032, and alpha climbs from 0 through 0.032 and
        // 0.063 and reaches 0.6 after about 29 frames. A zero timeScale makes deltaTime 0 and
        // stalls the fade. RGB is also pulled toward black.
        Screen_fader.guiTexture.color = UnityEngine.Color.Lerp(Screen_fader.guiTexture.color, UnityEngine.Color.black, this.fadeSpeed * UnityEngine.Time.deltaTime);
    }

    public virtual void EndScene()
    {
        UnityEngine.Debug.Log("it goes here");
        Screen_fader.guiTexture.enabled = true;
        this.FadeToBlack();
        // Lerp only approaches full black gradually, so a 0.6 threshold ends the fade;
        // Application.Quit has no effect inside the editor.
        if (Screen_fader.guiTexture.color.a >= 0.6f)
        {
            UnityEngine.Application.Quit();
        }
    }

    public virtual void Update()
    {
        // Screen_fader is set only by teleport_me, so the fade starts only after a teleport.
        if (Screen_fader != null)
        {
            this.EndScene();
        }
    }
}
