/*
 * Blinks five child TextMesh labels in turn. Every 0.25 seconds all five are set to white, then
 * the label at index i turns red or stays white depending on _switch. i then advances through 0 to
 * 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class disco_text_anim : MonoBehaviour
{
    List<GameObject> mylist = new List<GameObject>();
    int i;
    bool _switch;
    // Start is called before the first frame update
    void Start()
    {
        // The first five children must exist and carry a TextMesh.
        for (int j = 0; j < 5; j++)
        {
            mylist.Add(transform.GetChild(j).gameObject);
        }
        StartCoroutine("wait");
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.25f);

        disco_text();
    }

    public void disco_text()
    {
        foreach (var item in mylist)
        {
            item.GetComponent<TextMesh>().color = Color.white;
        }
        // _switch flips each tick while i moves on, so red lands on alternate labels. With five
        // labels the pattern shifts each pass: i=0 red, 1 white, 2 red, 3 white, 4 red, then 0
        // white.
        if (_switch==false)
        {
            transform.GetChild(i).gameObject.GetComponent<TextMesh>().color = Color.red;
            _switch = true;
        }
        else
        {
            transform.GetChild(i).gameObject.GetComponent<TextMesh>().color = Color.white;
            _switch = false;
        }
        
        // The coroutine waits before calling back, so it sees i after the increment below.
        StartCoroutine("wait");

        i = i + 1;
        if (i>4)
        {
            i = 0;
        }




    }
}
