/*
 * Toggles the required light on and off in an endless loop, waiting about time seconds between
 * toggles.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof (Light))]
public class WFX_LightFlicker : MonoBehaviour
{
    private float timer;
    public float time = 0.05f;

    private IEnumerator Flicker()
    {
        while (true)
        {
            GetComponent<Light>().enabled = !GetComponent<Light>().enabled;

            // Counts down for at least one frame per toggle, so very small time values flicker
            // once per frame.
            do
            {
                timer -= Time.deltaTime;
                yield return null;
            }
            while (timer > 0f);
            timer = time;
        }
    }

    private void Start()
    {
        timer = time;
        StartCoroutine("Flicker");
    }
}
