using UnityEngine;

/// <summary>
/// Click handler for one tile; each click tests whether every tile is level before turning this
/// one.
/// </summary>
public class Puzzle : MonoBehaviour {
	
	public Vector2  piece_pos;
	public Vector3 mouse_pos;
	public GameObject[] puzzle_piece;
	public int  sum_angle;
	public  float[]  angle;
	public static bool  puzzle_over;
	public  GameObject  Flora;
	public  GameObject  FloraPos; 
	public AudioClip CompletedSound;
	
	void Start (){
		// The check reads indexes 0 to 15, so the scene needs at least sixteen objects tagged
		// pieces.
		puzzle_piece = GameObject.FindGameObjectsWithTag("pieces");
        puzzle_over = false;
	}
	
	void Update () {
	}

	void OnMouseDown (){
		sum_angle = 0 ; 
	 	if(Input.GetMouseButtonDown(0)){   // check left mouse click 
			// Euler z is read as 0 to 360, so a tile counts as level only below 11 degrees; 359
			// does not pass.
			if(	!puzzle_over && puzzle_piece[0].gameObject.transform.rotation.eulerAngles.z < 11 &&   // check if all  the gameobjects have 0 degree as rotation then the puzzle will be over
				puzzle_piece[1].gameObject.transform.rotation.eulerAngles.z < 11 && 
				puzzle_piece[2].gameObject.transform.rotation.eulerAngles.z < 11 &&
				puzzle_piece[3].gameObject.transform.rotation.eulerAngles.z < 11 &&
				puzzle_piece[4].gameObject.transform.rotation.eulerAngles.z < 11 &&
				puzzle_piece[5].gameObject.transform.rotation.eulerAngles.z < 11 && 
				puzzle_piece[6].gameObject.transform.rotation.eulerAngles.z < 11 && 
				puzzle_piece[7].gameObject.transform.rotation.eulerAngles.z < 11 && 
				puzzle_piece[8].gameObject.transform.rotation.eulerAngles.z < 11 && 
				puzzle_piece[9].gameObject.transform.rotation.eulerAngles.z < 11 &&
				puzzle_piece[10].gameObject.transform.rotation.eulerAngles.z < 11 && 
				puzzle_piece[11].gameObject.transform.rotation.eulerAngles.z < 11 && 
				puzzle_piece[12].gameObject.transform.rotation.eulerAngles.z < 11 && 
				puzzle_piece[13].gameObject.transform.rotation.eulerAngles.z < 11 &&
				puzzle_piece[14].gameObject.transform.rotation.eulerAngles.z < 11 &&
				puzzle_piece[15].gameObject.transform.rotation.eulerAngles.z < 11) {			
					
						// if all objects have its rotation angle as 0 it will work 
						Debug.Log ("check out it works " + puzzle_over);
						puzzle_over = true ; // condition true 
						Instantiate(Flora,FloraPos.transform.position, Quaternion.identity);  // flora block appears at the flora position 
						audio.PlayOneShot (CompletedSound);
						Debug.Log ("check out it works " + puzzle_over);
						

	
		}
			// Each turn adds 90 degrees, so four clicks bring a tile back to 0; once puzzle_over is
			// set, shared by every tile, no tile turns or blooms again.
			if(puzzle_over == false)
		transform.rotation *= Quaternion.Euler(0,0,90);
	}
	
}
}
