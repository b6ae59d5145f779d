/*
 * Clears fog of war wherever the plane is dragged. Start sets the DynamicFogOfWar boundary from
 * the given terrain. Each drag frame then casts a ray from the cursor and sets the fog-of-war
 * alpha to 0 around the hit point.
 */
using UnityEngine;

namespace DynamicFogAndMist {
	public class DemoFoWPlane : MonoBehaviour {

		public Terrain terrain;

		GUIStyle labelStyle;
		DynamicFogOfWar fow;

		void Start () {
			fow = DynamicFogOfWar.instance;
			fow.SetFogOfWarTerrainBoundary (terrain, 10);
		}

		void OnGUI() {
			if (labelStyle == null) {
				labelStyle = new GUIStyle(GUI.skin.label);
				labelStyle.normal.textColor = Color.white;
				labelStyle.fontSize = 20;
			}
			Rect rect = new Rect (10, 10, Screen.width - 20, 30);
			GUI.Label(rect, "Click and drag to clear fog at that position!", labelStyle);
		}

		/// <summary>
		/// Unity calls this only while the mouse drags after pressing on this object's collider.
		/// </summary>
		void OnMouseDrag() {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hitInfo;
			// The ray can hit any collider, not only this plane.
			if (Physics.Raycast (ray, out hitInfo)) {
				fow.SetFogOfWarAlpha (hitInfo.point, 8f, 0f);
			}
		}
	}
}
