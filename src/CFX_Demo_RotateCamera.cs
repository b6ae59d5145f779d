/*
 * While the shared static rotating flag is true, orbits the object around rotationCenter about
 * world up at speed degrees per second.
 */
using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour {

	public Transform rotationCenter;
	public float speed = 30f;
	
	public static bool rotating = true;
	
	void Update () {
		if (CFX_Demo_RotateCamera.rotating){
			transform.RotateAround(rotationCenter.position, Vector3.up, speed*Time.deltaTime);
		}
	}
}
