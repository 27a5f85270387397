/*
 * Switches between the play view and a pause menu. Start shows cam1, the health display and the
 * wolf, and hides the six menu objects. Clicking this object freezes time, switches to cam2, hides
 * health and the wolf and shows the menu objects. Every referenced object must be assigned, or
 * Start throws.
 */
using System;

[Serializable]
public class PauseGame : UnityEngine.MonoBehaviour
{
    public UnityEngine.Camera cam1 = null;
    public UnityEngine.Camera cam2 = null;
    public UnityEngine.GameObject Wolf = null;
    public UnityEngine.GameObject Health = null;
    public UnityEngine.GameObject Retry = null;
    public UnityEngine.GameObject Quit = null;
    public UnityEngine.GameObject Menu = null;
    public UnityEngine.GameObject Walkthrough = null;
    public UnityEngine.GameObject FB = null;
    public UnityEngine.GameObject twitter = null;
    public virtual void Start()
    {
        cam1.enabled = true;
        cam2.enabled = false;
        Health.SetActive(true);
        Wolf.SetActive(true);
        this.Retry.SetActive(false);
        this.Quit.SetActive(false);
        Menu.SetActive(false);
        this.Walkthrough.SetActive(false);
        this.FB.SetActive(false);
        twitter.SetActive(false);
    }

    public virtual void OnMouseDown()
    {
        // Nothing in this class sets the time scale back; Retry and MainMenu restore it to 1 when
        // clicked.
        UnityEngine.Time.timeScale = 0;
        cam1.enabled = false;
        cam2.enabled = true;
        Health.SetActive(false);
        Wolf.SetActive(false);
        this.Retry.SetActive(true);
        this.Quit.SetActive(true);
        Menu.SetActive(true);
        this.Walkthrough.SetActive(true);
        this.FB.SetActive(true);
        twitter.SetActive(true);
    }
}
