/*
 * Declares a component whose Start and Update hooks run no code.
 */
using UnityEngine;

public class destroy_self : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
