/*
 * Loads the scene with build index lvl on the first left mouse press.
 */
using System;

[Serializable]
public class LevelLoadOnClick : UnityEngine.MonoBehaviour
{
    public int lvl = 0;
    public virtual void Update()
    {
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            UnityEngine.Application.LoadLevel(lvl);
        }
    }
}
