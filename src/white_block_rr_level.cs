/*
 * Builds one track piece and chains the next, from the white_main_block_rr prefab. Start picks a
 * look for its two child meshes from the first true flag on the scene's comman_script_level, then
 * adds the GameObject to comman_script_level.mylist. regenerate creates the next piece just past
 * the child pos, sets its heading from block_ref_level.toggle, attaches a new copy of this script,
 * and counts the spawn in starting_count.
 */
using UnityEngine;

public class white_block_rr_level : MonoBehaviour
{
    public GameObject block_prefab;
    /// <summary>
    /// Static, so it is shared across all pieces of this type, separate from the counter of the
    /// same name on the other corner class.
    /// </summary>
    public static int starting_count;
    // Start is called before the first frame update
    void Start()
    {
        // Here music_mode is checked before color_exception, so with both set this piece takes
        // L11_1 on both children. Only the first true flag in the chain applies.
        if(FindObjectOfType<comman_script_level>().music_mode)
        {

            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("L11_1");
            transform.GetChild(1).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("L11_1");

        }
        else

        if (FindObjectOfType<comman_script_level>().color_exception)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("olive_green");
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

            // In this theme, and in the desert, beach and disco themes above, child 1 is hidden by
            // disabling its renderer rather than by removing the object.
            transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
        comman_script_level.mylist.Add(this.gameObject);

    }

    public void Update2()
    {
        Vector3 temp = transform.localScale;

        // Only the z scale follows block_ref_level.count; with count 4 the scale becomes (x, y,
        // 4).
        temp.z = block_ref_level.count;


        transform.localScale = temp;
    }
    public void regenerate()

    {
        block_prefab = Resources.Load<GameObject>("white_main_block_rr");
        GameObject block = Instantiate(block_prefab);

        block.transform.localScale = Vector3.one;
        Vector3 temp_pos = transform.Find("pos").transform.position;

        // A small 0.05 step: pos (2, 0, 2) becomes (2.05, 0, 1.95) at 90 degrees when toggle is
        // false, or (1.95, 0, 2.05) at 0 degrees when it is true.
        if (block_ref_level.toggle == false)
        {
            temp_pos.z -= 0.05f;
            
            temp_pos.x += 0.05f;
            
            block.transform.position = temp_pos;
            block.transform.eulerAngles = new Vector3(0, 90, 0);

        }
        else
        {
            temp_pos.x -= 0.05f;
            
            temp_pos.z += 0.05f;
            block.transform.position = temp_pos;


            block.transform.eulerAngles = new Vector3(0, 0, 0);
        }

        // The new copy's Start runs on a later frame, which styles the new piece and registers it
        // in mylist.
        block.AddComponent<white_block_rr_level>();

        starting_count++;
        // After one second, this old piece can no longer regenerate; its GameObject remains in
        // mylist.
        Destroy(GetComponent<white_block_rr_level>(), 1f);
    }
}
