/*
 * Sets lerp_single_block.allow on each child in order, 0.1 s apart. An outside call to
 * small_cube_enabler starts the chain, which reschedules itself through wait until all children
 * are done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class small_cube_manager : MonoBehaviour
{
    int i;
    // Start is called before the first frame update
    void Start()
    {
        i = 0;

    }

    IEnumerator wait()
    {

        yield return new WaitForSeconds(0.1f);
        small_cube_enabler();
    }

    public void small_cube_enabler()
    {
        transform.GetChild(i).GetComponent<lerp_single_block>().allow = true;
        i++;
        if (i < transform.childCount)
        {
            StartCoroutine("wait");

        }
    }
}
