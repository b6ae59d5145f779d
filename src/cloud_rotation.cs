/*
 * Spins this object about its y axis at five degrees per second, independent of frame rate.
 */
using UnityEngine;

public class cloud_rotation : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		Vector3 rotation = transform.eulerAngles;
		rotation.y += Time.deltaTime * 5;
		transform.eulerAngles = rotation;
	}
}
