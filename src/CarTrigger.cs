/*
 * Hands the linked car over to physics and starts its AICar engine.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour {
	public Rigidbody Car;

	public void FreeCar(){
		Car.isKinematic = false;
		Car.GetComponent<AICar> ().StartEngine = true;
	}
}
