/*
 * Runs in edit mode as well as in play mode, but Awake and Update do nothing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CheckForStandardAssets : MonoBehaviour
{

    void Awake()
    {
    }

    void Update()
    {

    }
}
