using System;
using UnityEngine;

[Serializable]
public class power_ups_script : MonoBehaviour
{
	public GameObject power_ups_prefab;
	public GameObject power_ups_clone;
	public static Vector2 power_ups_pos;
	
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void  Update (){
		
		// Follows the active enemy, 1.1 units above it: the smart otos whose menu is open, else the
		// last EnemyPatrol dragged. power_ups_pos is static so bio_gum can dock there.
		if(EnemyPatrol.power_ups_created || smart_otos.power_ups_created){		
			Vector2 active_enemy_position = smart_otos.showinventory ? smart_otos.active_enemy_position : EnemyPatrol.active_enemy_position;
			// transform.position returns a copy, so the axes are edited on the copy and written
			// back.
			var position = this.transform.position;
			position.x = active_enemy_position.x;
			position.y = active_enemy_position.y + 1.1f;
			this.transform.position = position;
			power_ups_pos = new Vector2(this.transform.position.x, this.transform.position.y);
		}
		// Shown only while the inventory is open, by switching alpha between 1 and 0. The object
		// stays active.
		if (EnemyPatrol.showinventory || smart_otos.showinventory)
		{
			var color = this.renderer.material.color;
			color.a = 1;
			this.renderer.material.color = color;
		}
		else
		{
			var color = this.renderer.material.color;
			color.a = 0;
			this.renderer.material.color = color;
		}
	}
	
	public virtual void OnMouseDown ()
	{
	}
	
	public virtual void onMouseUp ()
	{
	}
}
