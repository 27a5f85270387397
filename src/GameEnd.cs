/*
 * Loads the scene with build index 21 on a left mouse press, checked every frame.
 */
using System;

[Serializable]
public class GameEnd : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            UnityEngine.Application.LoadLevel(21);
        }
    }
}
