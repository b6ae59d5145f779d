/*
 * Reveals a path one piece per call by activating the next child of "path1", starting from index
 * 2. When piano_level is set, every odd index also activates a matching child of "piano_pairs",
 * and certain indexes fire Animator triggers on named objects. When clock_level is set, two
 * indexes fire triggers on the digital timers. If both flags are set, piano_level wins. Once every
 * path1 child has been shown, further calls do nothing.
 */
using UnityEngine;

public class path_generator : MonoBehaviour
{
    /// <summary>
    /// Index of the next path1 child to reveal. It is public, and Start resets it to 2.
    /// </summary>
    public int i;
    private float timer;
    private Vector3 pos;
    /// <summary>
    /// Offset subtracted from an odd i to pick the piano pair. It grows by one each time a pair is
    /// shown.
    /// </summary>
    private int switcher;
    public bool piamo_level;
    public bool clock_level;
    // Start is called before the first frame update
    void Start()
    {
        i = 2;
        switcher = 1;
    }

    public void generate_path()
    {
        // The objects are looked up by name on every call, so "path1" must exist in the scene.
        if (i < GameObject.Find("path1").transform.childCount)
        {
            GameObject.Find("path1").transform.GetChild(i).gameObject.SetActive(true);
            if (piamo_level == true)
            {
                
                
                // Trace: i=3 with switcher 1 shows pair 2, i=5 with switcher 2 shows pair 3, i=7
                // shows pair 4. Each odd i shows pair (i+1)/2.
                if (i % 2 == 1)
                {
                    GameObject.Find("piano_pairs").transform.GetChild(i - switcher).gameObject.SetActive(true);
                    switcher++;

                } 
                // The triggers below test i after this increment, so the i==4 branch fires on the
                // call that revealed child 3.
                i++;
                //piano black support

                if (i == 1)
                {
                    GameObject.Find("b1").GetComponent<Animator>().SetTrigger("zoom");

                }
                else if (i == 4)
                {
                    GameObject.Find("b2").GetComponent<Animator>().SetTrigger("zoom");

                }
                else if (i == 5)
                {
                    GameObject.Find("20%_black_support").GetComponent<Animator>().SetTrigger("play");

                }
                else if (i == 14)
                {
                    GameObject.Find("40%_black_support").GetComponent<Animator>().SetTrigger("play");

                }
                else if (i == 15)
                {
                    GameObject.Find("b3").GetComponent<Animator>().SetTrigger("zoom");

                }
                else if (i == 20)
                {
                    GameObject.Find("b4").GetComponent<Animator>().SetTrigger("zoom");

                }
                else if (i == 23)
                {
                    GameObject.Find("60%_black_support").GetComponent<Animator>().SetTrigger("play");

                }
                else if (i == 26)
                {
                    GameObject.Find("b5").GetComponent<Animator>().SetTrigger("zoom");

                }
                else if (i == 29)
                {
                    GameObject.Find("80%_black_support").GetComponent<Animator>().SetTrigger("play");

                }
                else if (i == 33)
                {
                    GameObject.Find("b6").GetComponent<Animator>().SetTrigger("zoom");

                }
                else if (i == 37)
                {
                    GameObject.Find("b7").GetComponent<Animator>().SetTrigger("zoom");
                    GameObject.Find("b8").GetComponent<Animator>().SetTrigger("zoom");
                    GameObject.Find("100%_black_support").GetComponent<Animator>().SetTrigger("play");

                }
            }
            else if (clock_level == true)
            {
                //clock black support
                
                i++;
                // As in the piano branch, i is already incremented here, so this fires on the call
                // that revealed child 30.
                if (i == 31)
                {
                    GameObject.Find("digital_timer").GetComponent<Animator>().SetTrigger("zoom");

                }
                else if (i == 38)
                {
                    GameObject.Find("digital_timer_1").GetComponent<Animator>().SetTrigger("zoom");

                }

            }
            else
            {
                i++;
            }



        }
    }
}
