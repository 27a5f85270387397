/*
 * Runs the bio gum item. Each frame the item is put back at start_position in its parent's space.
 * Once power_ups reports it taken and either inventory is open, it moves to
 * power_ups_script.power_ups_pos. A cursor within 0.5 units of it on both axes spawns the inflated
 * gum, asks WhiteWolfMovement for its bubble animation and destroys the item.
 */
using System;
using UnityEngine;

[Serializable]
public class bio_gum : MonoBehaviour
{
	public Vector2 cw;
	public static bool bubble_gum__character_anim =  false;
	public GameObject inflated_gum_prefab;
	public GameObject inflated_gum;
	public static int count = 0;
	public static bool move_gum;
	public Vector3 start_position;
	
	public virtual void Start (){
		var color = this.renderer.material.color;
		color.a = 1;
		this.renderer.material.color = color;
		this.transform.localPosition = start_position;
	}
	
	public virtual void Update (){
		this.transform.localPosition = start_position;
		if (power_ups.biogum_taken)
		{
			if (!EnemyPatrol.showinventory || !smart_otos.showinventory)
			{
				Debug.Log(EnemyPatrol.showinventory);
			}
		}
		if (power_ups.biogum_taken && (EnemyPatrol.showinventory || smart_otos.showinventory))
		{
			Debug.Log("bio gum activated " + power_ups.biogum_taken);
			this.transform.position = power_ups_script.power_ups_pos;
			if (Mathf.Abs(this.transform.position.x - Camera.main.ScreenToWorldPoint(Input.mousePosition).x) < 0.5f && Mathf.Abs(this.transform.position.y - Camera.main.ScreenToWorldPoint(Input.mousePosition).y) < 0.5f)
			{
				if (inflated_gum == null)
				{
					// characterposition is the wolf's body position at its last tap, not its
					// current one.
					inflated_gum = (GameObject)Instantiate(inflated_gum_prefab, WhiteWolfMovement.characterposition, Quaternion.identity);
					power_ups.biogum_taken = false;
					bubble_gum__character_anim = true;
					UnityEngine.Object.Destroy(this.gameObject);
				}
				else
				{
					bubble_gum__character_anim = false;
				}
			}
			// Set on every docked frame with an inventory open, not only on a tap; bubble_move
			// waits for it before moving.
			move_gum = true;
		}

	}
	
	public virtual void OnMouseDown ()
	{
	}
}
