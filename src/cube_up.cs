/*
 * Raises a desert box once the snake shows it: the box grows up to its full height through
 * obj_enlarger.
 */
using UnityEngine;

public class cube_up : MonoBehaviour
{
    public void self_up()
    {
        gameObject.AddComponent<obj_enlarger>();
    }
}
