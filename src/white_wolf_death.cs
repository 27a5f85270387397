using UnityEngine;
using System.Collections;

/// <summary>
/// Swaps the wolf for a corpse and a cigar when it dies, either on touching the Wolf object or when
/// HealthScript raises its death flag.
/// </summary>
public class white_wolf_death : MonoBehaviour {
	
	public GameObject Corpse;
	/// <summary>
	/// Collisions are matched against this exact object, so only this wolf triggers the death.
	/// </summary>
	public GameObject Wolf;
	public GameObject Cigar;
	/// <summary>
	/// Stays null until the first death; once set, instantiate_dead does nothing more, so only one
	/// corpse and cigar are ever made.
	/// </summary>
	public GameObject dead;
	//position stuff the last know position of the dead wolf
	public static Vector2 last_position;
	//to check if the white wolf is dead or not
	public static bool white_wolf_dead = false;
	//Screeen fader stuff
	public GameObject Screen_fader_prefab;
	/// <summary>
	/// Replaced with a fresh instance of the prefab when the wolf dies; every fade function reads
	/// this one.
	/// </summary>
	public GameObject Screen_fader;
	/// <summary>
	/// Fraction of the remaining colour gap closed per second; at 60 fps one frame moves about
	/// 0.19/60 ≈ 0.003 of the way, so the colour only approaches its target and the fades test
	/// thresholds instead of exact values.
	/// </summary>
	public float fadeSpeed = 0.19f;
	//sceneStarting = true lets us know that it is at the start of the scene
	private bool sceneStarting = true;

	void Start()
	{
		Debug.Log(Screen_fader.transform.position +" black position");		
	}

	//function called on collision
	void OnCollisionEnter2D(Collision2D col)
	{
		//if the game object we are touching is a wolf then set it to dead
		if(col.gameObject == Wolf)
			instantiate_dead(Wolf);
	}

	void Update()
	{
		Debug.Log (white_wolf_dead + "white wolf death");
		//change the sprite to dead
		if(HealthScript.white_wolf_death)
			instantiate_dead(Wolf);
	}
	
	//starts the scene fading from black
	public void StartScene()
	{
		//fade from black
		FadeToClear ();
		
		// if the screen is almost clear...
		if (Screen_fader.guiTexture.color.a <= 0.05f) {
			// ... set the colour to clear and disable the GUITexture.
			Screen_fader.guiTexture.color = Color.clear;
			Screen_fader.guiTexture.enabled = false;
			
			// The scene is no longer starting.
			sceneStarting = false;
		}
	}
	
	/// <summary>
	/// After a two second wait it takes one fade step, and Game Over loads only once alpha is at
	/// least 0.5.
	/// </summary>
	public IEnumerator EndScene()
	{
		yield return new WaitForSeconds(2);

		if(Screen_fader.gameObject.active)
			{
			//call the screen fader to be true
				Debug.Log("it goes here");
				Screen_fader.guiTexture.enabled = true;
				
				// Start fading towards black.
				FadeToBlack ();
				
				// If the screen is almost black...
				if (Screen_fader.guiTexture.color.a >= 0.5f)
					// ... load the game over level.
					Application.LoadLevel("Game Over");
			}
	}
	
	//fade to clear function
	public void FadeToClear ()
	{
		// Lerp the colour of the texture between itself and transparent.
		Screen_fader.guiTexture.color = Color.Lerp(Screen_fader.guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	//function to fad to black
	public void FadeToBlack ()
	{
		Debug.Log ("called");
			// Lerp the colour of the texture between itself and black.
			Screen_fader.guiTexture.color = Color.Lerp(Screen_fader.guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	//function that makes the wolf into the dead one
	public void instantiate_dead(GameObject col)
	{
		// Set before the guard, so repeat calls still mark the wolf dead even though nothing new
		// is spawned.
		white_wolf_dead = true;
		//dead is our dead wolf object
		//if dead is null, and there is a object that was passed into the function....
		if(dead == null && col != null)
		{
			//set last known position to position of the dead wolf
			last_position = col.transform.position;
			//spawn the cigar where the wolf was
			Instantiate(Cigar, col.transform.position, Quaternion.identity);
			//make corpse from prefab
			dead = Instantiate(Corpse, col.transform.position, Quaternion.identity) as GameObject;
			//delete wolf game object
			Destroy(col.gameObject);
			//reset biogum taken
			power_ups.biogum_taken = false;
			//makes an instance of the screen fader game object
			Screen_fader = (GameObject)Instantiate(Screen_fader_prefab, new Vector2(0,-4), Quaternion.identity);
			//set the alpha of the screen fader to 0 so its transparent at the start
			Color faderColor = Screen_fader.guiTexture.color;
			faderColor.a = 0;
			Screen_fader.guiTexture.color = faderColor;
			//if the wolf faces right dead facing right
			if(WhiteWolfMovement.look_right)
				dead.transform.localScale = new Vector3(-1,1,1);
			//if the wolf faces left, dead faces left
			else
				dead.transform.localScale = new Vector3(1,1,1);
			// Clearing the flag stops Update from calling this again every frame.
			HealthScript.white_wolf_death = false;
		}
	}

}
