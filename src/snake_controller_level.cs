/*
 * Moves the player's head object through a level, turns it on each toggle, and starts the level's
 * scripted events when it touches trigger colliders. After a one-second lock, Update moves the
 * head forward every frame, and ToggleMovingDirection switches its heading between world yaw 0 and
 * 90. The static fields locked, right, snake_speed, collide_with_wall, toggle_clicked and
 * pause_status hold the movement state where other scripts can reach it, and Awake resets most of
 * them on each scene load. OnTriggerEnter runs a long series of independent checks on the other
 * collider's name or tag. Most checks find a scene object by name and set an Animator trigger,
 * activate a child, or set a lerp component's allow flag. The finish branch stops time, saves the
 * best length, score and clear percentage to PlayerPrefs under the level_info text, and shows the
 * result canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Other scripts read its statics (locked, right, snake_speed, pause_status), and it finds the
/// Slither, follow_player, comman_script_level and lerp_camera instances in the scene by type.
/// </summary>
public class snake_controller_level : MonoBehaviour
{
    public float myInput;
    /// <summary>
    /// True means the head faces yaw 0 and the next toggle turns it to 90. It is static, so it
    /// outlives a scene reload, which is why Awake sets it back to true.
    /// </summary>
    static public bool right;
    static public float speed;
    public float smooth;
    public float downspeed;
    public bool ifhome;
    /// <summary>
    /// locked stops Move until snake_start clears it. Awake sets it, so every scene load starts
    /// with a still snake.
    /// </summary>
    static public bool  locked, collide;
    GameObject g;
    public GameObject snake;
    /// <summary>
    /// Speed multiplier in Move. Wall contacts set it to 0.6 and a later toggle restores it from
    /// record_speed. Awake does not assign it, so it carries over between scene loads.
    /// </summary>
    static public float snake_speed;
    public Transform t1;
    public Transform t2;
    public bool rotate_c;
    public bool rotate_ac;
    bool starting_lock;
    public bool piano_level;
    public bool clock_level;
    /// <summary>
    /// Time since the last toggle. Update adds deltaTime each frame and ToggleMovingDirection sets
    /// it back to zero.
    /// </summary>
    float timer;
    /// <summary>
    /// The "rythm"-tagged objects that the disco colour cycle recolours. The list is filled once in
    /// Awake.
    /// </summary>
    GameObject[]rythm_objs;
    bool allow_flowers;
    /// <summary>
    /// While true, Update skips Move, so the head stays put without changing timeScale.
    /// </summary>
    public static bool pause_status;
    string s;
    /// <summary>
    /// Material of the middle_block most recently entered. It holds one material at a time, and
    /// OnTriggerExit puts it back on the block being left.
    /// </summary>
    Material store_it;
    /// <summary>
    /// Set by a wall contact, so the next toggle knows it has to restore the earlier speed.
    /// </summary>
    static bool collide_with_wall;
    /// <summary>
    /// Makes sure that, of several wall hits before a toggle, only the first copies snake_speed
    /// into record_speed. Later hits would otherwise save the slowed 0.6.
    /// </summary>
    static bool toggle_clicked;
    /// <summary>
    /// Speed saved before a wall slowdown. A value of 0 makes ToggleMovingDirection skip the
    /// restore.
    /// </summary>
    public float record_speed;
    /// <summary>
    /// Number of times this instance has played the score hint. It stops at 3.
    /// </summary>
    int score_anim_count;
    /// <summary>
    /// When true, Update reloads the current scene and skips the rest of that frame.
    /// </summary>
    bool need_reverse;
    private void Awake()
    {
        // The snake stays still until snake_start runs, which the Invoke below schedules one
        // second later.
        locked = true;
        // Seeds record_speed with whatever the static snake_speed holds when the scene loads.
        record_speed = snake_speed;
        pause_status = false;
        right = true;
        collide  = false;
        // Invoke counts scaled time, so a zero timeScale delays the unlock as well.
        Invoke("snake_start", 1);
        // FindGameObjectsWithTag returns only objects that are active at this moment. Rhythm
        // objects activated later are not in the list.
        rythm_objs =GameObject.FindGameObjectsWithTag("rythm");
    }
    void Start()
    {
        // Start runs after every Awake in the scene, so the comman_script_level instance exists by
        // then. If the scene has none, FindObjectOfType returns null and this line throws.
        FindObjectOfType<comman_script_level>().start_ps_lock_level = true;
    }
  
    void Update()
    {
        // Reloads the loaded scene by index. The return stops the rest of Update from running on
        // the scene being replaced.
        if (need_reverse) { 
            Application.LoadLevel(Application.loadedLevel);
            return;
        }
        timer += Time.deltaTime;
   
        // Moves only after the start delay has ended and while the game is not paused.
        if (!locked && !pause_status)
        {
            Move();
        }
        
    }
    void Move()
    {

        // Moves along the head's local forward axis, so the current yaw set by the toggle picks
        // the world direction. The step is 3.12 × deltaTime × gen_speed × snake_speed. With
        // gen_speed 1 and snake_speed 1 at 60 fps, that is about 0.052 units per frame, or 3.12
        // per second. After a wall hit (0.6) it drops to about 1.87 per second.
        transform.Translate(Vector3.forward * 3.12f * Time.deltaTime*block_ref_level.gen_speed*snake_speed);

    }
    /// <summary>
    /// Turns the head by 90 degrees, one way or back, and undoes the side effects of a wall hit.
    /// </summary>
    public void ToggleMovingDirection() {
        // If anything has set timeScale to 0, a toggle starts time again before turning.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;

        }

        // Undoes a wall slowdown. Example: speed 1.5, a wall hit saves 1.5 and drops to 0.6, and
        // this toggle sets it back to 1.5. Clearing record_speed and toggle_clicked lets the next
        // wall hit save the speed again.
        if (collide_with_wall && record_speed != 0)
        {
            snake_speed = record_speed;
            collide_with_wall = false;
            toggle_clicked = false;
            record_speed = 0;
        }

        // Adds the Slither object's current position to its points list, so the turn point is
        // recorded at the moment of the toggle.
        FindObjectOfType<Slither>().points.Add(FindObjectOfType<Slither>().transform.position);
        // The music particle effect is optional. Its absence is only checked here, and the Find is
        // repeated for the Play call.
        if (GameObject.Find("music_ps") != null)
        {
            GameObject.Find("music_ps").GetComponent<ParticleSystem>().Play();
        }
        timer = 0;
        // Turns camera following back on after a wall hit switched it off.
        FindObjectOfType<follow_player>().allow = true;
        // Alternates between yaw 90 and yaw 0 and flips right to match. The headings are absolute
        // angles, not added to the current rotation.
        if (right)
        {
            transform.eulerAngles = new Vector3(0, 90, 0);
            right = false;
        }

        else
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
            right = true;

        }

    }
    /// <summary>
    /// Each check below runs on its own, so one collider can match several of them. The sensor and
    /// target names must match scene object names exactly, because GameObject.Find returns null
    /// when nothing matches.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // Progress sensors show 20, 40, 60 or 80 percent. percentage_calculator saves the value
        // only if it beats the stored best.
        if (other.gameObject.name == "percentage_sensor_20") {
            percentage_calculator(20);
        }

        else if (other.gameObject.name == "percentage_sensor_40")
        {
            percentage_calculator(40);
        }

        else if (other.gameObject.name == "percentage_sensor_60")
        {
            percentage_calculator(60);
        }

        else if (other.gameObject.name == "percentage_sensor_80")
        {
            percentage_calculator(80);
        }
        // The finish line. Time is stopped first, so physics, animation that uses scaled time, and
        // Invoke calls halt while the result screen is shown.
        if (other.gameObject.tag == "gameover")
        {

           Time.timeScale = 0;
         
            // The final length is the number of active "Player"-tagged objects. It is written to
            // the UI text and then parsed back out of it.
            GameObject[] snake_parts = GameObject.FindGameObjectsWithTag("Player");
            GameObject.Find("slither_length_count").GetComponent<Text>().text = snake_parts.Length.ToString();

            int length = int.Parse(GameObject.Find("slither_length_count").GetComponent<Text>().text);

            // The level_info text serves as the PlayerPrefs key for this level's best length.
            // GetInt returns 0 for a missing key, so the first finish with at least one part
            // always saves.
            s = GameObject.Find("level_info").GetComponent<Text>().text;
            int store_val = PlayerPrefs.GetInt(s);

            // Saves the new best only if it is strictly longer. Either way, the best label shows
            // the stored value.
            if (length > store_val)
            {
                store_val = length;
                s = GameObject.Find("level_info").GetComponent<Text>().text;
                PlayerPrefs.SetInt(s, store_val);
                GameObject.Find("best_slither_length_count").GetComponent<Text>().text = PlayerPrefs.GetInt(s).ToString();
            }
            else
            {
                s = GameObject.Find("level_info").GetComponent<Text>().text;
                GameObject.Find("best_slither_length_count").GetComponent<Text>().text = PlayerPrefs.GetInt(s).ToString();


            }

            // The score label holds the running count of collected pickups. int.Parse throws if it
            // is not an integer.
            int amount = int.Parse(GameObject.Find("score").GetComponent<Text>().text);

            GameObject.Find("score_count").GetComponent<Text>().text = amount.ToString();
            // Saves the score as this level's best collection amount if it is higher.
            ball_collection_calculator(amount);
          
            GameObject.Find("Level_Complete_Canvas").GetComponent<Animator>().SetTrigger("play");
            LevelManager.Upgrade();
            GameObject.Find("bg_sound").GetComponent<AudioSource>().Pause();

            AudioManager.Win();
            // Turns off the controller on the object named Sphere, which stops Update and Move for
            // it. The rest of this call still runs to the end.
            if (GameObject.Find("Sphere") != null)
            {
                GameObject.Find("Sphere").GetComponent<snake_controller_level>().enabled = false; }
            // Records a full 100 percent clear for the level.
            percentage_calculator(100);
            // Removes the finish trigger so it cannot fire again.
            Destroy(other.gameObject);


            FBAds.instance.ShowInterstitial();
        }
        // End-of-game trigger. Time keeps running here, so the Invoke chain started by gc_com_anim
        // plays its credit steps one second apart.
        if (other.gameObject.tag == "gamecomplete")
        {
            GameObject.Find("Game_Complete_Canvas").GetComponent<Canvas>().enabled = true;
            GameObject.Find("bg_sound").GetComponent<AudioSource>().Pause();
            Invoke("gc_com_anim", 1);
            AudioManager.Music("game_complete");

            if (GameObject.Find("Sphere") != null)
            {
                GameObject.Find("Sphere").GetComponent<snake_controller_level>().enabled = false;
            }
            FBAds.instance.ShowInterstitial();
        }

        // Plays the zoom animation on the matching progress marker cube.
        if (other.gameObject.name == "20_per_sensor") {
            GameObject.Find("20per").GetComponent<Animator>().SetTrigger("cube_zoom");
        }
        else if (other.gameObject.name == "40_per_sensor")
        {
            GameObject.Find("40per").GetComponent<Animator>().SetTrigger("cube_zoom");
        }
        else if (other.gameObject.name == "60_per_sensor")
        {
            GameObject.Find("60per").GetComponent<Animator>().SetTrigger("cube_zoom");
        }
        else if (other.gameObject.name == "80_per_sensor")
        {
            GameObject.Find("80per").GetComponent<Animator>().SetTrigger("cube_zoom");
        }
        else if (other.gameObject.name == "100_per_sensor")
        {
            GameObject.Find("100per").GetComponent<Animator>().SetTrigger("cube_zoom");
        }
        // Hands every "Player"-tagged part over to physics so they fall. Each part must have a
        // Rigidbody, or GetComponent returns null and this throws.
        if (other.gameObject.name == "gravity_enabler") {
            GameObject[] snake_parts = GameObject.FindGameObjectsWithTag("Player");
            foreach (var item in snake_parts)
            {
                item.GetComponent<Rigidbody>().isKinematic = false;
                item.GetComponent<Rigidbody>().useGravity = true;
            }
        }
        // Ending sequence: hides the "mover"-tagged object and starts whichever end-door
        // animations exist in this scene. Each one is checked for null first.
        if (other.gameObject.tag == "freeze") {

            if (GameObject.FindGameObjectWithTag("mover") != null) {
                GameObject.FindGameObjectWithTag("mover").gameObject.SetActive(false);
            }
            if (GameObject.Find("plateform_ending") != null) {
                GameObject.Find("plateform_ending").GetComponent<Animator>().SetTrigger("zoom");
            }
            if (GameObject.Find("scifi_door_parent") != null)
            {
                GameObject.Find("scifi_door_parent").GetComponent<Animator>().SetTrigger("open");
            }
            if (GameObject.Find("b&w_door") != null)
            {
                GameObject.Find("Black&White").GetComponent<Animator>().SetTrigger("up");
            }
            if (GameObject.Find("nature_end_door") != null)
            {
                GameObject.Find("nature_end_door").GetComponent<Animator>().SetTrigger("down");
            }
        }
        // A collectible pickup. On the first play, the first two pickups pause the game for the
        // tutorial, and after the second the first_play flag stops this for later sessions.
        if (other.gameObject.tag == "ref_collider") {
            if (PlayerPrefs.GetInt("first_play") == 0)
            {
                if (GameObject.FindGameObjectWithTag("mover") != null)
                {
                    GameObject.FindGameObjectWithTag("mover").GetComponent<Image>().enabled = false;
                    FindObjectOfType<Buttons_Event>().is_tutorial = true;
                    FindObjectOfType<Buttons_Event>().tutorial_Pause();
                }
                FindObjectOfType<comman_script_level>().first_play_counter++;
            
                if (FindObjectOfType<comman_script_level>().first_play_counter == 2)
                {

                    PlayerPrefs.SetInt("first_play", 1);
                }
            }

            // Shows the score hint at most three times. After the third play, first_p is saved as
            // 1 so later sessions skip it.
            if (score_anim_count < 3 && PlayerPrefs.GetInt("first_p") == 0 && GameObject.Find("hint_score") != null) { 
                GameObject.Find("hint_score").GetComponent<Animator>().SetTrigger("play");
            score_anim_count++;
            if (score_anim_count == 3)
            {
                PlayerPrefs.SetInt("first_p", 1);

            }
            }
            // Disables the collider at once so the same pickup cannot count twice while its parent
            // plays its animation. The object itself is destroyed one second later.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            // Adds one to the score label's number. Example: label "4" becomes "5", and 5 is
            // offered as the level's best amount.
            int score = int.Parse(GameObject.Find("score").GetComponent<Text>().text);
            score++;
            GameObject.Find("score").GetComponent<Text>().text =
                score.ToString();
            ball_collection_calculator(score);
            // The pickup's parent must have an Animator, or this throws.
            other.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("play");
            Destroy(other.gameObject, 1);
        }
        // In piano levels, any trigger whose grandparent is tagged "piano" plays that key's
        // animation. The parent and grandparent are null-checked first.
        if (piano_level) { 
        if (other.gameObject.transform.parent != null && other.gameObject.transform.parent.parent != null && other.gameObject.transform.parent.parent.tag == "piano") {
            other.gameObject.transform.parent.parent.GetComponent<Animator>().SetTrigger("play");
        }
        }
        // Side-wall contact, handled the same for both tags. It slows the snake to 0.6 and saves
        // the earlier speed only on the first hit before a toggle. It also flashes the head,
        // spawns particles, plays a sound and stops camera following.
        if (other.gameObject.tag == "rr")
        {
            collide_with_wall = true;
            if (!toggle_clicked) { 
            record_speed = snake_speed;
                toggle_clicked = true;
            }
            snake_speed = 0.6f;
            // A new enable_disable component is added to the wall on each contact.
            other.gameObject.AddComponent<enable_disable>();
            FindObjectOfType<Slither>().hit_head();
           Instantiate(Resources.Load<GameObject>("collide_particles"),transform.position,Quaternion.identity);
            AudioManager.Fx("collide_effect");
            FindObjectOfType<follow_player>().allow = false;
        }
        else if (other.gameObject.tag == "ll")
        {
            collide_with_wall = true;
            if (!toggle_clicked) {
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
        // Each piano-hand sensor starts the lerp of the hand object with the same suffix.
        if (other.gameObject.name == "hand_piano_sensor") {
            GameObject.Find("hand_Piano").GetComponent<lerp_single_block>().allow = true;
        }
       else if (other.gameObject.name == "hand_piano_sensor_1") {
            GameObject.Find("hand_Piano_1").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hand_piano_sensor_2")
        {
            GameObject.Find("hand_Piano_2").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hand_piano_sensor_3")
        {
            GameObject.Find("hand_Piano_3").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hand_piano_sensor_4")
        {
            GameObject.Find("hand_Piano_4").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hand_piano_sensor_5")
        {
            GameObject.Find("hand_Piano_5").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hand_piano_sensor_6")
        {
            GameObject.Find("hand_Piano_6").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hand_piano_sensor_7")
        {
            GameObject.Find("hand_Piano_7").GetComponent<lerp_single_block>().allow = true;
        }
        // Highlights the middle block under the head with a theme material and keeps the original
        // in store_it for OnTriggerExit. Materials are loaded from Resources by name, and the
        // theme flags on comman_script_level are checked in order: evil, then heaven, then the
        // default.
        if (other.gameObject.tag == "middle_block") {
           store_it = other.gameObject.GetComponent<Renderer>().material;
            if (FindObjectOfType<comman_script_level>().the_evil_level)
            {
                other.gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("graveyard_mode_color");
            }
            else if (FindObjectOfType<comman_script_level>().the_heaven_level)
            {
                other.gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("heaven_mode_slide_color");
            }
            else
            {
                other.gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("red_emmisive");
            }
        }
        // Each clock sensor starts the lerp of the hanging clock with the matching index. The
        // unnumbered sensor maps to hanging_clock_0.
        if (other.gameObject.name == "hanging_clock_sensor") {
            GameObject.Find("hanging_clock_0").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hanging_clock_sensor_1")
        {
            GameObject.Find("hanging_clock_1").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hanging_clock_sensor_2")
        {
            GameObject.Find("hanging_clock_2").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hanging_clock_sensor_3")
        {
            GameObject.Find("hanging_clock_3").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hanging_clock_sensor_4")
        {
            GameObject.Find("hanging_clock_4").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hanging_clock_sensor_5")
        {
            GameObject.Find("hanging_clock_5").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hanging_clock_sensor_6")
        {
            GameObject.Find("hanging_clock_6").GetComponent<lerp_single_block>().allow = true;
        }
        else if (other.gameObject.name == "hanging_clock_sensor_7")
        {
            GameObject.Find("hanging_clock_7").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "80_percent_clock_sensor") {
            // Shows the 80% marker by setting its scale to one.
            GameObject.Find("80%").transform.localScale = Vector3.one;
        }
        if (other.gameObject.name == "drive_sensor") {
            GameObject.Find("long_drive_1").gameObject.GetComponent<lerp_single_block>().allow = true;
            GameObject.Find("long_drive_2").gameObject.GetComponent<lerp_single_block>().allow = true;
            GameObject.Find("long_drive_3").gameObject.GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "blue_drive_sensor") {
            GameObject.Find("blue_drive").gameObject.GetComponent<lerp_single_block>().allow = true;
            GameObject.Find("blue_drive_1").gameObject.GetComponent<lerp_single_block>().allow = true;
            GameObject.Find("blue_drive_2").gameObject.GetComponent<lerp_single_block>().allow = true;
            GameObject.Find("blue_drive_3").gameObject.GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "umbrella_collider_sensor") {
            GameObject.Find("umbrella_1").gameObject.GetComponent<Animator>().SetTrigger("zoom");
            GameObject.Find("umbrella_2").gameObject.GetComponent<Animator>().SetTrigger("zoom");
            GameObject.Find("umbrella_3").gameObject.GetComponent<Animator>().SetTrigger("zoom");
            GameObject.Find("umbrella_4").gameObject.GetComponent<Animator>().SetTrigger("zoom");
            GameObject.Find("umbrella_5").gameObject.GetComponent<Animator>().SetTrigger("zoom");
            GameObject.Find("umbrella_6").gameObject.GetComponent<Animator>().SetTrigger("zoom");
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "island_enable_sensor") {
            GameObject.Find("island_to_be_enble").transform.GetChild(0).gameObject.SetActive(true);
            Destroy(other.gameObject);
        }
        // Activates the first four children of "flower". The object must have at least four
        // children, or GetChild throws.
        if (other.gameObject.name == "flower_collider_sensor") {
            for (int i = 0; i < 4; i++)
            {
                GameObject.Find("flower").transform.GetChild(i).gameObject.SetActive(true);
            }
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "broken_cube_sensor") {
            FindObjectOfType<cube_break_anim>().cube_break();
            Destroy(other.gameObject);
        }
        // Starts the disco path colour cycle. Each contact starts another coroutine chain.
        if (other.gameObject.name == "color_changer_rythm_enabler")
        {

            
            disco_level_path_color_changer();

        }
        if (other.gameObject.tag == "end_door" && GameObject.Find("ending_door") !=null && GameObject.Find("ending_door").GetComponent<Animator>()!=null) {

            GameObject.Find("ending_door").GetComponent<Animator>().SetTrigger("open");
        }
        // Matches by substring, so instances such as clones with suffixed names also respond. The
        // box is made visible and raised.
        if (other.gameObject.name.Contains("cube_box_desert")) {
            other.gameObject.GetComponent<MeshRenderer>().enabled = true;
            other.gameObject.GetComponent<cube_up>().self_up();
        }
        // Gives the camera rig the angle limits stored on the sensor, then starts its rotation.
        // The sensor is destroyed so it fires only once.
        if (other.gameObject.name.Contains("allower")) {
            FindObjectOfType<lerp_camera>().minAngle = other.gameObject.GetComponent<cam_rotation_value>().min_values;
            FindObjectOfType<lerp_camera>().maxAngle = other.gameObject.GetComponent<cam_rotation_value>().max_values;
            GameObject.Find("MultipurposeCameraRig").GetComponent<lerp_camera>().allow = true;
            FindObjectOfType<lerp_camera>().cam_rotation();
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "camera_script_disabler")
        {
            GameObject.Find("MultipurposeCameraRig").GetComponent<follow_player>().enabled = false;
        }
        if (other.gameObject.name == "heaven_wall_sensor") {

            GameObject.Find("heaven_wall").GetComponent<Animator>().SetTrigger("down");
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "heaven_wall_sensor_1")
        {

            GameObject.Find("heaven_wall_1").GetComponent<Animator>().SetTrigger("down");
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "heaven_wall_sensor_2")
        {

            GameObject.Find("heaven_wall_2").GetComponent<Animator>().SetTrigger("rotate");
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "flowers_sensor") {
            GameObject.Find("flowers").GetComponent<Animator>().SetTrigger("grow");
            GameObject.Find("flowers_1").GetComponent<Animator>().SetTrigger("grow");
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "stairs_sensor") {
            GameObject.Find("stairs").GetComponent<Animator>().SetTrigger("down");
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "single_block_sensor") {
            GameObject.Find("single_block").GetComponent<lerp_single_block>().allow = true;
            GameObject.Find("single_block_1").GetComponent<lerp_single_block>().allow = true;
            Destroy(other.gameObject);
        }
        // heaven_wall_3 moves in two stages: this sensor starts its angle lerp, and the "_down"
        // sensor later enables its Animator and sets the down trigger.
        if (other.gameObject.name == "heaven_wall_sensor_3")
        {
            GameObject.Find("heaven_wall_3").GetComponent<lerp_angle>().allow = true;
            
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "heaven_wall_sensor_3_down") {
            GameObject.Find("heaven_wall_3").GetComponent<Animator>().enabled = true;
            GameObject.Find("heaven_wall_3").GetComponent<Animator>().SetTrigger("down");
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "double_block_sensor") {
            GameObject.Find("double_block").GetComponent<Animator>().SetTrigger("down");
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "small_cube_sensor") {
            FindObjectOfType<small_cube_manager>().small_cube_enabler();
            Destroy(other.gameObject);
        }
        // This sensor is not destroyed, so entering it again sets the trigger again.
        if (other.gameObject.name == "temple_tower_sensor") {
            GameObject.Find("temple_tower").GetComponent<Animator>().SetTrigger("down");
           
        }
        // Each sensor activates the next pair of path pieces under path1_level11, so the path is
        // built up as the snake goes along.
        if (other.gameObject.name == "path_pair2_enabler_sensor") {
            GameObject.Find("path1_level11").transform.Find("pair2").gameObject.SetActive(true);
        }
        if (other.gameObject.name == "path_pair3_enabler_sensor")
        {
            GameObject.Find("path1_level11").transform.Find("pair3").gameObject.SetActive(true);
        }
        if (other.gameObject.name == "path_pair4_enabler_sensor")
        {
            GameObject.Find("path1_level11").transform.Find("pair4").gameObject.SetActive(true);
        }
        if (other.gameObject.name == "path_pair5_enabler_sensor")
        {
            GameObject.Find("path1_level11").transform.Find("pair5").gameObject.SetActive(true);
        }
        if (other.gameObject.name == "path_pair6_enabler_sensor")
        {
            GameObject.Find("path1_level11").transform.Find("pair6").gameObject.SetActive(true);
        }
        if (other.gameObject.name == "path_pair7_enabler_sensor")
        {
            GameObject.Find("path1_level11").transform.Find("pair7").gameObject.SetActive(true);
        }
        if (other.gameObject.name == "path_pair8_enabler_sensor")
        {
            GameObject.Find("path1_level11").transform.Find("pair8").gameObject.SetActive(true);
        }
        if (other.gameObject.name == "path_pair9_enabler_sensor")
        {
            GameObject.Find("path1_level11").transform.Find("pair9").gameObject.SetActive(true);
        }
        if (other.gameObject.name == "sliding_cube_sensor") {
            GameObject.Find("sliding_cube").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_1")
        {
            GameObject.Find("sliding_cube_1").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_2")
        {
            GameObject.Find("sliding_cube_2").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_3")
        {
            GameObject.Find("sliding_cube_3").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_4")
        {
            GameObject.Find("sliding_cube_4").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_5")
        {
            GameObject.Find("sliding_cube_5").GetComponent<lerp_single_block>().allow = true;
        }
        // Sensors 6 to 14 map to child_pair_1_p4 through child_pair_9_p4, not to sliding_cube
        // objects.
        if (other.gameObject.name == "sliding_cube_sensor_6")
        {
            GameObject.Find("child_pair_1_p4").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_7")
        {
            GameObject.Find("child_pair_2_p4").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_8")
        {
            GameObject.Find("child_pair_3_p4").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_9")
        {
            GameObject.Find("child_pair_4_p4").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_10")
        {
            GameObject.Find("child_pair_5_p4").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_11")
        {
            GameObject.Find("child_pair_6_p4").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_12")
        {
            GameObject.Find("child_pair_7_p4").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_13")
        {
            GameObject.Find("child_pair_8_p4").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "sliding_cube_sensor_14")
        {
            GameObject.Find("child_pair_9_p4").GetComponent<lerp_single_block>().allow = true;
        }

        if (other.gameObject.name == "block_pair_sensor") {
            GameObject.Find("block_pair_1").GetComponent<Animator>().SetTrigger("down");
        }
        // Starts the lerp on every child of block_pair_2. Each child needs a lerp_single_block.
        if (other.gameObject.name == "block_pair_sensor_1")
        {
            for (int i = 0; i < GameObject.Find("block_pair_2").transform.childCount; i++)
            {
                GameObject.Find("block_pair_2").transform.GetChild(i).gameObject.GetComponent<lerp_single_block>().allow = true;
            }
        }
        if (other.gameObject.name == "block_pair_sensor_2")
        {
            GameObject.Find("block_pair_3").GetComponent<Animator>().SetTrigger("down");
        }
        if (other.gameObject.name == "heaven_broken_cube_sensor") { 
            GameObject.Find("heaven_blue_broken_cube").GetComponent<cube_break_anim>().cube_break();
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "heaven_broken_cube_sensor_1") { 
            GameObject.Find("heaven_blue_broken_cube_1").GetComponent<cube_break_anim>().cube_break();
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "heaven_broken_cube_sensor_2") { 
            GameObject.Find("heaven_blue_broken_cube_2").GetComponent<cube_break_anim>().cube_break();
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "heaven_broken_cube_sensor_3") { 
            GameObject.Find("heaven_blue_broken_cube_3").GetComponent<cube_break_anim>().cube_break();
            Destroy(other.gameObject);
        }
        
        if (other.gameObject.name == "ending_theme_sensor") {
            GameObject.Find("end_theme_left").GetComponent<Animator>().SetTrigger("down");
            GameObject.Find("end_theme_right").GetComponent<Animator>().SetTrigger("down");
            Destroy(other.gameObject);
        }
        // Starts the rotation and movement on the first ten children of "pillars", then sets their
        // down trigger three seconds later. The sensor is kept, so entering it again repeats this.
        if (other.gameObject.name == "pillar_sensor") {
            GameObject p = GameObject.Find("pillars").gameObject;
            for (int i = 0; i < 10; i++)
            {
                p.transform.GetChild(i).GetComponent<lerp_angle>().allow = true;
                p.transform.GetChild(i).GetComponent<lerp_single_block>().allow = true;
            }
            Invoke("invoke_pillars_down", 3);
       
        }
        
        if (other.gameObject.name == "flowers_sensor_1") {
            GameObject.Find("flowers_2").GetComponent<Animator>().SetTrigger("grow");
            Destroy(other.gameObject);
        }
        // Starts the block's own motion and removes its BoxCollider, so contact through that
        // collider ends.
        if (other.gameObject.name.Contains("rotating_moving_block")) {
            other.gameObject.GetComponent<lerp_angle>().allow = true;
            other.gameObject.GetComponent<lerp_single_block>().allow = true;
            Destroy(other.gameObject.GetComponent<BoxCollider>());
        }
        // Gives a wb_ block a gravity Rigidbody and enables its self-destruction, but only if it
        // has no Rigidbody yet, so repeated contacts add nothing more. Its BoxCollider is removed
        // either way.
        if (other.gameObject.name.Contains("wb_"))
        {
            if (other.gameObject.GetComponent<Rigidbody>() == null)
            {
                other.gameObject.AddComponent<Rigidbody>();
                other.gameObject.GetComponent<Rigidbody>().useGravity = true;
                other.gameObject.GetComponent<wb_self_destruction>().enabled=true;
            }
            Destroy(other.gameObject.GetComponent<BoxCollider>());
        }
        if (other.gameObject.name.Contains("black_building"))
        {
            other.gameObject.GetComponent<lerp_angle>().allow = true;
        }
        if (other.gameObject.name == "up_down_small_block_sensor") {
            GameObject.Find("up_down_block_control_left").GetComponent< up_down_block_controller_left>().start_falling();
            GameObject.Find("up_down_block_control_right").GetComponent<up_down_block_controller_right>().start_falling();
        }
        if (other.gameObject.name == "white_plane_block_sensor") {
            GameObject.Find("white_down_block").GetComponent<lerp_single_block>().allow = true;
        }
        if (other.gameObject.name == "yellow_blocks_sensor_1")
        {
            GameObject.Find("yellow_blocks_parent_1").transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("play");
        }
        if (other.gameObject.name == "yellow_blocks_sensor_2")
        {
            GameObject.Find("yellow_blocks_parent_2").transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("play");
        }
        if (other.gameObject.name == "yellow_blocks_sensor_3")
        {
            GameObject.Find("yellow_blocks_parent_3").transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("play");
        }
        if (other.gameObject.name == "yellow_blocks_sensor_4")
        {
            GameObject.Find("yellow_blocks_parent_4").transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("play");
        }
        if (other.gameObject.name == "yellow_blocks_sensor_5")
        {
            GameObject.Find("yellow_blocks_parent_5").transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("play");
        }
        if (other.gameObject.name == "yellow_block_single_sensor") {
            GameObject.Find("yellow_block_single_1").transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("zoom");
            GameObject.Find("yellow_block_single_2").transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("zoom");
        }
        // Rocket sensors form one else-if chain. Each one activates the first child of the
        // matching rocket parent, except the first, which plays rocket_2's move animation.
        if (other.gameObject.name == "rocket_sensor") {
            GameObject.Find("rocket_2").gameObject.GetComponent<Animator>().SetTrigger("move");
        }
        else if (other.gameObject.name == "rocket_sensor_1")
        {
            GameObject.Find("rocket_3_parent").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (other.gameObject.name == "rocket_sensor_2")
        {
            GameObject.Find("rocket_4_parent").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (other.gameObject.name == "rocket_sensor_3")
        {
            GameObject.Find("rocket_5_parent").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (other.gameObject.name == "rocket_sensor_4")
        {
            GameObject.Find("rocket_6_parent").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (other.gameObject.name == "rocket_sensor_5")
        {
            GameObject.Find("rocket_7_parent").transform.GetChild(0).gameObject.SetActive(true);
        }
        if (other.gameObject.name == "flying_bird_sensor_2")
        {
            GameObject.Find("flying_bird_pair_2").gameObject.GetComponent<lerp_single_block>().allow = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        
        // Puts back the material saved when this middle block was entered.
        if (other.gameObject.tag == "middle_block")
        {
            other.gameObject.GetComponent<Renderer>().material = store_it;
        }
        else if (other.gameObject.tag == "detector")
        {
            // Leaving a detector turns camera following back on.
            FindObjectOfType<follow_player>().allow = true;
            if (GameObject.Find("path_generator") != null)
            {
                // Disables the detector's collider before generating the next path piece, so the
                // generation runs only once for this detector.
                other.gameObject.GetComponent<BoxCollider>().enabled = false;
                FindObjectOfType<path_generator>().generate_path();


            }
            // Removes the collider for good. Destroy takes effect at the end of the frame.
            if (other.gameObject.GetComponent<BoxCollider>() != null)
            {
                Destroy(other.gameObject.GetComponent<BoxCollider>());
            }
         }
    }
    /// <summary>
    /// Called by Invoke one second after Awake. It unlocks movement and removes the "hexagon"
    /// object if the scene has one.
    /// </summary>
    public void snake_start() {
        locked = false;
        if (GameObject.Find("hexagon") != null) { 
        Destroy(GameObject.Find("hexagon").gameObject);
        }

    }
    /// <summary>
    /// First step of the end-credits chain. Each step triggers its UI animation and invokes the
    /// next one second later: title, then left/right, thanks, "more levels" and finally Home. Home
    /// plays about four seconds after this step.
    /// </summary>
    public void gc_com_anim() {
        GameObject.Find("title1").GetComponent<Animator>().SetTrigger("play");
        Invoke("gc1", 1);
    }
    public void gc1() {
        GameObject.Find("left1").GetComponent<Animator>().SetTrigger("play");
        GameObject.Find("right1").GetComponent<Animator>().SetTrigger("play");
        Invoke("gc2", 1);
    }
    public void gc2() {
        GameObject.Find("thanks_txt").GetComponent<Animator>().SetTrigger("play");
        Invoke("gc3", 1);
    }
    public void gc3()
    {
        GameObject.Find("more_levels_on_way_txt").GetComponent<Animator>().SetTrigger("play");
        Invoke("gc4", 1);
    }
    public void gc4()
    {
        GameObject.Find("Home1").GetComponent<Animator>().SetTrigger("play");
    }

    public void late_tag() {
        GameObject.Find("tag").transform.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// Parses the snake_count label as an integer and writes the parsed value back. A non-integer
    /// label makes int.Parse throw.
    /// </summary>
    public void snake_tail_count() {
       int  snake_count = int.Parse(GameObject.Find("snake_count").GetComponent<Text>().text);
        GameObject.Find("snake_count").GetComponent<Text>().text = snake_count.ToString();
    }
    
    /// <summary>
    /// Sets every rhythm object to the red material and starts wait1. wait1 then calls this method
    /// again, so the cycle keeps repeating while this component's coroutines run.
    /// </summary>
    public void disco_level_path_color_changer() {
        foreach (var item in rythm_objs)
        {
           
            item.GetComponent<Renderer>().material = Resources.Load<Material>("red_emmisive");
        }
        StartCoroutine(wait1());
    }
    /// <summary>
    /// After one second, sets the rhythm objects to violet, then calls
    /// disco_level_path_color_changer. That call sets them straight back to red and schedules
    /// another wait.
    /// </summary>
    IEnumerator wait1()
    {  
        yield return new WaitForSeconds(1);
        foreach (var item in rythm_objs)
        {

            item.GetComponent<Renderer>().material = Resources.Load<Material>("violet_emmisive");
        }
        disco_level_path_color_changer();
    }
    /// <summary>
    /// Called by Invoke three seconds after the pillar sensor to lower the pillars.
    /// </summary>
    public void invoke_pillars_down() {
        GameObject.Find("pillars").GetComponent<Animator>().SetTrigger("down");

    }
    /// <summary>
    /// Shows the given percentage and saves it only if it beats the stored best. The key is the
    /// level_info text plus "mode", for example "L5mode". If the stored best is 40, a later 20
    /// still shows "20%" but leaves 40 saved.
    /// </summary>
    public void percentage_calculator(int percentage) {

        GameObject.Find("clear_percentage").GetComponent<Text>().text = percentage.ToString() + "%";

        string s = GameObject.Find("level_info").GetComponent<Text>().text;


       

        if (percentage > PlayerPrefs.GetInt(s + "mode"))
        {
            PlayerPrefs.SetInt(s + "mode", percentage);
        }
    }
    /// <summary>
    /// Saves the amount under the level_info text plus "amount" only if it beats the stored value.
    /// A missing key reads as 0, so any positive first amount is saved.
    /// </summary>
    public void ball_collection_calculator(int amount)
    {

        string s = GameObject.Find("level_info").GetComponent<Text>().text;




        if (amount > PlayerPrefs.GetInt(s + "amount"))
        {
            PlayerPrefs.SetInt(s + "amount", amount);
        }

        else
        {
            return;
        }
    }
}
