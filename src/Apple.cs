/*
 * Reacts to a trigger collider whose object is named exactly "Apple": plays AppleSound, subtracts
 * this frame's deltaTime from HealthScript.val, then destroys that object.
 */
using System;

[Serializable]
public class Apple : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip AppleSound = null;
    public virtual void OnTriggerEnter2D(UnityEngine.Collider2D col)
    {
        if (col.gameObject.name == "Apple")
        {
            audio.PlayOneShot(AppleSound);
            HealthScript.val -= UnityEngine.Time.deltaTime;
            UnityEngine.Object.Destroy(col.gameObject);
        }
    }
}
