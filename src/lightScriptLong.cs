/*
 * Same flash as lightScript, but it starts at intensity 5 and fades more slowly before destroying
 * the GameObject.
 */
using UnityEngine;

public class lightScriptLong : MonoBehaviour {

bool Impact;
	public float Sqr;

	// Use this for initialization
	void Start () {
		Impact = true;
		gameObject.GetComponent<Light> ().intensity = 5;
		Sqr = gameObject.GetComponent<Light> ().intensity * gameObject.GetComponent<Light> ().intensity * Mathf.Sign (gameObject.GetComponent<Light> ().intensity);

	}
	
	// Update is called once per frame
	void Update () {
		if(Impact){
			// Sqr is 5*5*1 = 25, so each second subtracts 25*0.00005*3600 = 4.5 and the light
			// lasts about 1.1 seconds (67 frames at 60 fps).
			gameObject.GetComponent<Light> ().intensity -= ((Time.deltaTime * 3600) * (Sqr) * 0.00005f);
			if(gameObject.GetComponent<Light> ().intensity <= 0){
				Destroy (gameObject);
		}
		}
	}
}
