/*
 * Chains side blocks from a pool of 25 white_main_block_l_ objects, with no scenery. Start colours
 * the first child from right_left_colors and registers the block in comman_script.mylist. Update2
 * sets z scale to block_ref.count. regenerate activates the next pooled block, places it beside
 * this block's pos marker, and moves the script to it.
 */
using UnityEngine;

public class white_block_ref : MonoBehaviour
{
    public GameObject block_prefab;
    // Start is called before the first frame update
    void Start()
    {
        transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color = FindObjectOfType<color_picker>().right_left_colors[GameObject.Find("color").GetComponent<color_picker>().i];
        comman_script.mylist.Add(this.gameObject);
    }


    public void Update2()
    {
        Vector3 scale = transform.localScale;
        scale.z = block_ref.count;
        transform.localScale = scale;
    }

    public void regenerate()
    {
        // The counter cycles 0 to 24, so names _0 to _24 must exist under object_collector.
        string block_name = "white_main_block_l_" + comman_script.white_block_l_count;
        block_prefab = GameObject.Find("object_collector").gameObject.transform.Find(block_name).gameObject;
        block_prefab.transform.localScale = Vector3.one;
        block_prefab.SetActive(true);
        if (comman_script.white_block_l_count < 24) comman_script.white_block_l_count++;
        else comman_script.white_block_l_count = 0;

        block_prefab.transform.localScale = Vector3.one;
        Vector3 pos = transform.Find("pos").transform.position;
        if (block_ref.toggle == false)
        {

            // When toggle is false, the offset is (+1.5, −1.5) in x,z with 90° yaw; otherwise it
            // is (−1.5, +1.5) with 0° yaw.
            pos.z = pos.z - 1.5f;
            pos.x = pos.x + 1.5f;

            block_prefab.transform.position = pos;
            block_prefab.transform.eulerAngles = new Vector3(0, 90, 0);
        }
        else
        {
            pos.x = pos.x - 1.5f;
            pos.z = pos.z + 1.5f;
           
            block_prefab.transform.position = pos;
            block_prefab.transform.eulerAngles = new Vector3(0, 0, 0);
        }

        // Destroying this copy after adding one to the new block means the next regenerate starts
        // from the newest block.
        block_prefab.AddComponent<white_block_ref>();
        Destroy(transform.GetComponent<white_block_ref>());
    }
}
