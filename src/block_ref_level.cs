/*
 * Builds the level path one block at a time. When a block's call method runs, it reads the next
 * step length, spawns the next block beside its child named pos, flips the turn direction,
 * regenerates the four white block scripts and removes its own component after a second. The new
 * block gets this component added, so its Start applies the level material, stretches its z scale
 * to the shared count and calls Update2 on the white block scripts. The static fields carry state
 * from one block to the next, and comman_script_level's Awake resets them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class block_ref_level : MonoBehaviour
{
    public GameObject block_prefab;
    public GameObject collider_ref;
    /// <summary>
    /// Sets the direction of the next spawn. When false, the block goes +3 x and -3 z and turns 90
    /// degrees about y; when true, it goes -3 x and +3 z with no rotation.
    /// </summary>
    public static bool toggle;
    public static float record_pos_Z;
    public static float count;
    /// <summary>
    /// Update rewrites max: it is 5 during the short start_timer phase and 15 after it.
    /// </summary>
    public static float min;
    public static float max;
    public static float gen_speed;
    public static float deltatime;
    public static bool start_now;

    bool allow = true;
    public GameObject c;

    public static float time;
    public static float start_timer;

    void Start()
    {
        // Only the first true flag in this chain picks the material for child 0; if no flag is
        // set, the prefab's own material stays.
        if (FindObjectOfType<comman_script_level>().music_mode)
        {
            print("called");
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("L11_2");
        }
        else if (FindObjectOfType<comman_script_level>().color_exception)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("yellow_emmisive");
        }
        else if (FindObjectOfType<comman_script_level>().the_evil_level)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("red_emmisive");
        }
        else if (FindObjectOfType<comman_script_level>().the_disco_level)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("blue_emiisive");
        }
        else if (FindObjectOfType<comman_script_level>().desert_level)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("violet_emmisive");
        }
        else if (FindObjectOfType<comman_script_level>().the_heaven_level)
        {
            print("heaven_called");
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("light_peach");
        }
        else if (FindObjectOfType<comman_script_level>().the_city_level)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("matt_black");
        }
        else if (FindObjectOfType<comman_script_level>().the_nature_level)
        {
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("yellow_green_emmisive");
        }
        comman_script_level.mylist.Add(gameObject);
        Time.timeScale = 1;
        // start_now becomes true one second after each block's Start.
        Invoke("start_game", 1);
        Vector3 scale = transform.localScale;
        scale.z = count;
        transform.localScale = scale;
        FindObjectOfType<white_block_ref_level>().Update2();
        FindObjectOfType<white_block_ref1_level>().Update2();
        FindObjectOfType<white_block_rr_level>().Update2();
        FindObjectOfType<white_block_ll_level>().Update2();
    }
    void Update()
    {
        // Two static countdowns take turns. When time drops below zero, a start_timer of 2 to 3.5
        // seconds begins and holds max at 5; when that ends, max goes back to 15 and time restarts
        // at 12 to 17 seconds. Because both fields are static, the Update of every live instance
        // decrements them each frame.
        if (time > 0)
        {
            time -= Time.deltaTime;

            if (time < 0)
            {
                start_timer = Random.Range(2f, 3.5f);
            }
        }

        if (start_timer > 0)
        {
            max = 5f;
            start_timer -= Time.deltaTime;

            if (start_timer < 0)
            {
                max = 15f;
                time = Random.Range(12f, 17f);
            }
        }
    }
    public void regenerate()
    {
        // The score label's text must parse as an integer, or int.Parse throws. rand falls in
        // 10..49, so the skip case covers 26..34, which is 9 of 40 values. In that case
        // collider_ref keeps its current value, and if that value is null, no collider is spawned.
        int score = int.Parse(GameObject.Find("score").GetComponent<Text>().text);
        int rand = Random.Range(10, 50);

        if (score > 10 && rand > 25 && rand < 35)
        {
        }
        else
        {
            collider_ref = Resources.Load<GameObject>("collider_ref");
        }



        block_prefab = Resources.Load<GameObject>("main_block_ref");
        var block = Instantiate(block_prefab);

        if (collider_ref != null)
        {
            c = Instantiate(collider_ref);
            if (FindObjectOfType<comman_script_level>().music_mode)
            {
                c.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("L2_3");
            }
        }

        Vector3 pos = transform.Find("pos").transform.position;

        // For example, pos at (10,0,20) with toggle false puts the block at (13,0,17) and the
        // collider at (10,0,15.5). With toggle true, the block goes to (7,0,23) and the collider
        // to (7,0,18.5).
        if (!toggle)
        {
            pos.z -= 3;
            pos.x += 3;
            Vector3 collider_ref_pos = pos - new Vector3(3, 0, 1.5f);
            Vector3 euler = new Vector3(0, 90, 0);


            block.transform.position = pos;
            if (collider_ref != null)
            {
                c.transform.position = collider_ref_pos;
                c.transform.GetChild(0).transform.eulerAngles = euler;
            }

            block.transform.eulerAngles = new Vector3(0, 90, 0);
        }
        else
        {
            pos.x -= 3;
            pos.z += 3;
            block.transform.position = pos;
            if (collider_ref != null)
            {
                c.transform.position = pos - new Vector3(0, 0, 3 + 1.5f);
                Vector3 euler = new Vector3(0, 0, 0);
                c.transform.GetChild(0).transform.eulerAngles = euler;
            }

            block.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        object_generator.block_pos_record = block.transform.position;
        object_generator.block_euler_angles = block.transform.eulerAngles;
        // Adding the component makes the new block the next link: its Start styles and scales it,
        // and its own call later spawns the block after it.
        block.AddComponent<block_ref_level>();

        // Only this component is removed, one second later; the old block's GameObject stays in
        // the scene.
        Destroy(transform.GetComponent<block_ref_level>(), 1f);
    }
    private void Toggle_true()
    {
        toggle = true;
    }

    private void Toggle_false()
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
        // obj_counter rises on every call, even after the steps run out, and comman_script_level
        // uses it for milestone effects.
        comman_script_level.obj_counter++;
        // Once step_count reaches the number of steps, call spawns nothing more.
        if (comman_script_level.step_count < FindObjectOfType<level_steps_string_collection>().steps.Length)
        {
            // count must be set before regenerate, because the spawned block's Start reads it as
            // its z scale. toggle flips only after regenerate, so this spawn uses the current
            // direction.
            count = float.Parse(GameObject.Find("Main_Cam").GetComponent<level_steps_string_collection>().steps[comman_script_level.step_count]);
            comman_script_level.step_count++;
            regenerate();
            FindObjectOfType<white_block_ref_level>().regenerate();
            FindObjectOfType<white_block_ref1_level>().regenerate();
            FindObjectOfType<white_block_rr_level>().regenerate();
            FindObjectOfType<white_block_ll_level>().regenerate();
            toggle = !toggle;
            allow = false;
        }
    }
}
