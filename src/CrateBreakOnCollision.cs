/*
 * Reacts only to physical collisions with the single Crate object set in the inspector. It plays
 * the break clip and waits time seconds of scaled time, so a zero timeScale holds the wait. Then
 * it spawns the explosion at that crate and destroys it.
 */
using System;

[Serializable]
public class CrateBreakOnCollision : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform explosion = null;
    public float time = 0;
    public UnityEngine.GameObject Crate = null;
    public UnityEngine.AudioClip cratedestroy = null;
    public virtual System.Collections.IEnumerator OnCollisionEnter2D(UnityEngine.Collision2D col)
    {
        if (col.gameObject == Crate)
        {
            audio.PlayOneShot(cratedestroy);
            yield return new UnityEngine.WaitForSeconds(time);
            UnityEngine.Object.Instantiate(explosion, Crate.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Destroy(col.gameObject);
        }
    }
}
