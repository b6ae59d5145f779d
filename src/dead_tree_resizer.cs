/*
 * Grows the object's height at 3 units per second until its y scale passes 3.
 */
using UnityEngine;

public class dead_tree_resizer : MonoBehaviour
{
    float speed = 3.0f;
    void Update()
    {
        // The check runs before growing, so the last step can overshoot 3 slightly.
        if (transform.localScale.y <= 3)
        {
            Vector3 temp = transform.localScale;
            temp.y += Time.deltaTime* speed;
            this.transform.localScale = temp;

        }
    }
}
