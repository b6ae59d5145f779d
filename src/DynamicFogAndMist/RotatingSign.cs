/*
 * Spins the sign at 50 degrees per second. A tap in the screen's lower-left area advances the main
 * camera's DynamicFog preset to the next one in a fixed cycle.
 */
using UnityEngine;

namespace DynamicFogAndMist {
	public class RotatingSign : MonoBehaviour {

		void Update () {
			transform.Rotate (Vector3.up, Time.deltaTime * 50f);
			if (Input.GetMouseButtonDown (0) && Input.touchCount > 0) {
				// Touch positions count from the bottom-left, so this area is the left half of the
				// screen and the bottom quarter of its height.
				if (Input.touches [0].position.x < Screen.width * 0.5f) {
					if (Input.touches [0].position.y < Screen.height * 0.25f) {
						ToggleFogStyle ();
					}
				}
			}
		}

		void ToggleFogStyle () {
			DynamicFog fog = Camera.main.GetComponent<DynamicFog> ();
			// The cycle runs Clear, Mist, WindyMist, GroundFog, Fog, HeavyFog, SandStorm, then
			// back to Clear. Any other preset is left unchanged.
			switch (fog.preset) {
			case FOG_PRESET.Clear:
				fog.preset = FOG_PRESET.Mist;
				break;
			case FOG_PRESET.Mist:
				fog.preset = FOG_PRESET.WindyMist;
				break;
			case FOG_PRESET.WindyMist:
				fog.preset = FOG_PRESET.GroundFog;
				break;
			case FOG_PRESET.GroundFog:
				fog.preset = FOG_PRESET.Fog;
				break;
			case FOG_PRESET.Fog:
				fog.preset = FOG_PRESET.HeavyFog;
				break;
			case FOG_PRESET.HeavyFog:
				fog.preset = FOG_PRESET.SandStorm;
				break;
			case FOG_PRESET.SandStorm:
				fog.preset = FOG_PRESET.Clear;
				break;
			}
		}
	}
}
