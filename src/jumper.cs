/*
 * Plays JumpSound when this object collides with an object named Jumper.
 */
using UnityEngine;

public class jumper : MonoBehaviour
{
    public AudioClip JumpSound;

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "Jumper")
        audio.PlayOneShot(JumpSound);
    }
}
