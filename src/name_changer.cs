/*
 * Renames each direct child to track_1, track_2 and so on, in child order.
 */
using UnityEngine;

public class name_changer : MonoBehaviour
{
    private void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.transform.name = "track_" + (i+1);
        }   
    }

    private void Update()
    {
    }
}
