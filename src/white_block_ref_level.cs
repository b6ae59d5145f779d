/*
 * Lays the straight track pieces built from white_main_block_l. Start sets a path material from
 * the scene's comman_script_level flags and adds the GameObject to comman_script_level.mylist.
 * regenerate spawns the next piece 1.5 units off the child pos, turned by block_ref_level.toggle,
 * and hands it a fresh copy of this script before dropping its own.
 */
using UnityEngine;

public class white_block_ref_level : MonoBehaviour
{
    public GameObject block_prefab;
    // Start is called before the first frame update
    void Start()
    {

        // This check stands apart from the else-if chain below, so in music mode a level flag that
        // also matches afterwards replaces this material.
        if (FindObjectOfType<comman_script_level>().music_mode)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("right_left_");
        }

        // Only the first matching level flag in this chain sets child 0's material; with none set,
        // the prefab's material stays.
        if (FindObjectOfType<comman_script_level>().the_beach_level)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("olive_green");
        }
        else
        if (FindObjectOfType<comman_script_level>().the_evil_level)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("path_left_right");
        }
        else if (FindObjectOfType<comman_script_level>().the_disco_level)
        {

            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("blue_");

        }
        else if (FindObjectOfType<comman_script_level>().desert_level)
        {

            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("path_left_right");

        }
        else if (FindObjectOfType<comman_script_level>().the_heaven_level)
        {

            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("fog_shader");
        }
        else if (FindObjectOfType<comman_script_level>().the_city_level)
        {

            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("fog_shader");
        }
        else if (FindObjectOfType<comman_script_level>().the_nature_level)
        {

            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("fog_shader");
        }


        comman_script_level.mylist.Add(this.gameObject);

    }

    public void Update2()
    {
        Vector3 temp = transform.localScale;

        // Only z changes, to the shared block_ref_level.count; x and y are written back as read.
        temp.z = block_ref_level.count;


        transform.localScale = temp;
    }
    public void regenerate()

    {
        block_prefab = Resources.Load<GameObject>("white_main_block_l");
        GameObject block = Instantiate(block_prefab);

        block.transform.localScale = Vector3.one;
        Vector3 temp_pos = transform.Find("pos").transform.position;

        // With pos at (4, 0, 8), toggle false gives (5.5, 0, 6.5) at 90 degrees about y, and
        // toggle true gives (2.5, 0, 9.5) at 0 degrees.
        if (block_ref_level.toggle == false)
        {
            temp_pos.z -= 1.5f;

            temp_pos.x += 1.5f;

            block.transform.position = temp_pos;
            block.transform.eulerAngles = new Vector3(0,90,0);

        }
        else
        {
            temp_pos.x -= 1.5f;

            temp_pos.z += 1.5f;
            block.transform.position = temp_pos;


            block.transform.eulerAngles = new Vector3(0, 0, 0);
        }

        block.AddComponent<white_block_ref_level>();
        // The one-second delay lets this piece keep its script briefly; after that, only the new
        // piece can spawn the next.
        Destroy(GetComponent<white_block_ref_level>(), 1f);
    }
}
