/*
 * Fades this object's Light by lighting intensity units per second until intensity reaches zero;
 * e.g. lighting 1 from intensity 2 takes about two seconds. With flashFlg set, the light starts
 * off for flashTimer seconds, and Update does not fade it during that gap.
 */
using System;

[Serializable]
public class Lighting : UnityEngine.MonoBehaviour
{
    public float lighting = 1;
    public UnityEngine.Light lightPower = null;
    public bool flashFlg = false;
    public float flashTimer = 0.3f;
    public virtual System.Collections.IEnumerator Start()
    {
        this.lightPower = this.light;
        if (this.flashFlg)
        {
            this.lightPower.enabled = false;
            yield return new UnityEngine.WaitForSeconds(this.flashTimer);
            this.lightPower.enabled = true;
        }
    }

    public virtual void Update()
    {
        if (this.lightPower.intensity > 0 && this.lightPower.enabled)
        {
            this.lightPower.intensity -= this.lighting * UnityEngine.Time.deltaTime;
        }
    }
}
