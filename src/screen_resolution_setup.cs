/*
 * Asks once, at scene start, for a fullscreen 1080×1920 portrait resolution.
 */
using UnityEngine;

public class screen_resolution_setup : MonoBehaviour {
		
		void Start() {
			Screen.SetResolution (1080, 1920, true);
		}

	void Update(){
		
	}
}
