/*
 * Moves the otut object to the otutpos object's position whenever a Player-tagged collider enters
 * this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class OtutTeleporter : MonoBehaviour
{
	public GameObject otut;
	public GameObject otutpos;
	
	public virtual void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "Player")
		{
			otut.transform.position = otutpos.transform.position;
		}
	}
}
