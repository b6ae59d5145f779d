/*
 * One second after Start, every child renderer gets the red_emmisive material from Resources. The
 * Animator then gets its "down" trigger, and the object is destroyed one second later.
 */
using UnityEngine;

public class green_light_destroyer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("change_to_red",1f);
       
    }

    public void change_to_red()
    {
        Material red_mat = Resources.Load<Material>("red_emmisive");
        for (int x = 0; x < transform.childCount; x++)
        {
            transform.GetChild(x).gameObject.GetComponent<Renderer>().material = red_mat;
        }

        GetComponent<Animator>().SetTrigger("down");
        Destroy(gameObject, 1f);
      
    }
}
