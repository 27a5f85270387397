/*
 * Unity runs this handler as a coroutine. When an object tagged Crate enters the trigger, it plays
 * the break clip and waits time seconds of scaled time. It then spawns the explosion where the
 * crate is and destroys the crate.
 */
using System;

[Serializable]
public class CrateBreakEffect : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform explosion = null;
    public float time = 0;
    public UnityEngine.AudioClip cratedestroy = null;
    public UnityEngine.GameObject otos = null;
    public virtual System.Collections.IEnumerator OnTriggerEnter2D(UnityEngine.Collider2D col)
    {
        if (col.gameObject.tag == "Crate")
        {
            audio.PlayOneShot(cratedestroy);
            yield return new UnityEngine.WaitForSeconds(time);
            UnityEngine.Object.Instantiate(explosion, col.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Destroy(col.gameObject);
        }
    }
}
