/*
 * Reacts when the Crate object set in the inspector enters this trigger. It plays the break clip,
 * waits time seconds, spawns the explosion at the crate and destroys the crate. Last, it removes
 * this component from its object, so later entries do nothing.
 */
using System;

[Serializable]
public class CrateDestroyer : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform explosion = null;
    public float time = 0;
    public UnityEngine.GameObject Crate = null;
    public UnityEngine.AudioClip cratedestroy = null;
    public UnityEngine.GameObject otos = null;
    public virtual System.Collections.IEnumerator OnTriggerEnter2D(UnityEngine.Collider2D col)
    {
        if (col.gameObject == Crate)
        {
            audio.PlayOneShot(cratedestroy);
            yield return new UnityEngine.WaitForSeconds(time);
            UnityEngine.Object.Instantiate(explosion, Crate.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Destroy(col.gameObject);
            UnityEngine.Object.Destroy(this);
        }
    }
}
