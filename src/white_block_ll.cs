/*
 * Chains track blocks from a pool of 25 named white_main_block_ll_ objects. Start colours both
 * children and registers the block in comman_script.mylist. Update2 stretches it to
 * block_ref.count. regenerate activates the next pooled block, may place random scenery, and
 * positions the new block beside this one's pos marker. It then moves the script onto that block
 * and removes it from this one, so each call runs from the newest block. starting_count is static
 * and shared.
 */
using UnityEngine;

public class white_block_ll : MonoBehaviour
{
    public GameObject block_prefab;
    /// <summary>
    /// Counts regenerate calls across all instances; scenery is only placed once three have run.
    /// </summary>
    public static int starting_count;
    // Start is called before the first frame update
    void Start()
    {
        // Both children take the same rr_ll_colors entry, chosen by the color object's picker
        // index i.
        transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color = FindObjectOfType<color_picker>().rr_ll_colors[GameObject.Find("color").GetComponent<color_picker>().i];
        transform.GetChild(1).gameObject.GetComponent<Renderer>().material.color = FindObjectOfType<color_picker>().rr_ll_colors[GameObject.Find("color").GetComponent<color_picker>().i];
        comman_script.mylist.Add(this.gameObject);
    }


    public void Update2()
    {
        Vector3 scale = transform.localScale;
        // Length along local z follows the shared block_ref.count; a count of 8 sets the z scale
        // to 8.
        scale.z = block_ref.count;
        transform.localScale = scale;
    }

    public void regenerate()
    {
        // The counter runs 0 to 24 and wraps, so names _0 to _24 must all exist under
        // object_collector or .gameObject throws.
        string block_name = "white_main_block_ll_" + comman_script.white_block_ll_count;
        block_prefab = GameObject.Find("object_collector").gameObject.transform.Find(block_name).gameObject;
        block_prefab.transform.localScale = Vector3.one;
        // Clears leftover scenery from the reused block before it is shown again.
        if (block_prefab.transform.GetChild(1).childCount > 0)
        {
            Destroy(block_prefab.transform.GetChild(1).transform.GetChild(0).gameObject);
        }
        block_prefab.SetActive(true);
        if (comman_script.white_block_ll_count < 24) comman_script.white_block_ll_count++;
        else comman_script.white_block_ll_count = 0;


        if (starting_count > 2)
        {
            // Counts above 7 draw from the whole myobj array; counts 4 to 7 draw only from index 5
            // upward.
            if (block_ref.count > 7)
            {
                if (block_prefab.transform.GetChild(1).childCount > 0)
                {
                    Destroy(block_prefab.transform.GetChild(1).transform.GetChild(0).gameObject);
                }
                GameObject scenery = Instantiate(FindObjectOfType<object_generator>().myobj[Random.Range(0, FindObjectOfType<object_generator>().myobj.Length)]);
                scenery.transform.localScale = Vector3.one;
                // The scenery is parented under this block's second child, not under block_prefab,
                // and centred there.
                scenery.transform.parent = transform.GetChild(1).transform;
                scenery.transform.localPosition = Vector3.zero;

                if (scenery.tag == "tree")
                {
                    // Trees are raised 0.25 in the parent's local space.
                    scenery.transform.localPosition = new Vector3(0, 0.25f, 0);
                }

                GameObject[] buildings = GameObject.FindGameObjectsWithTag("building");

                foreach (GameObject g in buildings)
                {
                    if (g == scenery) continue;

                    // Scenery within 15 units of another building or tree is removed. Destroy is
                    // deferred to the end of the frame, so both loops can still read its position.
                    if (Vector3.Distance(scenery.transform.position, g.transform.position) < 15f)
                    {
                        Destroy(scenery);
                    }

                }


                GameObject[] trees = GameObject.FindGameObjectsWithTag("tree");

                foreach (GameObject g in trees)
                {
                    if (g == scenery) continue;

                    if (Vector3.Distance(scenery.transform.position, g.transform.position) < 15f)
                    {
                        Destroy(scenery);
                    }

                }
                    
                

            }
            else if (block_ref.count > 3)
            {

                if (block_prefab.transform.GetChild(1).childCount > 0)
                {
                    Destroy(block_prefab.transform.GetChild(1).transform.GetChild(0).gameObject);
                }
                GameObject scenery = Instantiate(FindObjectOfType<object_generator>().myobj[Random.Range(5, FindObjectOfType<object_generator>().myobj.Length)]);
                scenery.transform.localScale = Vector3.one;
                scenery.transform.parent = transform.GetChild(1).transform;
                scenery.transform.localPosition = Vector3.zero;

               
            }
        }
        block_prefab.transform.localScale = Vector3.one;
        Vector3 pos = transform.Find("pos").transform.position;


        if (block_ref.toggle == false)
        {


            // When toggle is false, the block shifts by (+0.05, −0.05) in x,z and turns to 90°
            // yaw; otherwise it shifts by (−0.05, +0.05) and faces 0°.
            pos.z = pos.z - 0.05f;
            pos.x = pos.x + 0.05f;

            block_prefab.transform.position = pos;
            block_prefab.transform.eulerAngles = new Vector3(0, 90, 0);
        }
        else
        {
            pos.x = pos.x - 0.05f;
            pos.z = pos.z + 0.05f;
           
            block_prefab.transform.position = pos;
            block_prefab.transform.eulerAngles = new Vector3(0, 0, 0);
        }

        // The new component's Start will colour and register that block; the count then advances
        // toward the scenery threshold.
        block_prefab.AddComponent<white_block_ll>();
        starting_count++;
        Destroy(transform.GetComponent<white_block_ll>());
    }
}
