/*
 * Destroys its own object 0.8 seconds after the component starts.
 */
using UnityEngine;

public class destroyer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject,0.8f);
    }
}
