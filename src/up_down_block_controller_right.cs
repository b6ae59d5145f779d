/*
 * Releases the children one after another, 0.2 seconds apart, by setting the allow flag on each
 * child's lerp_single_block. With five children the last one goes at 0.8 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class up_down_block_controller_right : MonoBehaviour
{
    int i = 0;

    public void start_falling()
    {
        // The counter is never reset, so the chain ends once every child has gone.
        if (i < transform.childCount)
        {
            // trigger lerping
            transform.GetChild(i).GetComponent<lerp_single_block>().allow = true;
            i = i + 1;
            StartCoroutine("wait");
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.2f);
        start_falling();
    }
}
