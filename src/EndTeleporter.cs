/*
 * Waits until no Enemy-tagged object remains and puz has been destroyed or was never set. From
 * then on it moves EndTele to obj's position every frame. It plays EndSound a single time, guarded
 * by play_once, which Start resets.
 */
using System;

[Serializable]
public class EndTeleporter : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject EndTele = null;
    public UnityEngine.GameObject obj = null;
    public UnityEngine.GameObject puz = null;
    public UnityEngine.AudioClip EndSound = null;
    public bool play_once = false;
    public virtual void Start()
    {
        play_once = false;
    }

    public virtual void Update()
    {
        if (UnityEngine.GameObject.FindGameObjectWithTag("Enemy") == null)
        {
            if (puz == null)
            {
                this.EndTele.transform.position = this.obj.transform.position;
                if (!play_once)
                {
                    audio.PlayOneShot(this.EndSound);
                    this.play_once = true;
                }
            }
        }
    }
}
