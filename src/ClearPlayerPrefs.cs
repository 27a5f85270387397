/*
 * Erases every saved PlayerPrefs key and value when this object starts.
 */
using System;

[Serializable]
public class ClearPlayerPrefs : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.PlayerPrefs.DeleteAll();
    }
}
