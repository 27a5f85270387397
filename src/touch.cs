/*
 * On any key or mouse press, casts a 3D physics ray from the camera through the cursor and, on any
 * hit, spawns dd at this object's position and rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class touch : MonoBehaviour
{
	public GameObject dd;
	
	public virtual void  Update (){
		if(Input.anyKeyDown){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast(ray)){
				Instantiate(dd, this.transform.position, this.transform.rotation);
			}
		}
	}
}
