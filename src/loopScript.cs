/*
 * Spawns chosenEffect at this object's position and rotation, destroys it after loopTimeLimit
 * seconds, then spawns a new copy, repeating until the object is destroyed or deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class loopScript : MonoBehaviour
{
    public GameObject chosenEffect;
    public float loopTimeLimit = 2f;

    void Start()
    {
        PlayEffect();
    }

    public void PlayEffect()
    {
        StartCoroutine("EffectLoop");
    }

    IEnumerator EffectLoop()
    {
        GameObject effectPlayer = Instantiate(chosenEffect, transform.position, transform.rotation);
        yield return new WaitForSeconds(loopTimeLimit);
        Destroy(effectPlayer);
        // Each cycle starts a new coroutine through PlayEffect, so only one effect copy exists at
        // a time.
        PlayEffect();
    }
}
