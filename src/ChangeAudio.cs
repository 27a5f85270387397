/*
 * Once no Enemy-tagged object remains, stops this object's AudioSource and spawns the Sound8_2
 * prefab. The mus reference blocks further spawns while that object still exists.
 */
using System;

[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
[Serializable]
public class ChangeAudio : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Sound8_2 = null;
    public UnityEngine.GameObject mus = null;
    public virtual void Update()
    {
        if (UnityEngine.GameObject.FindGameObjectWithTag("Enemy") == null)
        {
            if (mus == null)
            {
                audio.Stop();
                mus = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Sound8_2, transform.position, UnityEngine.Quaternion.identity);
            }
        }
    }
}
