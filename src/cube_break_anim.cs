/*
 * Breaks the cube when the snake reaches its sensor: the pieces (its children) fall one by one and
 * then shrink, through the_heaven_blue_cube_down_anim.
 */
using UnityEngine;

public class cube_break_anim : MonoBehaviour
{
    public void cube_break()
    {
        gameObject.AddComponent<the_heaven_blue_cube_down_anim>();
    }
}
