/*
 * Moves the player head forward, turns it between the +z and +x headings on each toggle, and
 * handles what it runs into. Movement happens in Update only after a FixedUpdate has run, using
 * the time gathered over those fixed steps, and only after snake_start unlocks it one second after
 * Awake. Scoring colliders raise the score and the best score. Walls tagged rr or ll slow the
 * snake to 0.6, record the earlier speed once, and make the Slither lose its front part through
 * hit_head. The next toggle restores the recorded speed and adds a corner point to the Slither's
 * path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class snake_controller : MonoBehaviour {
    public float myInput;
    public static bool right;
    public static float speed;
    public float smooth;
    public float downspeed;
    public bool ifhome;
    /// <summary>
    /// Movement is blocked while this is true; Awake sets it and snake_start clears it one second
    /// later.
    /// </summary>
    public static bool locked;
    public static bool collide;
    GameObject g;
    public GameObject snake;
    /// <summary>
    /// Speed multiplier used in Move; wall hits drop it to 0.6.
    /// </summary>
    public static float snake_speed;
    public Transform t1, t2;

    public bool rotate_c=false;
    public bool rotate_ac = false;
    bool starting_lock;
    public static bool pause_status=false;
    public Material store_it;
    /// <summary>
    /// Speed saved at the first wall hit; the next toggle restores it and sets this back to zero.
    /// </summary>
    public static float record_speed;
    public static bool collide_with_wall = false;
    /// <summary>
    /// True once a speed has been recorded, so further wall hits before the next toggle do not
    /// overwrite it with 0.6.
    /// </summary>
    public static bool toggle_clicked;
    int score_anim_count;
    bool allow = false;
    /// <summary>
    /// Time summed over FixedUpdate calls since the last Update that moved the head.
    /// </summary>
    float step_time;

    void Awake()
    {
        record_speed = snake_speed;
        locked = true;

        right = true;
        collide = false;

        Invoke("snake_start", 1.0f);
        StartCoroutine("wait");

    } // awake
    void Start()
    {
        FindObjectOfType<comman_script>().start_ps_lock = true;

    }// start


    void Update()
    {
        
        // The body runs only on frames that follow at least one FixedUpdate; allow is used up
        // here, so the next run needs another fixed step.
        if (allow)
        {
            allow = false;
        }
        else
            return;
       
        
        // Falling below y = -5 shows the game-over canvas and freezes time.
        if (transform.position.y < -5)
        {
            GameObject.Find("GameOver_Canvas").GetComponent<Canvas>().enabled = true;
            Time.timeScale = 0;
        }
        if (!locked && !pause_status)
        {
            Move();
        } // locked
        step_time = 0;


        

        
    } // update

    void FixedUpdate()
    {
       
        allow = true;
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so two 0.02 steps give 0.04
        // and a move of 3.12 * 0.04 * gen_speed * snake_speed.
        step_time += Time.deltaTime;
    }

    void Move()
    {
        transform.Translate(Vector3.forward * 3.12f * step_time * block_ref.gen_speed * snake_speed);
    } // Move

    public void ToggleMovingDirection()
    {
        
        ///  for pause unpause fix 
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

        // A speed recorded at a wall hit is restored here; record_speed is then zeroed, so a later
        // toggle without a new hit leaves snake_speed alone.
        if (collide_with_wall && record_speed != 0)
        {
            snake_speed = record_speed;
            collide_with_wall = false;
            toggle_clicked = false;
            record_speed = 0;
        }

        
        // The new point stays at the turn, because Slither keeps overwriting only the last entry
        // with the head position.
        FindObjectOfType<Slither>().points.Add(FindObjectOfType<Slither>().transform.position);


        if (GameObject.Find("music_ps")!=null)
        {
            GameObject.Find("music_ps").GetComponent<ParticleSystem>().Play();
        }
       


        if (!FindObjectOfType<follow_player>().allow)
        {
            FindObjectOfType<follow_player>().allow = true;
        }


        // Alternates between yaw 90 (facing +x) and yaw 0 (facing +z).
        if (right == true)
        {
        
            transform.eulerAngles = new Vector3(0, 90, 0);
            right = false;
         
        }
        else if (right == false)
        {
          
            transform.eulerAngles = new Vector3(0, 0, 0);
            right = true;

           
        }

       
    }// toggle moving direction 

  

    void OnTriggerEnter(Collider other)
    {

        // On a scoring collider, its box is disabled so it counts only once. The score text rises
        // by one, the best score in PlayerPrefs is raised when passed, and the object is destroyed
        // a second later.
        if (other.gameObject.tag == "ref_collider")
        {
            if (PlayerPrefs.GetInt("first_play_endless") == 0 && GameObject.FindGameObjectWithTag("mover_endless")!=null)
            {
                GameObject.FindGameObjectWithTag("mover_endless").GetComponent<Image>().enabled = false;

                FindObjectOfType<Buttons_Event>().is_tutorial = true;

                FindObjectOfType<Buttons_Event>().tutorial_Pause();
            }

            if (PlayerPrefs.GetInt("first_play_endless") == 0)
            {
                FindObjectOfType<comman_script>().first_play_counter++;

                if (FindObjectOfType<comman_script>().first_play_counter==2)   // this why 2 it initilaise in 1st time and second for after click its set to 2
                {
                    PlayerPrefs.SetInt("first_play_endless", 1);
                }

            }

           
            other.gameObject.GetComponent<BoxCollider>().enabled = false;

            int my_score = int.Parse(GameObject.Find("score").GetComponent<Text>().text);
            my_score += 1;
            GameObject.Find("score").GetComponent<Text>().text = my_score.ToString();

            int best_score = PlayerPrefs.GetInt("bst_scr");
            if (my_score > best_score)
            {
                best_score = my_score;
                PlayerPrefs.SetInt("bst_scr", best_score);
            }

           
            other.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("play"); // play scale animation for Scroing Panel

            // for motivational text
            if (score_anim_count<3 && PlayerPrefs.GetInt("first_play_sc_counter")==0)
            {
                GameObject.Find("hint_score").GetComponent<Animator>().SetTrigger("play");
                score_anim_count++;
                if (score_anim_count == 3)
                {
                    PlayerPrefs.SetInt("first_play_sc_counter", 1);
                }
            }

                                        
            Destroy(other.gameObject, 1);
            
        }


        // Special detector for "dynamic" wall : 

        if (other.gameObject.tag == "middle_block")
        {

            // The block's material is saved and swapped for a red one; OnTriggerExit puts the
            // saved material back.
            store_it = other.gameObject.GetComponent<Renderer>().material;
            other.gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("red_emmisive");

        }// if its a middle block in rainbow

        else if (other.gameObject.tag == "rr")
        {
           

            // On a wall hit, the speed from before the first hit is kept, the snake slows to 0.6
            // and the Slither loses its front part. Camera following stops until the next toggle
            // or until a detector is left.
            collide_with_wall = true;
            if (!toggle_clicked)
            {
                record_speed = snake_speed;
                toggle_clicked = true;
            }

            snake_speed = 0.6f;
            other.gameObject.AddComponent<enable_disable>();
            FindObjectOfType<Slither>().hit_head();

            Instantiate(Resources.Load<GameObject>("collide_particles"), transform.position, Quaternion.identity);


            AudioManager.Fx("collide_effect");
            FindObjectOfType<follow_player>().allow = false;
        }

        else if (other.gameObject.tag == "ll") // both blocks are now killable
        {
            
            // Same handling as for rr.
            collide_with_wall = true;
            if (!toggle_clicked)
            {
                record_speed = snake_speed;
                toggle_clicked = true;
            }

            snake_speed = 0.6f;
            other.gameObject.AddComponent<enable_disable>();
            FindObjectOfType<Slither>().hit_head();

            Instantiate(Resources.Load<GameObject>("collide_particles"), transform.position, Quaternion.identity);

            AudioManager.Fx("collide_effect");
            FindObjectOfType<follow_player>().allow = false;
        }  // when entered inside rb

      

    }// trigger enter

    void OnTriggerExit(Collider other)
    {
        // Leaving a detector resumes camera following; its BoxCollider is removed so this runs
        // once per detector.
        if (other.gameObject.tag == "detector")
        {
            FindObjectOfType<follow_player>().allow = true;
            if (other.gameObject.GetComponent<BoxCollider>() != null)
            {
                Destroy(other.gameObject.GetComponent<BoxCollider>());
            }
        }

        if (other.gameObject.tag == "middle_block")
        {
            other.gameObject.GetComponent<Renderer>().material = store_it;
        }

    } // trigger exit

    public void snake_start()
    {
        locked = false;
    }

    public void late_tag()
    {
        GameObject.Find("tag").transform.GetChild(0).gameObject.SetActive(false);
    }

    public void snake_tail_count()
    {
        int snake_count = int.Parse(GameObject.Find("snake_count").GetComponent<Text>().text);
               
        

        GameObject.Find("snake_count").GetComponent<Text>().text = snake_count.ToString();
    }

    /// <summary>
    /// Clears starting_lock 1.5 seconds after Awake.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1.5f);
        starting_lock = false;
    }


}// snake controller
