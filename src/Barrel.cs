/*
 * Releases a group of kinematic barrel bodies so that physics moves them.
 */
using UnityEngine;

public class Barrel : MonoBehaviour
{
    public Rigidbody[] Barrels;

    public void FreeBarrels()
    {

        foreach (Rigidbody c in Barrels)
        {
            c.isKinematic = false;
        }
    }
}
