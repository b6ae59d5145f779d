using UnityEngine;

public class distance_calculator : MonoBehaviour {

    GameObject g;
	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag("Player")!=null)
        {
            g = GameObject.FindGameObjectWithTag("Player").gameObject;
        }
	}
	
	// Update is called once per frame
	void Update () {

		if(g!=null)
        {
            if (Vector3.Distance(transform.position, g.transform.position) < 10)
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
