/*
 * Every two seconds, puts mat1 on the renderer, or mat2 when repeat is set.
 */
using UnityEngine;
using System.Collections;

public class ColorLerp : MonoBehaviour
{
    public float speed = 1.0F;
    public bool repeat = false;
    float startTime;
    public Material mat1, mat2;

    void Start()
    {
        startTime = Time.time;
        StartCoroutine("wait");
    }

    void Update_color()
    {
        if (repeat == false)
        {
            GetComponent<Renderer>().material = mat1;
        }
        else
        {
            GetComponent<Renderer>().material = mat2;

        }
        StartCoroutine("wait");
    }

    IEnumerator wait()
    {
         yield return new WaitForSeconds(2);
        // The coroutine and Update_color start each other in turn, so the swap repeats for as long
        // as the object is active.
        Update_color();
    }
}
