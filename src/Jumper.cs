/*
 * Replays the SpringHammer animation every 3 seconds, with the coroutine starting a new copy of
 * itself after each wait.
 */
using UnityEngine;
using System.Collections;

public class Jumper : MonoBehaviour {

	void Start () {
		StartCoroutine ("StartJumper");
	}

	void Update () {
	
	}

	IEnumerator StartJumper(){
		GetComponent<Animation>().Play("SpringHammer");
		yield return new WaitForSeconds(3);
		StartCoroutine ("StartJumper");
	}
}
