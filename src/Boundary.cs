using UnityEngine;

/// <summary>
/// Serializable so min and max show and save in the Inspector.
/// </summary>
[System.Serializable]
public class Boundary
{
	//used to declare winthin the game world in the Cam.cs
	//this is the min and max for the size of the camera within game world
	public Vector2 min;
	public Vector2 max;
}
