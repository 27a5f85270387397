/*
 * Deactivates its own object on the first frame that Wolf is unset or destroyed; Update then stops
 * running.
 */
using System;

[Serializable]
public class DeadWolf : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Wolf = null;
    public virtual void Update()
    {
        if (Wolf == null)
        {
            gameObject.SetActive(false);
        }
    }
}
