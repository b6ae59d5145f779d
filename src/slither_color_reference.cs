/*
 * Plain data holder pairing a Color with a Material, with no behaviour.
 */
using UnityEngine;

public class slither_color_reference : MonoBehaviour
{
    public Color c;
    public Material mat;
}
