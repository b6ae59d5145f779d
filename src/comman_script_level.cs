/*
 * Holds the level's shared state and mode flags. At scene load, Awake resets the static fields of
 * this script and of the other level scripts, because statics keep their values between scenes.
 * FixedUpdate reveals models and triggers progress animations as obj_counter reaches set values.
 * block_ref_level's Start reads the mode flags to choose block materials.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using WorldSpaceCanvasUI;


public class comman_script_level : MonoBehaviour
{
    public static bool hold;
    /// <summary>
    /// Each block that runs block_ref_level's Start adds itself here, and Awake recreates the list.
    /// </summary>
    public static List<GameObject> mylist;
    public static float size;
    public static bool onetime_call;
    public static int danger_counter;
    public static bool danger_block_lock;
    public static int step_count;
    public static int obj_counter;

    public float varied_snake_speed;
    public bool color_exception;
    public bool the_beach_level;

    public static int tutorial_count;
    public int first_play_counter;



    public bool the_evil_level, the_disco_level, desert_level, the_heaven_level, start_ps_lock_level, the_city_level, the_nature_level;
    public bool music_mode;
    public bool the_piano_mode;
    public bool the_black_white_mode;


    private void Awake()
    {
        step_count = 0;
        obj_counter = 0;
        onetime_call = true;
        mylist = new List<GameObject>();
        block_ref_level.toggle = false;
        block_ref_level.record_pos_Z = 0;
        snake_controller_level.speed = 30f;
        block_ref_level.gen_speed = 10f;
        block_ref_level.count = 10;
        block_ref_level.start_now = false;
        // An inspector value of zero means the snake uses the default speed of 1.25.
        if (varied_snake_speed == 0)
        {
            snake_controller_level.snake_speed = 1.25f;
        }
        else
        {
            snake_controller_level.snake_speed = varied_snake_speed;
        }
        block_ref_level.min = 3.5f;
        block_ref_level.max = 10;
        // gen_speed starts at 10 and drops to 6 two seconds after Awake.
        Invoke("change_gen_speed", 2);
        // Sets the first long phase of block_ref_level's timer cycle, which lasts 5 to 10 seconds
        // before the first short phase with max at 5.
        block_ref_level.time = Random.Range(5f, 10f);
        FindObjectOfType<follow_player>().allow = true;
        object_generator.block_euler_angles = Vector3.zero;
        object_generator.block_pos_record = Vector3.zero;
        object_generator.count = 0;
        white_block_ll_level.starting_count = 0;
        white_block_rr_level.starting_count = 0;
        danger_counter = 0;
        danger_block_lock = false;
    }
    public void change_gen_speed()
    {
        block_ref_level.gen_speed = 6;
    }

    private void FixedUpdate()
    {
        // These checks run every physics step, so while obj_counter holds a milestone value, the
        // scale is reapplied and the trigger set again each step. The milestones are: 3 shows
        // model1 and 20per, 9 model2 and 60per, 13 model3 and 80per, 15 the music box, and 18 only
        // 100per. GameObject.Find returns null for inactive or absent objects, and the null checks
        // skip those.
        if (obj_counter == 3)
        {
            if (GameObject.Find("model1") != null)
            {
                GameObject.Find("model1").transform.localScale = Vector3.one;
            }
            if (GameObject.Find("20per") != null)
            {
                GameObject.Find("20per").GetComponent<Animator>().SetTrigger("cube_zoom");
            }
        }

        else if (obj_counter == 9)
        {
            if (GameObject.Find("model2") != null)
            {
                GameObject.Find("model2").transform.localScale = Vector3.one;
            }

            if (GameObject.Find("60per") != null)
            {
                GameObject.Find("60per").GetComponent<Animator>().SetTrigger("cube_zoom");
            }
        }
        else if (obj_counter == 13)
        {
            if (GameObject.Find("model3") != null)
            {
                GameObject.Find("model3").transform.localScale = Vector3.one;
            }

            if (GameObject.Find("80per") != null)
            {
                GameObject.Find("80per").GetComponent<Animator>().SetTrigger("cube_zoom");
            }
        }
        else if (obj_counter == 15)
        {
            if (GameObject.Find("music_box_with_stand") != null)
            {
                GameObject.Find("music_box_with_stand").transform.localScale = Vector3.one;
            }
        }
        else if (obj_counter == 18)
        {

            if (GameObject.Find("100per") != null)
            {
                GameObject.Find("100per").GetComponent<Animator>().SetTrigger("cube_zoom");
            }
        }
    }
}
