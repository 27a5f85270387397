/*
 * Sets this object's x from how far Char has moved since Start, divided by offset. It moves the
 * same way as Char when FollowCharacter is true and the opposite way otherwise, keeping y and z.
 */
using UnityEngine;

[System.Serializable]
public class Parallax : UnityEngine.MonoBehaviour {
	
	
	float X;

	public float  offset;

	public bool FollowCharacter;
	
	public Transform Char;
	
	
	// Use this for initialization
	public void Start () {
		
		if (Char != null){
			X = Char.transform.position.x;
		}

		
	}
	
	

	// Update is called once per frame
	public void Update () {
	
		if (Char != null) {

			if(FollowCharacter == true){
				
				
				// Example: Char moving from x 2 to 12 with offset 5 puts this object at x 2, or at
				// -2 in the other branch.
				float posX = (Char.transform.position.x - X) /offset ;
				
				Vector3 tempPos= transform.position;
				tempPos.x= posX;
				transform.position = tempPos;
			}
			else
			{
		
			float posX = (X - Char.transform.position.x) /offset ;
		
			Vector3 tempPos= transform.position;
			tempPos.x= posX;
			transform.position = tempPos;
			}
	}
	
	
}
}
