/*
 * Rotates the object by mouse movement every frame, scaled by senstivity.
 */
using UnityEngine;

public class RoatateCamera : MonoBehaviour
{ 
    // Start is called before the first frame update
    public float senstivity = 5;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Mouse Y is negated so that moving the mouse up tilts the view up. Mouse X turns it left
        // and right.
        transform.eulerAngles = transform.eulerAngles + new Vector3(-Input.GetAxis("Mouse Y") * senstivity, Input.GetAxis("Mouse X") * senstivity, 0);
    }
}
