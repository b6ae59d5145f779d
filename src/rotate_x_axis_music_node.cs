/*
 * Spins the object about its world x axis at 1000 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class rotate_x_axis_music_node : MonoBehaviour
{
 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 rot = transform.eulerAngles;

        rot.x +=  Time.deltaTime*1000f  ;
        transform.eulerAngles = rot;
    }
}
