/*
 * Has an empty Start and Update, so attaching it has no effect at runtime.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update ()
    {
       
    }
}
