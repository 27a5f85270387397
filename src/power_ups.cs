/*
 * Collects the BioGum glow object: plays a sound, moves that object to (-100, -100) and sets
 * biogum_taken for bio_gum.
 */
using System;
using UnityEngine;

[Serializable]
public class power_ups : MonoBehaviour
{
	public AudioClip PowerupSound;
	public static bool biogum_taken;

	public virtual void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.name == "BioGum glow"){
			audio.PlayOneShot(PowerupSound);
			col.gameObject.transform.position = new Vector2(-100,-100);
			biogum_taken = true;
		}
	}
}
