/*
 * Builds the track one block at a time from a pool of 25 objects named main_block_ref_0 to
 * main_block_ref_24. The block holding this component places the next one, alternating sides with
 * the static toggle, and then moves the component onto it, whose Start scales and colors it and
 * adds it to comman_script.mylist. The statics min and max set the random block length, and Update
 * alternates max between a short phase of 5 and a long phase of 15. After each block, call also
 * regenerates the four white block scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class block_ref : MonoBehaviour
{
    public GameObject block_prefab, collider_ref, c;
    
    
    public static bool toggle;
    public static float record_pos_Z;
    public static float count;
    public static int min;
    public static int max;
    public static float gen_speed;
    public static float deltatime;
    public static bool start_now = false;
    bool allow = true;
    /// <summary>
    /// These timers are static, so they are shared by every instance, and each active block_ref
    /// counts them down in Update.
    /// </summary>
    public static float time=0f, start_timer=0f;
    void Start()
    {
        transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color = FindObjectOfType<color_picker>().middle_colors[GameObject.Find("color").GetComponent<color_picker>().i];
        comman_script.mylist.Add(this.gameObject);
        Time.timeScale = 1f;
        Invoke("start_game", 1f);
        
        Vector3 scale = this.transform.localScale;
        // The length comes from the static count, which call sets before regenerate adds this
        // component.
        scale.z = count;
        this.transform.localScale = scale;
        
        GameObject.FindObjectOfType<white_block_ref>().Update2();
        GameObject.FindObjectOfType<white_block_ref1>().Update2();
        GameObject.FindObjectOfType<white_block_rr>().Update2();
        GameObject.FindObjectOfType<white_block_ll>().Update2();
        
	}
    void Update()
    {

        // When the long phase ends, a short phase of 2 to 3.5 seconds starts.
        if (time > 0f)
        {
            
            time -= Time.deltaTime;
            if (time<0f)
            {
                
                start_timer = Random.Range(2f, 3.5f);
                
            }
        }
        // During the short phase max is forced to 5 every frame, which overrides any value set in
        // call. When the phase ends, max becomes 15 for 12 to 17 seconds.
        if(start_timer>0)
        {
            max = 5;
            start_timer -= Time.deltaTime;
            if (start_timer<0f)
            {
                max = 15;
                time = Random.Range(12, 17f);
                

            }
        }
    }
    public void regenerate()
    {
        int score = int.Parse(GameObject.Find("score").GetComponent<UnityEngine.UI.Text>().text);

        GameObject.FindObjectOfType<comman_script>().starting_count++;

        if (GameObject.FindObjectOfType<comman_script>().starting_count == GameObject.FindObjectOfType<comman_script>().destination_count)
        {
            GameObject.FindObjectOfType<comman_script>().destination_count += 10;
           
        }
       
        collider_ref = Resources.Load<GameObject>("collider_ref");
        string str = "main_block_ref_" + comman_script.main_block_ref_count;
        block_prefab = GameObject.Find("object_collector").gameObject.transform.Find(str).gameObject;
        block_prefab.transform.localScale = Vector3.one;
        block_prefab.SetActive(true);
        // The pool index wraps after 24. For example, index 24 places block 24, then resets to 0
        // and restores the scale of block 0 for reuse.
        if (comman_script.main_block_ref_count < 24)
        {
            comman_script.main_block_ref_count++;
        }
        else
        {
            comman_script.main_block_ref_count = 0;
            GameObject.Find("main_block_ref_" + comman_script.main_block_ref_count).gameObject.transform.localScale = Vector3.one;
        }

        
        
        if(collider_ref!=null)
        c = GameObject.Instantiate(collider_ref);

        Vector3 pos = this.transform.Find("pos").transform.position;
        // With toggle false the block moves 3 along x and back 3 along z and turns 90 degrees;
        // with toggle true it moves back 3 along x and forward 3 along z and keeps no rotation.
        // The collider copy is placed behind it in each case.
        if (toggle == false)
        {
            pos = new Vector3(this.transform.Find("pos").transform.position.x+3f, this.transform.Find("pos").transform.position.y, this.transform.Find("pos").transform.position.z-3f);
            Vector3 collider_ref_pos = pos - new Vector3(3, 0, 1.5f);
            Vector3 euler = new Vector3(0, 90, 0);
            block_prefab.transform.position = pos;
            if (collider_ref != null)
            {
                c.transform.position = collider_ref_pos;
                c.transform.GetChild(0).transform.eulerAngles = euler;
            }
           
            block_prefab.transform.eulerAngles = new Vector3(0, 90, 0);
           
            
                
        }
        else
        {
            pos = new Vector3(this.transform.Find("pos").transform.position.x-3f, this.transform.Find("pos").transform.position.y, this.transform.Find("pos").transform.position.z+3);
            block_prefab.transform.position = pos;
            if (collider_ref!=null)
            {
                c.transform.position = pos - new Vector3(0, 0, 4.5f);
                Vector3 euler = new Vector3(0, 0, 0);
                c.transform.GetChild(0).transform.eulerAngles = euler;
            }
            block_prefab.transform.eulerAngles = new Vector3(0,0,0);
            
        }
        object_generator.block_pos_record = block_prefab.transform.position;
        object_generator.block_euler_angles = block_prefab.transform.eulerAngles;
        // Adding the component to the new block and removing it here moves the generator role
        // forward, so the next call acts from the newest block.
        block_prefab.AddComponent<block_ref>();
        Destroy(this.transform.GetComponent<block_ref>());

    }

    void Toggle_true()
    {
        toggle = true;
    }
    void Toggle_false()
    {
        toggle = false;
    }
    public void start_game()
    {
        start_now = true;
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.05f);
    }
    public void call()
    {
        comman_script.count_for_short_path += 1;
        
        // When this counter reaches rand_dest, a new short path digit is picked and counting
        // starts again.
        if (comman_script.count_for_short_path == comman_script.rand_dest)
        {
            GameObject.FindObjectOfType<comman_script>().select_short_path_rand_digit();
            comman_script.count_for_short_path = 0;
        }
       
        // While short_path_counter is above 0, max keeps its current value; otherwise it becomes a
        // random int from 8 to 13, since the int overload of Random.Range excludes its upper
        // bound.
        if (comman_script.short_path_counter > 0)
        {
            comman_script.short_path_counter--;
        }
        else
        {
            
            max = Random.Range(8, 14);
        }
        // The first block always has length 10; after that the length is a random int from min to
        // max minus 1.
        if (GameObject.FindObjectOfType<comman_script>().initial_size==true)
        {
            count = 10;
            GameObject.FindObjectOfType<comman_script>().initial_size = false;
        }
        else
        {
            count = Random.Range(min, max);
            
        }
        
        regenerate();
        GameObject.FindObjectOfType<white_block_ref>().regenerate();
        GameObject.FindObjectOfType<white_block_ref1>().regenerate();
        GameObject.FindObjectOfType<white_block_rr>().regenerate();
        GameObject.FindObjectOfType<white_block_ll>().regenerate();
        // Flipping the toggle after placement makes the next block turn the other way.
        toggle = !toggle;
        allow = false;
    }
}
