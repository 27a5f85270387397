using UnityEngine;


/*
 * 
 * 
 * 
 * depleting health bar script
 * 
 * 
 * 
 * 
 */
public class HealthBar : MonoBehaviour {
	
	public int x;  
	public int y;
	public int w;
	public int h;
	public Texture2D Background;   
	public Texture2D Foreground;

	public float amount_increased;	
	public static bool white_wolf_death = false;

	 //Set the sizes that yo ugot from GIMP or Photoshop
	public float originalWidth;
	public float originalHeight;
	
	//scale of the picture
	private Vector3 scale;
	/// <summary>
	/// Static, so every HealthBar shares this fill and each Start resets it; with h = 200, 0.17
	/// shows 34 units of the bar.
	/// </summary>
	public static float val = 0.17f; //our current value
	//sound
	public AudioClip healthSound;
	
	void Start()
	{
		val = 0.17f; //the starting health
		white_wolf_death = false;

	}
	
	
	void OnGUI()
	{
		//scale
		//this is for different screen solutions and resolutions
		//so it will display consistently
		scale.x  = Screen.width/originalWidth; // calculate hor scale
		scale.y  = Screen.height/originalHeight; // calculate vert scale
		scale.z  = 1;

		var svMat = GUI.matrix;  // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		// x, y, w and h are in originalWidth/originalHeight units; with originalWidth 1024 on a
		// 2048 wide screen they draw twice as wide.
		GUI.BeginGroup (new Rect (x, y, w, h));
		//red bg
		if (Background != null)  
			GUI.DrawTexture (new Rect (0,0, w, h), Background);
		
		 
		//cut off if its less than zero
		GUI.BeginGroup (new Rect (0, 0, w, val * h));
		
		// Draw the health bar
		GUI.DrawTexture (new Rect (0, 0, w, h), Foreground);
		// Closes the inner clip group first; groups must end in reverse order of opening.
		GUI.EndGroup ();
		GUI.EndGroup ();
		GUI.matrix = svMat; // restore matrix
	}
}
