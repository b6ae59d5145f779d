/*
 * Flashes random child cubes in rotating colours. Start collects the children and starts a loop.
 * wait pauses one second, resets every child to the name_to_be_loaded material, then calls
 * random_picker. random_picker paints a random selection with the next light_color material and
 * starts wait again. Materials are loaded from Resources by name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class disco_random_cube_light : MonoBehaviour
{
    List<GameObject> mylist = new List<GameObject>();
    List<GameObject> mylist_random_objs = new List<GameObject>();
    public string name_to_be_loaded;
    public string[] light_color;
    /// <summary>
    /// Cycles 0, 1, 2, so light_color needs at least three entries.
    /// </summary>
    int light_color_index =0;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            mylist.Add(transform.GetChild(i).gameObject);
        }
        StartCoroutine("wait");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        foreach (var item in mylist)
        {
            item.GetComponent<Renderer>().material = Resources.Load<Material>(name_to_be_loaded);

        }
        random_picker();
    }

    public void random_picker()
    {
        mylist_random_objs.Clear();
        // The integer range excludes 20, so the count is 10 to 19.
        int loop_count = Random.Range(10, 20);
        for (int i = 0; i <loop_count ; i++)
        {
            // Picks are made with replacement, so one cube can be chosen twice and fewer distinct
            // cubes light up.
            mylist_random_objs.Add(mylist.ElementAt(Random.Range(0, mylist.Count)));
        }
        foreach (var item in mylist_random_objs)
        {
            item.GetComponent<Renderer>().material = Resources.Load<Material>(light_color[light_color_index]);
        }
        light_color_index = light_color_index + 1;
        // Wraps back to 0 after index 2.
        if (light_color_index >2)
        {
            light_color_index = 0;
        }
        StartCoroutine("wait");
    }
}
