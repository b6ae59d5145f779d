/*
 * Measures the distance to the assigned player once at start; Update does nothing.
 */
using UnityEngine;

public class camera_near_far_controller : MonoBehaviour {
public GameObject player;
	// Use this for initialization
	void Start () {
		// player must be assigned in the editor, or reading its transform throws.
		float distance = Vector3.Distance(transform.position,player.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
