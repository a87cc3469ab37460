/*
 * Spins its object about local Z at 70 degrees per second.
 */
using UnityEngine;

public class Rotate_Fan : MonoBehaviour {
    
	void Update () {
        transform.Rotate(0, 0, 70 * Time.deltaTime);
    }
}
