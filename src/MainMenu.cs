/*
 * On click, restores a time scale of 1, which a pause may have left at 0, and loads the scene
 * named Level 0.
 */
using System;

[Serializable]
public class MainMenu : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void OnMouseDown()
    {
        UnityEngine.Time.timeScale = 1;
        UnityEngine.Application.LoadLevel("Level 0");
    }
}
