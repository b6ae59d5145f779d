/*
 * Resets endless-mode run state in Awake. The static counters and flags on block_ref,
 * object_generator, white_block_* and snake_controller survive scene reloads, so they are set back
 * here. The static isresumed, set by continue_game and cleared by the restart and game-over
 * handlers, picks the branch: a fresh run zeroes resume_score and starts at speed 1.25, and a
 * resumed run restores the saved speed. In both cases the score label shows resume_score.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class comman_script : MonoBehaviour {

    /// <summary>
    /// Written every frame by distance_calculator: false within 10 units of the player, true
    /// otherwise.
    /// </summary>
    public static bool hold;
    public static List<GameObject> mylist;
    public static float size;
    public static bool onetime_call;
    public static int danger_counter;
    public static bool danger_block_lock;
    public int starting_count;
    public int destination_count;
    public static int count_for_short_path;
    public static int min_short, max_short;
    public int random_srt_digit;
    public static int rand_dest;
    public static int short_path_counter;
    public bool lock_short_path;
    public bool endless_mode;
    public static bool isresumed;
    public static bool user_used_reward;
    public bool initial_size;
    public bool start_ps_lock;

    public int first_play_counter;

    public static int main_block_ref_count = 0, white_block_l_count = 0, white_block_r_count = 0, white_block_rr_count = 0, white_block_ll_count = 0;
    // Use this for initialization
    void Awake () {
		initial_size = true;
		// A reward already used this run removes the continue offer by deactivating its canvas.
		if(user_used_reward==true)
        {
            GameObject.Find("Resume_Game_Canvas").SetActive(false);
        }
        main_block_ref_count = 0;
        white_block_l_count = 0; white_block_r_count = 0; white_block_ll_count = 0; white_block_rr_count = 0;
        onetime_call = true;
        mylist = new List<GameObject>();
        block_ref.toggle = false;
        block_ref.record_pos_Z = 0;
        snake_controller.speed = 30;
        block_ref.gen_speed = 10;
        block_ref.count = 10;
        block_ref.start_now = false;
        if (isresumed == false)
        {
            PlayerPrefs.SetInt("resume_score", 0);
            snake_controller.snake_speed = 1.25f;
        }
        else
        {
            snake_controller.snake_speed = PlayerPrefs.GetFloat("record_snake_speed");
        }
        GameObject.Find("score").GetComponent<Text>().text = PlayerPrefs.GetInt("resume_score").ToString();
        block_ref.min = 3;
        block_ref.max = 8;
        starting_count = 0;
        destination_count = 10;
        // gen_speed starts at 10 and drops to 6 two seconds after load.
        Invoke("change_gen_speed", 2f);
        block_ref.time = Random.Range(5f, 10f);
        FindObjectOfType<follow_player>().allow = true;
        object_generator.block_euler_angles = Vector3.zero;
        object_generator.block_pos_record = Vector3.zero;
        object_generator.count = 0;
        white_block_ll.starting_count = 0;
        white_block_rr.starting_count = 0;
        danger_counter = 0;
        danger_block_lock = false;
        count_for_short_path = 0;
        min_short = 2;
        max_short = 5;
        rand_dest = Random.Range(6, 10);
    }

    public void change_gen_speed()
    {
        block_ref.gen_speed = 6;
    }

    public void select_short_path_rand_digit()
    {
        // Integer Random.Range excludes the maximum, so with 2 and 5 this gives 2 to 4, rand_dest
        // gives 6 to 9, and counter gives 2 or 3.
        random_srt_digit = Random.Range(min_short, max_short);
            block_ref.max = 3;
        rand_dest = Random.Range(6, 10);
        counter();
    }

    public void counter()
    {
        short_path_counter = Random.Range(2, 4);
    }

}
