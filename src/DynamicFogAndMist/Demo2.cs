/*
 * Shows a black label telling the player to move with WASD and find the rotating sign.
 */
using UnityEngine;

namespace DynamicFogAndMist {
	public class Demo2 : MonoBehaviour {

		static GUIStyle labelStyle;

		void OnGUI() {
			if (labelStyle == null) {
				labelStyle = new GUIStyle(GUI.skin.label);
				labelStyle.normal.textColor = Color.black;
			}
			// The label is 30 pixels tall, 10 pixels from the top-left corner, and as wide as the
			// screen minus the margins.
			Rect rect = new Rect (10, 10, Screen.width - 20, 30);
			GUI.Label (rect, "Demo 2 scene: move with WASD. Advance to find the rotating sign which will make the fog disappear.", labelStyle);
		}
	}

}
