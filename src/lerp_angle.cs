/*
 * Turns the object's world yaw from minAngle to maxAngle over time seconds, forcing pitch and roll
 * to zero. cam_rotation restarts it over two seconds, and allow clears once maxAngle is reached.
 */
using UnityEngine;

public class lerp_angle : MonoBehaviour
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
