/*
 * Sweeps world yaw from minAngle to maxAngle while spantime rises by deltaTime/time each frame,
 * with X and Z held at zero. cam_rotation resets progress and sets a two-second duration, and the
 * sweep stops at maxAngle.
 */
using UnityEngine;

public class lerp_camera : MonoBehaviour
{
    public float minAngle;
    public float maxAngle;
    public float time;
    public bool allow;
    public float spantime;
    void Update()
    {
        if (allow)
        {
            if (spantime < 1f)
            {
                spantime += Time.deltaTime / time;
            }
            float angle = Mathf.Lerp(minAngle, maxAngle, spantime);
            transform.eulerAngles = new Vector3(0f,angle, 0f);
            if (angle == maxAngle)
            {
                allow = false;
            }
        }
    }
    public void cam_rotation()
    {
        spantime = 0f;
        time = 2f;
        allow = true;
    }
}
