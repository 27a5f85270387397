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
public class DecayBar : MonoBehaviour {
	
	public int x;  
	public int y;
	public int w;
	public int h;
	public Texture2D Background;   
	public Texture2D Foreground;
	
	/// <summary>
	/// Per instance, unlike the static val of the health bars, so each DecayBar drains on its own;
	/// Start replaces 0.17 with 0.79.
	/// </summary>
	public float val = 0.17f;
	public float amount_increased;	
	public static bool white_wolf_death = false;
	
	 //Set the sizes that yo ugot from GIMP or Photoshop
	public float originalWidth;
	public float originalHeight;
	
	//scale of the picture
	private Vector3 scale;
	public float ratio;
	void Start()
	{
		val = 0.79f; //the starting health
		white_wolf_death = false;
		ratio = Camera.main.aspect;
		Debug.Log (ratio);
		// Aspect 1.4 or less, such as 4:3 at about 1.33, switches to 1024x768 fullscreen; wider
		// screens keep their resolution.
		if(ratio <= 1.4f)
			Screen.SetResolution(1024,768, true);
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
		GUI.BeginGroup (new Rect (x, y, w, h));
		//red bg
		if (Background != null)  
			GUI.DrawTexture (new Rect (0,0, w, h), Background);
		
		//cut off if its less than zero
		GUI.BeginGroup (new Rect (0, 0, w, val * h));
		
		// Draw the health bar
		GUI.DrawTexture (new Rect (0, 0, w, h), Foreground);
		GUI.EndGroup ();
		GUI.EndGroup ();
		GUI.matrix = svMat; // restore matrix
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Drains 0.2 per second, so 0.79 reaches the 0.17 floor in (0.79 - 0.17) / 0.2 = 3.1
		// seconds.
		val -= Time.deltaTime * 0.2f;
		//if val drops to .17 or below, keep it there
		if(val <= 0.17f) val = 0.17f;
		
		//if the val is equal or greater than 80% of the health bar
		//then health of wolf goes to zero from script
		if(val >= 0.8f)
		{
			// This flag is separate from HealthScript.white_wolf_death, which the death handler
			// reads.
			white_wolf_death = true;
			
		}
	
		
		
	}
}
