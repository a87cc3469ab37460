/*
 * Spins its object about local Y at 30 degrees per second.
 */
using UnityEngine;

public class Rotate_Hammer : MonoBehaviour {
    
	void Update () {
        transform.Rotate(0, 30 * Time.deltaTime, 0);
    }
}
