/*
 * On click, restores a time scale of 1 and reloads the currently loaded scene from its start.
 */
using System;

[Serializable]
public class Retry : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void OnMouseDown()
    {
        UnityEngine.Time.timeScale = 1;
        UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
    }
}
