/*
 * Reads the local position of the object named "Pivot", multiplies each axis by 1 and writes it
 * back.
 */
using UnityEngine;

public class pivot_controller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        var new_pos = GameObject.Find("Pivot").transform.localPosition;
        new_pos.x *= 1f;
        new_pos.y *= 1f;
        new_pos.z *= 1f;
        GameObject.Find("Pivot").transform.localPosition = new_pos;
    }
}
