/*
 * At start, finds the object named Music and destroys it.
 */
using System;

[Serializable]
public class MusicRemover : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject music = null;
    public virtual void Start()
    {
        music = UnityEngine.GameObject.Find("Music");
        UnityEngine.Object.Destroy(music);
    }
}
