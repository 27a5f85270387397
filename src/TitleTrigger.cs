/*
 * When the Player enters, spawns the Title prefab at TitlePos and destroys this trigger object, so
 * later entries spawn nothing more.
 */
using System;

[Serializable]
public class TitleTrigger : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform Title = null;
    public UnityEngine.GameObject TitlePos = null;
    public virtual void OnTriggerEnter2D(UnityEngine.Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            UnityEngine.Object.Instantiate(Title, TitlePos.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
