/*
 * Places random scenery beside track blocks: only every fourth call spawns a prefab at the last
 * recorded block position, with trees pushed far aside and recoloured, and other objects offset or
 * discarded by block rotation.
 */
using UnityEngine;

public class object_generator : MonoBehaviour
{
    public GameObject[] myobj;
    public static Vector3 block_pos_record;
    public static Vector3 block_euler_angles;
    /// <summary>
    /// Static, so the four-call cycle counts calls from every instance together.
    /// </summary>
    public static int count;


    public void generate_random_obj()
    {
        count++;
        if (count == 4)
        {
            print("obj_generated");

            GameObject my_object = Instantiate(myobj[Random.Range(0, myobj.Length)]);
            my_object.transform.position = block_pos_record;

            if (my_object.transform.name.Contains("tree"))
            {
                int random_scale = Random.Range(7, 10);
                my_object.transform.localScale = Vector3.one;
                Material[] tree_mats = my_object.GetComponent<Renderer>().materials;
                // Needs a color_picker in the scene and at least two materials on the tree; the
                // second material gets a random tree colour.
                tree_mats[1].color = FindObjectOfType<color_picker>().tree_color[Random.Range(0, FindObjectOfType<color_picker>().tree_color.Length)];
                Vector3 newpos = my_object.transform.position;
                newpos.x = (block_pos_record.x) + 80;
                newpos.y = -36.5f;
                my_object.transform.position = newpos;

            }
            else
            {
                // At rotations other than 0 or 90 the object stays at the block position.
                if (block_euler_angles.y == 0)
                {
                    Vector3 newpos = my_object.transform.position;
                    // Int Range excludes its upper bound, so the offset is 20 to 49.
                    newpos.x = (block_pos_record.x) + Random.Range(20, 50);
                    my_object.transform.position = newpos;
                }
                else if (block_euler_angles.y == 90)
                {
                    Destroy(my_object);
                }
            }
            count = 0;
        }
    }
}
