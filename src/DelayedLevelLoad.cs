/*
 * Loads the scene with build index lvl after sec seconds through the Start coroutine, or at once
 * on a left mouse press, whichever comes first.
 */
using System;

[Serializable]
public class DelayedLevelLoad : UnityEngine.MonoBehaviour
{
    public int lvl = 0;
    public float sec = 0;
    public virtual System.Collections.IEnumerator Start()
    {
        yield return new UnityEngine.WaitForSeconds(sec);
        UnityEngine.Application.LoadLevel(lvl);
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            UnityEngine.Application.LoadLevel(lvl);
        }
    }
}
