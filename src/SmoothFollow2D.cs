using UnityEngine;

/// <summary>
/// Camera follow that eases toward a point, keeping both ends inside clamp_x and clamp_y, where .x
/// is the minimum and .y the maximum.
/// </summary>
public class SmoothFollow2D : MonoBehaviour {

	public Transform target;
	public float smoothTime = 0.3f;
	private Transform thisTransform;    
	/// <summary>
	/// SmoothDamp keeps its state here between frames; resetting it makes the camera jump.
	/// </summary>
	private Vector2 velocity;
	public Vector2 clamp_x; // clamping the boundaries
	public Vector2 clamp_y; // clamping the boundaries

	public Transform target_death;

	void Start () {
		thisTransform = transform;
	}

	void Update () {

		// With no target, the camera eases toward white_wolf_death.last_position instead.
		if (target != null) {
			// Clamping the current position too pulls a camera that starts outside the bounds back
			// in.
			float newx = Mathf.SmoothDamp (
			Mathf.Clamp(thisTransform.position.x,clamp_x.x, clamp_x.y), // check current location 
			Mathf.Clamp(target.position.x,clamp_x.x, clamp_x.y) ,ref velocity.x, smoothTime );  
			// check boundaries x (target)
			                            
			Vector3 v = thisTransform.position;
			v.x = newx; // changing x smoothly
			thisTransform.position = v;  

			float newy = Mathf.SmoothDamp (
			Mathf.Clamp(thisTransform.position.y, clamp_y.x, clamp_y.y), 
			Mathf.Clamp(target.position.y, clamp_y.x, clamp_y.y),ref velocity.y, smoothTime );   
			//check current location y (target)
		

			Vector3 w = thisTransform.position;
			w.y = newy; // changing y smoothly
			thisTransform.position = w;
		} else {
			float newx = Mathf.SmoothDamp (
			Mathf.Clamp(thisTransform.position.x,clamp_x.x, clamp_x.y), // check current location 
			Mathf.Clamp(white_wolf_death.last_position.x,clamp_x.x, clamp_x.y) ,ref velocity.x, smoothTime );  
			// check boundaries x (target)
			
			Vector3 v = thisTransform.position;
			v.x = newx; // changing x smoothly
			thisTransform.position = v;  
			
			float newy = Mathf.SmoothDamp (
			Mathf.Clamp(thisTransform.position.y, clamp_y.x, clamp_y.y), 
			Mathf.Clamp(white_wolf_death.last_position.y, clamp_y.x, clamp_y.y),ref velocity.y, smoothTime );   
			//check current location y (target)
			
			
			Vector3 w = thisTransform.position;
			w.y = newy; // changing y smoothly
			thisTransform.position = w;
		}
					               
	}

}
