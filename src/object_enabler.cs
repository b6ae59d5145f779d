/*
 * Two seconds after Start, activates the listed objects and enables the camera rig's
 * follow_player.
 */
using UnityEngine;

public class object_enabler : MonoBehaviour 
{
	public GameObject[] myobjects;

	void Start()
	{
        Invoke("enable", 2f);
    }
	
    public void enable()
	{
        foreach (GameObject myobject in myobjects)
            myobject.SetActive(true);
        GameObject.Find("MultipurposeCameraRig").GetComponent<follow_player>().enabled = true;
    }

}
