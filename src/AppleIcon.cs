/*
 * Draws the apple texture on every GUI pass at a fixed 50×60 size, placed width/1.15 across and
 * height/100 down from the top-left.
 */
using System;

[Serializable]
public class AppleIcon : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture apple = null;
    public virtual void OnGUI()
    {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 1.15f, UnityEngine.Screen.height / 100, 50, 60), apple);
    }
}
