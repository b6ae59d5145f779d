/*
 * Slides the object's local y from min_pos to max_pos over timer seconds after Start, leaving x
 * and z unchanged.
 */
using UnityEngine;

public class path_anim_script : MonoBehaviour
{
    public float timer;
    public float min_pos;
    public float max_pos;
    private float current_time;
    // Start is called before the first frame update
    void Start()
    {
        current_time = 0;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (current_time < timer)
        {
            current_time += Time.deltaTime;
            Vector3 pos = transform.localPosition;
            // Lerp clamps its ratio, so a last-frame overshoot past timer still lands y exactly on
            // max_pos.
            pos.y = Mathf.Lerp(min_pos,max_pos,current_time/timer);
            transform.localPosition = pos;
        }

    }
}
