/*
 * Spins its object each frame at X, Y and Z degrees per second.
 */
using UnityEngine;
public class Rotate : MonoBehaviour
{
    public float X;

    public float Y;

    public float Z;
    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(X * Time.deltaTime, Y * Time.deltaTime, Z * Time.deltaTime);
    }
}
