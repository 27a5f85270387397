/*
 * When this object wakes, it spawns the music prefab at its own position, unless MusicInstance
 * already holds an object.
 */
using System;

[Serializable]
public class MusicPersist : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject music = null;
    public UnityEngine.GameObject MusicInstance = null;
    public virtual void Awake()
    {
        if (MusicInstance == null)
        {
            MusicInstance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(music, transform.position, UnityEngine.Quaternion.identity);
        }
    }
}
