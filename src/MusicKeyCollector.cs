/*
 * Destroys any object tagged MusicKey that enters this object's trigger collider.
 */
using System;

[Serializable]
public class MusicKeyCollector : UnityEngine.MonoBehaviour
{
    public virtual void OnTriggerEnter2D(UnityEngine.Collider2D col)
    {
        if (col.gameObject.tag == "MusicKey")
        {
            UnityEngine.Object.Destroy(col.gameObject);
        }
    }
}
