/*
 * Ticks this object like a clock hand: it turns 30 degrees about its Y axis one second after start
 * and then once every second, so a full turn takes twelve ticks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class watch_hand_control : MonoBehaviour
{
    public static int count = 0;
    
	// Use this for initialization
	void Start ()
    {
        Invoke("rotate", 1);
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    public void rotate()
    {
        transform.Rotate(0, 30f, 0);
        StartCoroutine("wait");
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        rotate();
    }
}
