/*
 * Drives a snake made of a head object and a chain of spawned tail parts that follow a recorded
 * path of corner points. Each LateUpdate it keeps the final entry of points on the head and then
 * calls Travel on every part in list order, head side first. Parts are added behind the current
 * end part by GenerateTail and AddTail. They are taken off either end: delete_tail removes the end
 * part, while hit_head removes the part next to the head and moves the head onto it. Both removal
 * paths end the game when no parts are left, and the snake_count text is kept at parts plus one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Slither : MonoBehaviour
{

    private Transform cam;

    /// <summary>
    /// Number of parts GenerateTail spawns at start.
    /// </summary>
    public int tail_size;
    public GameObject slither_part;
    /// <summary>
    /// Spacing between neighbouring parts when they are spawned; AddTail also uses it to decide
    /// where a new part goes and which path index it starts on.
    /// </summary>
    public float vertex_distance = 0.2f;

    /// <summary>
    /// Path corners the parts follow; only the last entry is overwritten with the head position as
    /// it moves, so earlier entries stay where turns happened.
    /// </summary>
    public List<Vector3> points;
    Vector3 old_pos_head;
    /// <summary>
    /// Ordered from the part next to the head (index 0) to the end of the snake; each part's leader
    /// is the one before it, or the head for index 0.
    /// </summary>
    public List<Tail> tail_parts;
    public bool isAI = false;
    private Vector3 old_guide;

    private float speed;
    private int layer;
    public Text tail_count;
    bool even;
    /// <summary>
    /// Head position sampled in this LateUpdate.
    /// </summary>
    public Vector3 last_Pos;
    /// <summary>
    /// Head position last written into points; a new write happens only after the head moves more
    /// than 0.02 from it.
    /// </summary>
    public Vector3 last;
    /// <summary>
    /// False until LateUpdate has seeded points with the head; cleared again when the last part is
    /// deleted.
    /// </summary>
    bool first;
    /// <summary>
    /// Set while the app is paused; the next unpaused Update then backs the head out of walls.
    /// </summary>
    bool need_reverse;
    bool isCollided;
    bool new_way;

     void Awake()
    {
        tail_parts = new List<Tail>();
        points = new List<Vector3>();
        // Seeds the path with three points at fixed offsets from the start: +(500,0,1000),
        // +(500,0,500) and +(0,0,500); the first LateUpdate that sees a part replaces the last one
        // with the head position.
        points.Add(transform.position - new Vector3(-500, 0, -1000));
        
        points.Add(transform.position - new Vector3(-500, 0, -500));
        points.Add(transform.position - new Vector3(0, 0, -500));
        tail_count = GameObject.Find("snake_count").GetComponent<Text>();
        

        // Parts appear over time, one every 0.1 seconds, rather than all at once in Awake.
        StartCoroutine("GenerateTail");
    }// awake

    /// <summary>
    /// Spawns tail_size parts in a straight line behind the head along -z, vertex_distance apart;
    /// for example, a head at z = 10 with spacing 0.2 gives parts at z = 9.8, 9.6, 9.4 and so on.
    /// </summary>
    IEnumerator GenerateTail()
    {
        Vector3 curr = transform.position;
        Tail tail = null;
      
        // The counter counts the head as 1, so after each spawn it reads parts + 1.
        tail_count.text = 1.ToString();
        for (int i = 0; i < tail_size; ++i)
        {
            yield return new WaitForSeconds(0.1f);
           
                tail_count.text = (int.Parse(tail_count.text) + 1).ToString();
               

            curr.z -= vertex_distance;
            var g = Instantiate(slither_part, curr, Quaternion.identity);
            

            // Only the first true flag in this chain picks the material; with no
            // comman_script_level in the scene the prefab keeps its own material.
            if (FindObjectOfType<comman_script_level>() != null)
            {
                if (FindObjectOfType<comman_script_level>().music_mode)
                    g.GetComponent<Renderer>().material = Resources.Load<Material>("music_mode_slither_color");

                else if (FindObjectOfType<comman_script_level>().the_piano_mode)
                    g.GetComponent<Renderer>().material = Resources.Load<Material>("charcoal_black");

                else if (FindObjectOfType<comman_script_level>().the_beach_level)
                    g.GetComponent<Renderer>().material = Resources.Load<Material>("ball6_2");

                else if (FindObjectOfType<comman_script_level>().the_evil_level)
                    g.GetComponent<Renderer>().material = Resources.Load<Material>("red");

                else if (FindObjectOfType<comman_script_level>().the_heaven_level)
                    g.GetComponent<Renderer>().material = Resources.Load<Material>("red");

                else if (FindObjectOfType<comman_script_level>().the_city_level)
                    g.GetComponent<Renderer>().material = Resources.Load<Material>("b&w_yellow");

                else if (FindObjectOfType<comman_script_level>().desert_level)
                    g.GetComponent<Renderer>().material = Resources.Load<Material>("scifi_mode_slither_material");

                else if (FindObjectOfType<comman_script_level>().the_nature_level)
                    g.GetComponent<Renderer>().material = Resources.Load<Material>("L14_1");

            }

            tail = g.AddComponent<Tail>();
            tail.slither = this;


            if (i == 0)
            {
                // The first part follows the head; each later part follows the part spawned just
                // before it.
                tail.leader = transform;
            }
            else
            {
                tail.leader = tail_parts[tail_parts.Count - 1].transform;
            }           
            // Every start-up part begins at path index 3, whatever its place in the chain.
            tail.current_index = 3;
            tail_parts.Add(g.GetComponent<Tail>());

           


            even = !even;
        }

        // Only the final part carries isLast.
        tail.isLast = true;
    }

    /// <summary>
    /// Removes the end part, or ends the game when there is no part left to remove.
    /// </summary>
    public void delete_tail()
    {

        if (tail_parts.Count > 0)
        {
            tail_count.text = (int.Parse(tail_count.text) - 1).ToString();
                     

            // The part shrinks through its animator and is destroyed one second later, but it
            // leaves the list at once.
            tail_parts[tail_parts.Count - 1].gameObject.GetComponent<Animator>().SetTrigger("small");
            Destroy(tail_parts[tail_parts.Count - 1].gameObject, 1);
            tail_parts.RemoveAt(tail_parts.Count - 1);
            // Passes the isLast mark on to the new end part.
            if (tail_parts.Count > 0)
                tail_parts[tail_parts.Count - 1].isLast = true;
            else
                {
                    // With no parts left the path is dropped and first is cleared, so the path is
                    // seeded afresh when parts come back.
                    points.Clear();// clear list points
                    first = false;
                  

                }
        }
        else
            {
              
            // Game over. The branch taken when a comman_script exists checks each UI object before
            // using it and also shows the stored best score; the other branch does neither.
            if (FindObjectOfType<comman_script>() != null)
            {
                if (GameObject.Find("bg_sound") != null)
                {
                    GameObject.Find("bg_sound").gameObject.SetActive(false);
                }
                if (GameObject.Find("GameOver_Canvas") != null)
                {
                    // The current score is copied to the game-over panel and handed to
                    // ball_collection_calculator when a snake_controller_level exists.
                    int my_score = int.Parse(GameObject.Find("score").GetComponent<Text>().text);


                    GameObject.Find("score_count_1").GetComponent<Text>().text = my_score.ToString();


                    if (FindObjectOfType<snake_controller_level>() != null)
                    {
                        FindObjectOfType<snake_controller_level>().ball_collection_calculator(my_score);
                    }
                    GameObject.Find("snake_count").GetComponent<Text>().text = 0.ToString();

                    GameObject.Find("best_score_count").GetComponent<Text>().text = PlayerPrefs.GetInt("bst_scr").ToString();
                    GameObject.Find("GameOver_Canvas").GetComponent<Animator>().SetTrigger("play");

                }

                if (GameObject.Find("game_over_bg_sound") != null && SoundManager.music_allowed)
                {
                    GameObject.Find("game_over_bg_sound").GetComponent<AudioSource>().enabled = true;
                }
                // Destroy takes effect at the end of the frame, so the code after this call still
                // runs.
                Destroy(gameObject);                 // destroy game object when empty 
            }

            else
            {
                GameObject.Find("bg_sound").gameObject.SetActive(false);
                GameObject.Find("snake_count").GetComponent<Text>().text = 0.ToString();
                int c = int.Parse(GameObject.Find("score").GetComponent<Text>().text);
                GameObject.Find("score_count_1").GetComponent<Text>().text = c.ToString();

                if (FindObjectOfType<snake_controller_level>() != null)
                {
                    FindObjectOfType<snake_controller_level>().ball_collection_calculator(c);
                }
                GameObject.Find("snake_count").GetComponent<Text>().text = 0.ToString();
                GameObject.Find("GameOver_Canvas").GetComponent<Animator>().SetTrigger("play");
                if (SoundManager.music_allowed)
                {
                    GameObject.Find("game_over_bg_sound").GetComponent<AudioSource>().enabled = true;
                }
                Destroy(gameObject);           // destroy game object when empty 
            }
           
                
            }// else
                              
    }// delete tail

    /// <summary>
    /// Keeps the last path point on the head, then moves every part along the path; running in
    /// LateUpdate lets it act after movement done during Update.
    /// </summary>
    void LateUpdate()
    {
        // prevent "shaky tail" when in the last frame game was freezed :
        if (Time.timeScale == 0)
        {
            return;
        }
       
        last_Pos = transform.position;
        if (tail_parts.Count > 0)
        {

            // On the first frame with parts, the last seeded point is taken over by the head.
            if (!first)
            {
                first = true;
                if (points.Count == 0)
                {
                    points.Add(transform.position);
                }
                else
                    points[points.Count - 1] = transform.position;

                last = last_Pos;
            }
            else if ((last_Pos - last).magnitude > .02f)
            {
                if (points.Count == 0)
                {
                    points.Add(last_Pos);
                }
                else
                    points[points.Count - 1] = last_Pos;

                last = last_Pos;
            }

        }
        // Parts travel in list order, so each part moves after its leader has moved.
        for (int i = 0; i < tail_parts.Count; ++i)
        {
            tail_parts[i].Travel();
        }

    }// late update

    /// <summary>
    /// After a pause, pushes the head back along its own body until it is clear of walls.
    /// </summary>
    void Update()
    {
        if (AppPaused.isPaused)
        { 
            need_reverse = true; 
            return;
        }

        if (need_reverse)
        {
            Vector3 fwd = transform.TransformDirection(Vector3.forward);
            RaycastHit hit1;
            Vector3 pos = transform.position;
            pos.y = 0.2f;
            // Loops while a forward ray at height 0.2 hits nothing. Each round AddTail adds a part
            // at the end and hit_head moves the head onto the first part, so the length stays the
            // same while the head steps back by one part.
            while (!Physics.Raycast(pos, fwd, out hit1, Mathf.Infinity))
            {
                AddTail(1);
                hit_head();
                pos = transform.position; pos.y = 0.2f;
            }
            // The head then keeps stepping back the same way while a 0.3-radius sphere around it
            // overlaps any Default-layer collider tagged rr or ll.
            int mask = LayerMask.GetMask("Default");



            // loop while sphere cast is not empty (if we found a wall):
            float radius = 0.3f;
            while (true)
            {
                // collect all colliders in sphere :
                var cols = Physics.OverlapSphere(transform.position, radius, mask);
                if (cols == null)
                    break;
                int cnt = 0;
                foreach (var c in cols)
                {
                    if (c.tag == "rr" || c.tag == "ll")
                        cnt++;
                }
                if (cnt == 0)
                    break;

                
                AddTail(1);   
                hit_head();
            }

            need_reverse = false;

        }


    }// update

    /// <summary>
    /// Performs the same head step as hit_head, but without the renderer reveal, the path update or
    /// the game-over branch; it expects at least one part.
    /// </summary>
    public void late_hit_head()
    {
        

        // set second element as first and destroy first :
        if (tail_parts.Count > 1)
            tail_parts[1].leader = transform;
        transform.position = tail_parts[0].transform.position;
        tail_parts[0].setashead();
        Destroy(tail_parts[0].gameObject);

        tail_count.text = (int.Parse(tail_count.text) - 1).ToString();
        tail_parts.RemoveAt(0);

    }// hit head


    /// <summary>
    /// On a wall hit, the head takes the place of the part next to it, so the snake loses one part;
    /// when there are no parts, the game ends instead.
    /// </summary>
    public void hit_head()
    {


        
        if (tail_parts.Count > 0)
        {
            
            // The second part will become index 0, so it now trails the head directly.
            if (tail_parts.Count > 1)
                tail_parts[1].leader = transform;

            transform.position = tail_parts[0].transform.position;       // set position as the second tail's position :
            tail_parts[0].setashead();                                   // set first tail's properties as a head :
            Destroy(tail_parts[0].gameObject);                           // destroy first tail :

            
           
                // The counter is parts + 1, so a value above 30 means at least 30 parts and index
                // 29 exists. AddTail hides the parts it adds at index 29 or later. Showing index
                // 29 here, which becomes index 28 after the removal below, keeps the first 29
                // parts visible.
                int snake_count = int.Parse(GameObject.Find("snake_count").GetComponent<Text>().text);

                if (snake_count > 30)
                    tail_parts[29].GetComponent<MeshRenderer>().enabled = true;
                tail_count.text = (int.Parse(tail_count.text) - 1).ToString();
            

            tail_parts.RemoveAt(0);                                      // remove first tail from list :
                                                                     
        }
        else
        {
          

            if (FindObjectOfType<comman_script>() != null)
            {
                if (GameObject.Find("bg_sound") != null)
                {
                    GameObject.Find("bg_sound").gameObject.SetActive(false);
                }
                if (GameObject.Find("GameOver_Canvas") != null)
                {
                    int my_score = int.Parse(GameObject.Find("score").GetComponent<Text>().text);


                    GameObject.Find("score_count_1").GetComponent<Text>().text = my_score.ToString();


                    if (FindObjectOfType<snake_controller_level>() != null)
                    {
                        FindObjectOfType<snake_controller_level>().ball_collection_calculator(my_score);
                    }
                    GameObject.Find("snake_count").GetComponent<Text>().text = 0.ToString();

                    GameObject.Find("best_score_count").GetComponent<Text>().text = PlayerPrefs.GetInt("bst_scr").ToString();
                    GameObject.Find("GameOver_Canvas").GetComponent<Animator>().SetTrigger("play");

                }

                if (GameObject.Find("game_over_bg_sound") != null && SoundManager.music_allowed)
                {
                    GameObject.Find("game_over_bg_sound").GetComponent<AudioSource>().enabled = true;
                }
                Destroy(gameObject);                 // destroy game object when empty 
            }

            else
            {
                if (GameObject.Find("bg_sound") != null)
                {
                    GameObject.Find("bg_sound").gameObject.SetActive(false);
                }
                if (GameObject.Find("GameOver_Canvas") != null)
                {
                    int my_score = int.Parse(GameObject.Find("score").GetComponent<Text>().text);
                    GameObject.Find("score_count_1").GetComponent<Text>().text = my_score.ToString();

                    if (FindObjectOfType<snake_controller_level>() != null)
                    {
                        FindObjectOfType<snake_controller_level>().ball_collection_calculator(my_score);

                    }

                    GameObject.Find("snake_count").GetComponent<Text>().text = 0.ToString();                    
                    GameObject.Find("GameOver_Canvas").GetComponent<Animator>().SetTrigger("play");

                }

                if (GameObject.Find("game_over_bg_sound") != null && SoundManager.music_allowed)
                {
                    GameObject.Find("game_over_bg_sound").GetComponent<AudioSource>().enabled = true;
                }
                Destroy(gameObject);           // destroy game object when empty 
            }


            // The interstitial is shown after either game-over branch.
            FBAds.instance.ShowInterstitial();
        }
            

        // The last path point moves with the head to its new position.
        if (points.Count == 0)
        {
            points.Add(transform.position);
        }
        else
            points[points.Count - 1] = transform.position;
    }// hit head 

    /// <summary>
    /// Lowers every part's path index by one, never below 0; for example, indices 3, 1, 0 become 2,
    /// 0, 0.
    /// </summary>
    public void ShrinkAllIndex()
    {
        for (int i = 0; i < tail_parts.Count; ++i)
        {
            tail_parts[i].current_index--;
            if (tail_parts[i].current_index < 0)
            {
                tail_parts[i].current_index = 0;
            }
        }

    }// shrink all 

    void renew()
    {
        new_way = false;
    }

    // OnTriggerEnter :
    private  void OnTriggerEnter(Collider other)
    {
        // A ref_collider adds one part and plays a particle effect one unit above the collider.
        if(other.CompareTag("ref_collider"))
        {
            AddTail(1);

            ParticleSystem perfect_touch_prefab = Resources.Load<ParticleSystem>("perfect_touch_ps");
            var perfect_touch_ps = Instantiate(perfect_touch_prefab);
            var pos = other.transform.position;
            pos.y = pos.y + 1;
            perfect_touch_ps.transform.position = pos;
        }
    }

    // add new tail :
    public void AddTail(int foodAmount)
    {


        // Each new part is placed vertex_distance behind the current end part, along -x or -z. It
        // takes the end part's path index, lowered by one when the new part lands past the point
        // at that index minus one.
        if (tail_parts.Count > 0)
        {
            for (int i = 0; i < foodAmount; ++i)
            {
                
                // let's make a full linked tail chain:
                tail_count.text = (int.Parse(tail_count.text) + 1).ToString();
               
                Tail tail = null;
                var prev_pos = tail_parts[tail_parts.Count - 1].transform.position;
                tail_parts[tail_parts.Count - 1].isLast = false;
                int prev_index;
                prev_index = tail_parts[tail_parts.Count - 1].current_index;
                float distanceBetweenNextNextToCurr;
                // The distance from the end part to path point prev_index-1 decides the axis, so
                // prev_index must be at least 1 here, and at least 2 when the next branch is
                // taken.
                var prev_prev_pos = points[prev_index - 1];
                var last_tail_pos = prev_pos;
                distanceBetweenNextNextToCurr = Vector3.Distance(prev_prev_pos, last_tail_pos);

                // When that point is closer than one spacing, the axis comes from the segment
                // before it: step back on x if the earlier point has the smaller x, otherwise on
                // z. Otherwise step back on x when the end part lies further along x than the
                // point, else on z. For example, an end part at (5,0,3), a point at (4,0,3) and
                // spacing 0.2 give distance 1 and 4 < 5, so the new part goes to (4.8,0,3).
                if (distanceBetweenNextNextToCurr < vertex_distance)
                {
                    if (points[prev_index - 2].x < prev_prev_pos.x)
                        prev_pos.x -= vertex_distance;
                    else
                        prev_pos.z -= vertex_distance;

                }

                else if (prev_prev_pos.x < prev_pos.x)
                    prev_pos.x -= vertex_distance;

                else
                    prev_pos.z -= vertex_distance;

                // A new spot farther from the end part than that point means the part has passed
                // the point, so it starts one index lower; for example, an end part 0.1 from the
                // point and a 0.2 step give 0.2 > 0.1.
                if (Vector3.Distance(prev_pos, last_tail_pos) > distanceBetweenNextNextToCurr)
                {
                    prev_index--;
                }

                var g = Instantiate(slither_part, prev_pos, Quaternion.identity);


                // snake_decider for endless
                int snake_count = int.Parse(GameObject.Find("snake_count").GetComponent<Text>().text);

                // The counter was already raised for this part, so a value above 30 means the part
                // lands at index 29 or later; it is not rendered, and hit_head reveals such parts
                // one at a time.
                if (snake_count > 30)
                    g.GetComponent<MeshRenderer>().enabled = false;


                if (FindObjectOfType<comman_script_level>() != null)
                {
                    if (FindObjectOfType<comman_script_level>().music_mode)
                        g.GetComponent<Renderer>().material = Resources.Load<Material>("music_mode_slither_color");

                    else if (FindObjectOfType<comman_script_level>().the_piano_mode)
                        g.GetComponent<Renderer>().material = Resources.Load<Material>("charcoal_black");

                    else if (FindObjectOfType<comman_script_level>().the_beach_level)
                        g.GetComponent<Renderer>().material = Resources.Load<Material>("ball6_2");

                    else if (FindObjectOfType<comman_script_level>().the_evil_level)
                        g.GetComponent<Renderer>().material = Resources.Load<Material>("red");

                    else if (FindObjectOfType<comman_script_level>().the_heaven_level)
                        g.GetComponent<Renderer>().material = Resources.Load<Material>("red");

                    else if (FindObjectOfType<comman_script_level>().desert_level)
                        g.GetComponent<Renderer>().material = Resources.Load<Material>("scifi_mode_slither_material");

                    else if (FindObjectOfType<comman_script_level>().the_city_level)
                        g.GetComponent<Renderer>().material = Resources.Load<Material>("b&w_yellow");

                    else if (FindObjectOfType<comman_script_level>().the_nature_level)
                        g.GetComponent<Renderer>().material = Resources.Load<Material>("L14_1");
                }
                
                tail = g.AddComponent<Tail> ();
                tail.slither = this;
                tail.current_index = prev_index;

                // The new part follows the previous end part, which gave up isLast above and
                // passes it on below.
                tail.leader = tail_parts[tail_parts.Count - 1].transform;
                
                

                tail_parts.Add(g.GetComponent<Tail>());
                
                tail_parts[tail_parts.Count - 1].isLast = true;
                even = !even;
            }

        }
        else
        {
            // brand new tail, on the path Awake lays down:

            points.Clear();
            // With no parts, the path is reset to the Awake seeds and the parts are laid straight
            // behind the head along -z, as in GenerateTail but all in one call.
            points.Add(transform.position - new Vector3(-500, 0, -1000));
            points.Add(transform.position - new Vector3(-500, 0, -500));
            points.Add(transform.position - new Vector3(0, 0, -500));
            Tail tail = null;
            even = false;

            // generate first tail object :

            Vector3 curr = transform.position;
            GameObject g = null;
            for (int i = 0; i < foodAmount; ++i)
            {
                tail_count.text = (int.Parse(tail_count.text) + 1).ToString();
                

                curr.z -= vertex_distance;
                g = Instantiate(slither_part, curr, Quaternion.identity);
               

                tail = g.AddComponent<Tail>();
                tail.slither = this;

                if (i == 0)
                {
                    tail.leader = transform;
                }
                else
                {
                    tail.leader = tail_parts[tail_parts.Count - 1].transform;
                }               
                // Index 3, the same as the start-up parts.
                tail.current_index = 3;
                tail_parts.Add(g.GetComponent<Tail>());

            

                even = !even;
            }

            tail.isLast = true;

        }// else
        // If LateUpdate has not yet run with parts, it is run now, so the path and part positions
        // are set in this frame.
        if (!first)
            LateUpdate();   // force update when first 
    }// add tail

}// slither
