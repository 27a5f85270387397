/*
 * Start runs as a coroutine, waiting sec seconds before spawning the GameEnd prefab at this
 * object's position.
 */
using UnityEngine;
using System.Collections;

public class game_end_trigger : MonoBehaviour
{

    public GameObject GameEnd;
    public int sec;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(sec);
        Instantiate(GameEnd, transform.position, Quaternion.identity);
	}
}
