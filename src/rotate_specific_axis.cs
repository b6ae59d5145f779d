/*
 * Spins the object about one chosen axis at a rate that does not depend on frame rate. Each Update
 * reads the current local or world Euler angles, adds or subtracts deltaTime times a rate on the
 * selected component, and writes the whole vector back. The rate is speed when speed_customization
 * is on, otherwise 100 degrees per second.
 */
using UnityEngine;

public class rotate_specific_axis : MonoBehaviour
{
    /// <summary>
    /// If several axis flags are set, only the first in x, y, z order is used; with none set, the
    /// angles are written back unchanged.
    /// </summary>
    public bool x_axis;
    public bool y_axis;
    public bool z_axis;
    public bool local_euler_rotation;
    public bool clockwise;
    /// <summary>
    /// When false, speed is ignored and the fixed 100 degrees per second applies.
    /// </summary>
    public bool speed_customization;
    /// <summary>
    /// Degrees per second. A negative value reverses the direction that clockwise picks.
    /// </summary>
    public float speed;
    void Update()
    {
        // Chooses whether angles are read and written relative to the parent or in world space.
        if (local_euler_rotation)
        {
            // clockwise false adds to the angle; clockwise true subtracts from it.
            if (clockwise == false)
            {
                Vector3 temp = transform.localEulerAngles;

                if(x_axis)
                {
                    if (speed_customization)
                    {
                        // With speed 45 and a 0.02-second frame, x grows by 0.9 degrees this
                        // frame.
                        temp.x += Time.deltaTime * speed;
                    }
                    else
                        temp.x += Time.deltaTime * 100f;

                }
                else if (y_axis)
                {
                    if (speed_customization)
                    {
                        temp.y += Time.deltaTime * speed;
                    }
                    else
                        temp.y += Time.deltaTime * 100f;
                }
                else if(z_axis)
                {
                    // z_axis acts only when x_axis and y_axis are both false.
                    if (speed_customization)
                    {
                        temp.z += Time.deltaTime * speed;
                    }
                    else
                        temp.z += Time.deltaTime * 100f;
                }

                // Writing the whole vector back keeps the other two angles as they were read.
                transform.localEulerAngles = temp;
            }
            else
            {
                Vector3 temp = transform.localEulerAngles;

                if (x_axis)
                {
                    if (speed_customization)
                    {
                        temp.x -= Time.deltaTime * speed;
                    }
                    else
                        temp.x -= Time.deltaTime * 100f;

                }
                else if (y_axis)
                {
                    if (speed_customization)
                    {
                        // Example: with speed 30 and a 0.1-second frame, y drops by 3 degrees.
                        temp.y -= Time.deltaTime * speed;
                    }
                    else
                        temp.y -= Time.deltaTime * 100f;
                }
                else if (z_axis)
                {
                    if (speed_customization)
                    {
                        temp.z -= Time.deltaTime * speed;
                    }
                    else
                        temp.z -= Time.deltaTime * 100f;
                }
                transform.localEulerAngles = temp;
            }
        }
        else
        {
            if (clockwise == false)
            {
                // Reads world angles, so the spin follows the world axis regardless of how the
                // parent is turned.
                Vector3 temp = transform.eulerAngles;

                if (x_axis)
                {
                    if (speed_customization)
                    {
                        temp.x += Time.deltaTime * speed;
                    }
                    else
                        temp.x += Time.deltaTime * 100f;

                }
                else if (y_axis)
                {
                    if (speed_customization)
                    {
                        temp.y += Time.deltaTime * speed;
                    }
                    else
                        temp.y += Time.deltaTime * 100f;
                }
                else if (z_axis)
                {
                    if (speed_customization)
                    {
                        temp.z += Time.deltaTime * speed;
                    }
                    else
                        temp.z += Time.deltaTime * 100f;
                }

                transform.eulerAngles = temp;
            }
            else
            {
                Vector3 temp = transform.eulerAngles;

                if (x_axis)
                {
                    if (speed_customization)
                    {
                        temp.x -= Time.deltaTime * speed;
                    }
                    else
                        temp.x -= Time.deltaTime * 100f;

                }
                else if (y_axis)
                {
                    if (speed_customization)
                    {
                        temp.y -= Time.deltaTime * speed;
                    }
                    else
                        temp.y -= Time.deltaTime * 100f;
                }
                else if (z_axis)
                {
                    if (speed_customization)
                    {
                        temp.z -= Time.deltaTime * speed;
                    }
                    else
                        temp.z -= Time.deltaTime * 100f;
                }
                transform.eulerAngles = temp;

            }

        }
    }
}
