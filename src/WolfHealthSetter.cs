/*
 * Sets HealthScript.val to 0.9 whenever an object named White Wolf collides with this object.
 */
using UnityEngine;

public class WolfHealthSetter : MonoBehaviour {

	public void OnCollisionEnter2D(Collision2D col) {
		if(col.gameObject.name=="White Wolf")
			HealthScript.val=0.9f;
	}
	
}
