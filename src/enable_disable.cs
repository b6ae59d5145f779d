using UnityEngine;

public class enable_disable : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<BoxCollider>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<BoxCollider>().enabled = true;
		Destroy(this);
	}
}
