/*
 * Waits three seconds after the scene starts, then loads the scene named Episode 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lvl0 : UnityEngine.MonoBehaviour {

	public IEnumerator Start () {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("Episode 1");
        }
}
