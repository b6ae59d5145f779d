/*
 * Builds one track piece and chains the next. On Start it reads the scene's comman_script_level
 * flags, restyles or hides its two child meshes for the first matching theme, and adds its
 * GameObject to comman_script_level.mylist. regenerate spawns a white_main_block_ll just past the
 * child named pos, turned by block_ref_level.toggle, and gives it a fresh copy of this script so
 * the chain continues.
 */
using UnityEngine;

public class white_block_ll_level : MonoBehaviour
{
    public GameObject block_prefab;
    /// <summary>
    /// Static, so one count is shared by every instance and grows once per regenerate call on any
    /// piece.
    /// </summary>
    public static int starting_count;
    // Start is called before the first frame update
    void Start()
    {
        // Only the first true flag in this else-if order applies: color_exception beats
        // music_mode, which beats every level theme. With no flag set, the prefab's own materials
        // stay.
        if (FindObjectOfType<comman_script_level>().color_exception)
        {
            
                transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("olive_green");
        }
       else if (FindObjectOfType<comman_script_level>().music_mode)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("L11_1");
            transform.GetChild(1).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("L11_1");
        }
        else
        if (FindObjectOfType<comman_script_level>().the_evil_level)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("path_left_right");
        }
        else
        if (FindObjectOfType<comman_script_level>().the_beach_level)
        {
            Destroy(transform.GetChild(1).gameObject.GetComponent<MeshFilter>());
            transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
        
        else
        if (FindObjectOfType<comman_script_level>().the_disco_level)
        {
            Destroy(transform.GetChild(1).gameObject.GetComponent<MeshFilter>());
            transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().enabled = false;

        }

        else if (FindObjectOfType<comman_script_level>().desert_level)
        {
            transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        if (FindObjectOfType<comman_script_level>().the_heaven_level)
        {
            transform.GetChild(1).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("blue_gradient");

        }
        else
        if (FindObjectOfType<comman_script_level>().the_city_level)
        {

            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("matt_black");
            transform.GetChild(1).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("matt_black");
        }
        else
        if (FindObjectOfType<comman_script_level>().the_nature_level)
        {

            transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().enabled = false;
        }


        comman_script_level.mylist.Add(this.gameObject);

    }

    public void Update2()
    {
        Vector3 temp = transform.localScale;

        // Stretches the piece along local z to the shared block_ref_level.count and keeps x and y;
        // with count 6 the scale becomes (x, y, 6).
        temp.z = block_ref_level.count;


        transform.localScale = temp;
    }
    public void regenerate()

    {
        block_prefab = Resources.Load<GameObject>("white_main_block_ll");
        GameObject block = Instantiate(block_prefab);

        block.transform.localScale = Vector3.one;
        Vector3 temp_pos = transform.Find("pos").transform.position;

        // With pos at (10, 0, 5) and toggle false, the new piece lands at (10.05, 0, 4.95) facing
        // 90 degrees about y. With toggle true it lands at (9.95, 0, 5.05) facing 0.
        if (block_ref_level.toggle == false)
        {
            temp_pos.z -= 0.05f;

            temp_pos.x += 0.05f;

            block.transform.position = temp_pos;
            block.transform.eulerAngles = new Vector3(0,90,0);

        }
        else
        {
            temp_pos.x -= 0.05f;

            temp_pos.z += 0.05f;
            block.transform.position = temp_pos;


            block.transform.eulerAngles = new Vector3(0, 0, 0);
        }

        block.AddComponent<white_block_ll_level>();
        starting_count++;
        // After one second the old piece loses this script, so only the newest piece can still
        // regenerate. The old GameObject itself stays in mylist.
        Destroy(GetComponent<white_block_ll_level>(), 1f);
    }
}
