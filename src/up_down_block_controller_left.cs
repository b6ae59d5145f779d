/*
 * Releases the children one after another, 0.3 seconds apart, by setting the allow flag on each
 * child's lerp_single_block.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class up_down_block_controller_left : MonoBehaviour
{
    int i = 0;

    public void start_falling()
    {
        // The counter is never reset, so the chain stops for good after the last child.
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
        yield return new WaitForSeconds(0.3f);
        start_falling();
    }
}
