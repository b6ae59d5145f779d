/*
 * Turns the object steadily about its y axis at 20 degrees per second, scaled by frame time.
 * local_euler_rotation chooses local or world angles, and clockwise chooses whether the angle
 * grows or shrinks.
 */
using UnityEngine;

public class rotate_object_infinite : MonoBehaviour
{
    public bool local_euler_rotation;
    public bool clockwise;
  
    void Update()
    {
       if(local_euler_rotation)
        {
            if (clockwise == false)
            {
                Vector3 temp = transform.localEulerAngles;

                // At 60 frames per second, deltaTime is about 0.0167, so each frame adds about
                // 0.33 degrees.
                temp.y += Time.deltaTime * 20f;

                transform.localEulerAngles = temp;
            }
            else
            {
                Vector3 temp = transform.localEulerAngles;

                temp.y -= Time.deltaTime * 20f;

                transform.localEulerAngles = temp;
            }
        }
        else
        {
            if (clockwise == false)
            {
                Vector3 temp = transform.eulerAngles;

                temp.y += Time.deltaTime * 20f;

                transform.eulerAngles = temp;
            }
            else
            {
                Vector3 temp = transform.eulerAngles;

                temp.y -= Time.deltaTime * 20f;

                transform.eulerAngles = temp;
            }


        }

        
    }
}
