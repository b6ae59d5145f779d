/*
 * At Start, sets a random local rotation masked per axis by rotation, then moves along axis in
 * local space every frame.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {
	public bool gravity;
	public float speed = 30f;
	public Vector3 rotation = Vector3.forward;
	
	public Vector3 axis = Vector3.forward;

	private Vector3 dir;

	void Start ()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}

	void Update ()
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
		
	}
}
