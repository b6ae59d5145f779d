/*
 * Clears whatever enters its trigger. A Cube-named object takes its whole parent with it, though
 * an unparented one stays; anything else goes unless it is tagged Player.
 */
using UnityEngine;

public class path_destroyer : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Contains("Cube"))
        {
            if (other.gameObject.transform.parent != null)
            {
                Destroy(other.gameObject.transform.parent.gameObject);
            }
        }
        else if (other.gameObject.tag != "Player")
            Destroy(other.gameObject);
    }
}
