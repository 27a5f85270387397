/*
 * Opens a fixed web page in the system browser when this object is clicked.
 */
using System;

[Serializable]
public class FB : UnityEngine.MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        UnityEngine.Application.OpenURL("https://www.facebook.com/ExampleGameStudio");
    }
}
