/*
 * On a hit, awards 100 points, removes the ball's Rigidbody, plays its Hit sound, and starts
 * DestroyCylinder. That routine turns the cylinder cyan, shrinks it, and blinks the ball over ten
 * 0.1-second steps, then destroys both.
 */
using UnityEngine;
using System.Collections;

namespace DynamicFogAndMist {
	public class BonusCylinderHit : MonoBehaviour {

		void OnCollisionEnter(Collision collision) {
			Game.instance.AnnotateScore (100);
			GameObject ball = collision.collider.gameObject;
			StartCoroutine (DestroyCylinder (ball));
			// Removing the Rigidbody takes the ball out of physics simulation.
			Destroy (ball.GetComponent<Rigidbody> ());
			ball.transform.Find ("Sounds/Hit").GetComponent<AudioSource> ().Play ();
		}

		IEnumerator DestroyCylinder(GameObject ball) {
			// sharedMaterial changes the material asset itself, so every renderer using it turns
			// cyan.
			GetComponent<Renderer>().sharedMaterial.color = Color.cyan;
			for(int i=10; i>0; i--) {
				// After ten steps the scale is 0.8^10, about 0.107 of the original.
				transform.localScale *= 0.8f;
				yield return new WaitForSeconds (0.1f);
				if (ball != null){ // might have been destroyed
					ball.GetComponent<Renderer> ().enabled = !ball.GetComponent<Renderer> ().enabled;
				}
			}
			Destroy (ball);
			Destroy (gameObject);
		}

	}
}
