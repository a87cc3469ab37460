/*
 * Moves each cloud along negative local z at Speed units per second and snaps it back to the first
 * cloud's starting position once it passes -6.8.
 */
using UnityEngine;

public class CloudMove : MonoBehaviour {

	public Transform[] Clouds;
	public float Speed;
	public Vector3 StartPosition;
	// Use this for initialization
	void Start () {
	StartPosition = Clouds[0].localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < Clouds.Length; i++){
			if(Clouds[i].localPosition.z < -6.8f){
				Clouds[i].localPosition = StartPosition;
			}else{
				Clouds [i].localPosition = new Vector3 (Clouds [i].localPosition.x, Clouds [i].localPosition.y, Clouds [i].localPosition.z - Speed * Time.deltaTime);
			}
		}
	
	}
}
