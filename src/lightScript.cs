/*
 * Flashes the attached Light at intensity 7, dims it every frame and destroys the whole GameObject
 * at zero.
 */
using UnityEngine;

public class lightScript : MonoBehaviour {

	bool Impact;
	public float Sqr;

	// Use this for initialization
	void Start () {
		Impact = true;
		gameObject.GetComponent<Light> ().intensity = 7;
		Sqr = gameObject.GetComponent<Light> ().intensity * gameObject.GetComponent<Light> ().intensity * Mathf.Sign (gameObject.GetComponent<Light> ().intensity);

	}
	
	// Update is called once per frame
	void Update () {
		if(Impact){
			// Sqr is 7*7*1 = 49, so each second subtracts 49*0.0001*3600 ≈ 17.6 and the light
			// lasts about 0.4 seconds (24 frames at 60 fps).
			gameObject.GetComponent<Light> ().intensity -= ((Time.deltaTime * 3600) * (Sqr) * 0.0001f);
			if(gameObject.GetComponent<Light> ().intensity <= 0){
				Destroy (gameObject);
		}
		}
	}
}
