/*
 * Sets the time scale to zero on start, freezing scaled game time.
 */
using UnityEngine;

public class time_scale_demo : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
