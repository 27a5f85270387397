/*
 * A behaviour whose Start and Update hooks run but do nothing.
 */
using System;

[Serializable]
public class EmptyBehaviour : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
