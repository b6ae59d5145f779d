/*
 * Once allow is set, moves the object from its Start position to end_pos over time seconds. It
 * uses localPosition when local_checkmark is true and world position otherwise. On arrival it
 * enables any attached Animator and fires its "down" trigger; only when there is no Animator does
 * allow_self_destruction destroy the object.
 */
using UnityEngine;

public class lerp_single_block : MonoBehaviour
{
    public Vector3 start_pos;
    public Vector3 end_pos;
    public float time;
    public bool allow;
    public float spantime;
    public bool local_checkmark;
    public bool allow_self_destruction;
    /// <summary>
    /// start_pos is always overwritten here, so a value entered in the Inspector has no effect.
    /// end_pos, by contrast, stays as set.
    /// </summary>
    void Start()
    {
        if (local_checkmark)
        {
            start_pos = transform.localPosition;
        }
        else
        {
            start_pos = transform.position;
        }
    }
    void Update()
    {
        if (local_checkmark)
        {
            if (allow)
            {
                if (spantime < 1f)
                {
                    spantime += Time.deltaTime / time;
                }
                Vector3 pos = Vector3.Lerp(start_pos, end_pos, spantime);
                transform.localPosition = pos;
                // The exact comparison succeeds once spantime reaches 1, because Lerp then returns
                // end_pos itself. For example, with time 0.5, progress rises by twice deltaTime
                // per frame and arrives after half a second.
                if (transform.localPosition == end_pos)
                {
                    allow = false;
                    if (GetComponent<Animator>() != null)
                    {
                        GetComponent<Animator>().enabled = true;
                        GetComponent<Animator>().SetTrigger("down");

                    }
                    else if (allow_self_destruction)
                    {
                        Destroy(gameObject);
                    }
                }
            }
        }
        else
        {
            if (allow)
            {
                if (spantime < 1f)
                {
                    spantime += Time.deltaTime / time;
                }
                Vector3 pos = Vector3.Lerp(start_pos, end_pos, spantime);
                transform.position = pos;

                if (transform.position == end_pos)
                {
                    allow = false;
                    if (GetComponent<Animator>() != null)
                    {
                        GetComponent<Animator>().enabled = true;
                        GetComponent<Animator>().SetTrigger("down");

                    }
                    else if (allow_self_destruction)
                    {
                        Destroy(gameObject);
                    }
                }
            }
        }
    }
}
