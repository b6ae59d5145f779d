/*
 * Picks a random direction at Start and moves the object along it every frame at speed, optionally
 * adding gravity's drift each frame.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
	public bool gravity;
	public float speed = 30f;
	public Vector3 baseDir = Vector3.zero;
	
	public Vector3 axis = Vector3.forward;

	private Vector3 dir;

	void Start ()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
		// Scale multiplies component by component, so a zero in axis removes that component of the
		// direction.
		dir.Scale(axis);
		dir += baseDir;
	}

	void Update ()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		if (gravity){
			transform.Translate(Physics.gravity * Time.deltaTime);
		}
	}
}
