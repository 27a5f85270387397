/*
 * Every timeDelay seconds, starting timeDelay seconds after Start, spawns prefab at this object's
 * position until the object is destroyed or deactivated.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MusicKey : UnityEngine.MonoBehaviour {

    public GameObject prefab;
    public int timeDelay = 2;
    
	    public IEnumerator Start () 
	    {
			for (;;)
				{
			        yield return new WaitForSeconds(timeDelay);
				
				
			        Instantiate (prefab, transform.position, Quaternion.identity);
					}
        
   		}
    
}
