/*
 * Resets timeScale to 1, then after 1.1 seconds activates every object in myobjects and enables
 * follow_player on the MultipurposeCameraRig object.
 */
using UnityEngine;

public class script_adder_level : MonoBehaviour
{
    public GameObject[] myobjects;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("enable", 1.1f);
        Time.timeScale = 1;
    }

    public void enable()
    {
        foreach (GameObject g in myobjects)
        {
            g.SetActive(true);
        }
        GameObject.Find("MultipurposeCameraRig").GetComponent<follow_player>().enabled = true;
    }
}
