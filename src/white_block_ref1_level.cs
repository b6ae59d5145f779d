/*
 * Lays the straight track pieces built from white_main_block_r, styled the same way as the
 * left-hand straight pieces. Start sets child 0's material from the scene's comman_script_level
 * flags and registers the GameObject in comman_script_level.mylist. regenerate spawns the next
 * piece 1.5 units off the child pos, with the heading chosen by block_ref_level.toggle, and passes
 * this script on to it.
 */
using UnityEngine;

public class white_block_ref1_level : MonoBehaviour
{
    public GameObject block_prefab;
    // Start is called before the first frame update
    void Start()
    {
        // This check is not part of the else-if chain below, so a later matching level flag
        // overwrites the music-mode material.
        if (FindObjectOfType<comman_script_level>().music_mode)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("right_left_");
        }

        // The first true level flag in this order wins; with none true, child 0 keeps its prefab
        // material.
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

        // Scales along local z to block_ref_level.count; for example, count 3 gives a z scale of 3
        // with x and y unchanged.
        temp.z = block_ref_level.count;


        transform.localScale = temp;
    }
    public void regenerate()

    {
        block_prefab = Resources.Load<GameObject>("white_main_block_r");
        GameObject block = Instantiate(block_prefab);

        block.transform.localScale = Vector3.one;
        Vector3 temp_pos = transform.Find("pos").transform.position;

        // Toggle false shifts pos (0, 0, 0) to (1.5, 0, -1.5) and faces 90 degrees about y. Toggle
        // true shifts it to (-1.5, 0, 1.5) and faces 0.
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

        block.AddComponent<white_block_ref1_level>();
        // Removes this script from the old piece after one second, leaving the new piece as the
        // one that continues the chain.
        Destroy(GetComponent<white_block_ref1_level>(), 1f);
    }
}
