/*
 * Grows the object's height at four units per second until it passes one, then removes this
 * component; from zero that takes about a quarter second.
 */
using UnityEngine;

public class obj_enlarger : MonoBehaviour
{
    private float speed = 4f;
    private void Update()
    {
        if (transform.localScale.y <= 1f)
        {
            Vector3 modyfied_scale = transform.localScale;
            modyfied_scale.y += Time.deltaTime * speed;
            transform.localScale = modyfied_scale;
        }
        else
        {
            Destroy(gameObject.GetComponent<obj_enlarger>());
        }
    }

}
