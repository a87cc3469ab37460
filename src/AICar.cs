/*
 * Spins every wheel with a fixed motor torque once StartEngine is set, which CarTrigger.FreeCar
 * does, and destroys the car when it enters a Crashed trigger.
 */
using UnityEngine;

public class AICar : MonoBehaviour
{
    public WheelCollider[] Wheels;
    public int MotorTroque;
    public bool StartEngine = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The torque is applied again every frame for as long as the flag stays true.
        if (StartEngine)
        {
            for (int i = 0; i < Wheels.Length; i++)
                Wheels[i].motorTorque = MotorTroque;
        }
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Crashed"))
        {
            Destroy(gameObject);
        }
    }
}
