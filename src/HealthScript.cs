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
public class HealthScript : MonoBehaviour {
	
	public int x;  
	public int y;
	public int w;
	public int h;
	public Texture2D Background;   
	public Texture2D Foreground;
	

	public float amount_increased;	
	/// <summary>
	/// Read by white_wolf_death.Update, which spawns the corpse and then clears it.
	/// </summary>
	public static bool white_wolf_death = false;
	
	 //Set the sizes that yo ugot from GIMP or Photoshop
	public float originalWidth;
	public float originalHeight;
	
	//scale of the picture
	private Vector3 scale;
	/// <summary>
	/// Static and shared with every other reader; it starts at 0.17 and is only ever raised here.
	/// </summary>
	public static float val = 0.17f;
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

		// Rises 0.02 per second, so going from 0.17 to the 0.8 death mark takes (0.8 - 0.17) /
		// 0.02 = 31.5 seconds.
		val += Time.deltaTime * 0.02f;
		//if val drops to the starting value (.17) or below, keep it there
		if(val <= 0.17f) val = 0.17f;
		
		//if the val is equal or greater than 80% of the health bar
		//then health of wolf goes to zero from script
		if(val >= 0.8f)
		{
			//sound is sound of our heart heartbeat.
			audio.clip = healthSound;
			audio.Stop();
			// Nothing in this script lowers val, so once it reaches 0.8 this is set again every
			// frame.
			white_wolf_death = true;
			
		}
		
		//if the val is 60 % or more (and below the 80 % death mark), sound of a heart beat
		else if(val >= 0.6f)
		{
			
			//if its not playing then play it
			//so it doesnt loop over and over
			if(!audio.isPlaying)
			{
				audio.clip = healthSound;
				// Started only when silent, so the heartbeat is not restarted each frame.
				audio.Play();
			}
		}
		
		//change this number for editing at what percentage you want the sound to cutoff
		if(val <= 0.59f)
		{
			// Between 0.59 and 0.6 neither branch runs and the sound keeps its current state.
			audio.clip = healthSound;
			audio.Stop();
		}
	}
}
