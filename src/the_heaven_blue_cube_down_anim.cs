/*
 * Drops this object's children one by one and then shrinks them in the same order, half a second
 * apart. The drop chain restarts itself through call_anim until every child has had the down
 * trigger, then hands over to a shrink chain that repeats through go_back_cube with the small
 * trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class the_heaven_blue_cube_down_anim : MonoBehaviour
{
    private int i = 0;
    private int j = 0;

    // Use this for initialization
    void Start ()
    {
        call_anim();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void call_anim()
    {
        StartCoroutine("wait");
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        
        // down the block gameobject
        transform.GetChild(i).GetComponent<Animator>().SetTrigger("down");

        // check if all blocks have been animated
        i = i + 1;
        if (i < transform.childCount)
        {
            call_anim();
        }
        else
        {
            // The shrink pass waits its own half second first, so with three children the drops
            // fire at 0.5, 1.0 and 1.5 s and the shrinks at 2.0, 2.5 and 3.0 s.
            go_back_cube();
        }
    }

    // go back cube animation
    public void go_back_cube()
    {
        StartCoroutine("wait1");
    }

    IEnumerator wait1()
    {
        yield return new WaitForSeconds(0.5f);
        
        // shrink the block gameobject
        transform.GetChild(j).GetComponent<Animator>().SetTrigger("small");

        // check if all blocks have been animated
        j = j + 1;
        if (j < transform.childCount)
        {
            go_back_cube();
        }
    }
}
