/*
 * When the Player enters, spawns the TitleOut prefab at TitleOutPos and destroys the first
 * Title-tagged object found. Then it destroys this trigger object, so later entries spawn nothing.
 */
using System;

[Serializable]
public class TitleOutTrigger : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform TitleOut = null;
    public UnityEngine.GameObject TitleOutPos = null;
    public virtual void OnTriggerEnter2D(UnityEngine.Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            UnityEngine.Object.Instantiate(TitleOut, TitleOutPos.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Destroy(UnityEngine.GameObject.FindWithTag("Title"));
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
