/*
 * Clears overlapping placements: an object within 20 units of any struggler-tagged object destroys
 * itself, otherwise it becomes a struggler and drops this component after half a second.
 */
using UnityEngine;

public class object_checker : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameObject[] GOarray = GameObject.FindGameObjectsWithTag("struggler");
        foreach (GameObject GO in GOarray)
        {
            if (Vector3.Distance(GO.transform.position, transform.position) < 20)
            {
                Destroy(this.gameObject);
                return;
            }
        }

        //CHANGING TAG and then DESTROYED 
        tag = "struggler";
        Destroy(this, 0.5f);
        return;

    }
}
