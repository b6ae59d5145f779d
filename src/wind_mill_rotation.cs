/*
 * Spins the object one degree about its Z axis on every physics step.
 */
using UnityEngine;

public class wind_mill_rotation : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void FixedUpdate ()
    {
        transform.Rotate(0, 0, 1);
	}
}
