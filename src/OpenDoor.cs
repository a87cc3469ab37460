/*
 * Holds the door animation that CarDrive plays when the bike enters a Door trigger.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour {
	public Animation OpenDoorAnim;

}
