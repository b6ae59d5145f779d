/*
 * Once allow is set, rotates one Euler axis from minAngle to maxAngle over time seconds, in local
 * or world space. Only the first true flag among x, y and z is used, and the other two angles are
 * kept each frame. cam_rotation restarts the sweep with a two-second duration, and allow clears
 * when the angle reaches maxAngle.
 */
using UnityEngine;

public class lerp_along_axis : MonoBehaviour
{
    public float minAngle;
    public float maxAngle;
    public float time;
    public bool allow;
    public bool local_rotation;
    public bool x;
    public bool y;
    public bool z;
    public float spantime;

    void Update()
    {
        if (allow)
        {
            // spantime is progress from 0 to 1. For example, with time 2 at 60 fps it gains about
            // 0.0083 per frame and reaches 1 after about 120 frames.
            if (spantime < 1f)
            {
                spantime += Time.deltaTime / time;
            }
            float angle = Mathf.Lerp(minAngle, maxAngle, spantime);
            if (x)
            {
                if (local_rotation)
                {
                    transform.localEulerAngles = new Vector3(angle, transform.localEulerAngles.y, transform.localEulerAngles.z);
                }
                else
                {
                    transform.eulerAngles = new Vector3(angle, transform.eulerAngles.y, transform.eulerAngles.z);
                }

            }
            else if (y)
            {
                if (local_rotation)
                {
                    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, angle, transform.localEulerAngles.z);
                }
                else
                {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, angle, transform.eulerAngles.z);
                }

            }
            else if (z)
            {
                if (local_rotation)
                {
                    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, angle);
                }
                else
                {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, angle);
                }
            }
            // Once spantime passes 1, Lerp clamps and returns exactly maxAngle, so this equality
            // ends the sweep.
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
