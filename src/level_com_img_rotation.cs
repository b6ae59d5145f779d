/*
 * Lowers local Z rotation by one degree every frame, so the spin speed follows the frame rate.
 */
using UnityEngine;

public class level_com_img_rotation : MonoBehaviour
{
    void Update()
    {
        Vector3 angles = transform.localEulerAngles;
        angles.z -= 1f;
        transform.localEulerAngles = angles;

    }
}
