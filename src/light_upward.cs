/*
 * Grows the local Y scale by three units per second until it is no longer below one.
 */
using UnityEngine;

public class light_upward : MonoBehaviour
{
  
    void Update()
    {
        if (transform.localScale.y < 1f)
        {
            Vector3 scale = transform.localScale;
            scale.y += Time.deltaTime * 3f;
            transform.localScale = scale;
        }

    }
}
