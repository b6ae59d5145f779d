/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

public class pair_name_changer : MonoBehaviour
{
}
