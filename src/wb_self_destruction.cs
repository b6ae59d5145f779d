/*
 * Destroys its own game object five seconds after it starts.
 */
using UnityEngine;

public class wb_self_destruction : MonoBehaviour
{
	// Use this for initialization
	void Start () {
        Destroy(gameObject, 5);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
