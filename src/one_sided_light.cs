/*
 * Cycles coloured lights along six groups of six child lamps: every quarter second all lamps turn
 * navy blue and one group takes the next colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class one_sided_light : MonoBehaviour
{
    int i;
    List<GameObject> mylist = new List<GameObject>();

    void Start()
    {
        //ADDING TO ARRAY
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {

                mylist.Add(transform.GetChild(i).transform.GetChild(j).gameObject);


            }

        }
        StartCoroutine("wait");
    }
    void Update()
    {

    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.25f);
        light_swtiching_control();
    }

    public string[] light_clr;
    int light_color_index;

    public void light_swtiching_control()
    {
        //DISABLING ALL ----- ANCHORS
        foreach (GameObject go in mylist)
        {
            go.GetComponent<Renderer>().material = Resources.Load<Material>("navy_blue");

        }

        //ENABLING ON INDEX - ANCHORS
        for (int z = 0; z < 6; z++)
        {

            transform.GetChild(i).gameObject.transform.GetChild(z).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>(light_clr[light_color_index]);
        }
        // Group and colour advance together, group 0 to 5 and colour 0 to 2, so light_clr needs
        // three names; successive calls give group 0 colour 0, group 1 colour 1, then group 3
        // colour 0.
        if (i < 5)
        {
            i++;
        }
        else
        {
            i = 0;
        }

        light_color_index++;

        if (light_color_index > 2)
        {
            light_color_index = 0;

        }

        // Restarting wait makes the cycle repeat forever.
        StartCoroutine("wait");

    }
}
