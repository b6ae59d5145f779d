/*
 * Recycles a pillar. Once it is behind the main camera by more than its own depth, it jumps 200
 * units forward with x randomised around its starting x. It plays its sound on collision.
 */
using UnityEngine;

namespace DynamicFogAndMist {
	public class PillarManager : MonoBehaviour {
		
		float initialX;

		void Start () {
			initialX = transform.position.x;
			RepositionPillar ();
		}
		
		// Update is called once per frame
		void Update () {
			if (transform.position.z < Camera.main.transform.position.z - transform.localScale.z) {
				RepositionPillar ();
			}
		}

		void RepositionPillar() {
			Vector3 p = transform.position + Vector3.forward * 200;
			// Random.value is between 0 and 1, so the x offset is between -3 and +3.
			transform.position = new Vector3 (initialX + Random.value * 6 - 3, p.y, p.z);
		}

		void OnCollisionEnter(Collision collision) {
			GetComponent<AudioSource> ().Play ();
		}
	}
}
