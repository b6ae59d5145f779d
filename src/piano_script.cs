/*
 * Cycles through this object's children in order, firing each one's "play" trigger every 0.1
 * seconds. After the last child it wraps back to the first. Each pick_random call starts a
 * coroutine that calls pick_random again, so the loop runs until the object is disabled or
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class piano_script : MonoBehaviour
{
    private int count;
    List<GameObject> mylist = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        
        for (int i = 0; i < transform.childCount; i++)
        {
            mylist.Add(transform.GetChild(i).gameObject);
        }
        pick_random();
    }

    public void pick_random()
    {
        mylist[count].GetComponent<Animator>().SetTrigger("play");
        // With three keys, count goes 0, 1, 2 and then back to 0.
        if (count < mylist.Count - 1)
        {
            count++;
        }
        else
        {
            count = 0;
        }
        StartCoroutine("wait");

    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.1f);
        pick_random();
    }
}
