/*
 * Spins its object about local Z at 75 degrees per second.
 */
using UnityEngine;
public class Rotate_Points : MonoBehaviour
{
    public float Rotate_Y_Value;
    void Update()
    {
        transform.Rotate(0, 0, 75 * Time.deltaTime);
    }
}
