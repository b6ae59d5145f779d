/*
 * Sets comman_script.hold each frame from this object's distance to the Player-tagged object:
 * false within 10 units, true beyond; nothing happens if no player was found at Start.
 */
using UnityEngine;

public class distance_calculator : MonoBehaviour {

    GameObject player;
	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag("Player")!=null)
        {
            player = GameObject.FindGameObjectWithTag("Player").gameObject;
        }
	}
	
	// Update is called once per frame
	void Update () {

		if(player!=null)
        {
            if (Vector3.Distance(transform.position, player.transform.position) < 10)
            {
                comman_script.hold = false;
            }
            else
            {
                comman_script.hold = true;
            }
        }
	}
}
