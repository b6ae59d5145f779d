/*
 * Draws a black instruction label across the top of the screen for the windy mist fog demo.
 */
using UnityEngine;

namespace DynamicFogAndMist {
	public class Demo1 : MonoBehaviour {

		static GUIStyle labelStyle;

		void OnGUI() {
			// The style is built inside OnGUI because GUI.skin is only available there. It is
			// static, so all instances share it.
			if (labelStyle == null) {
				labelStyle = new GUIStyle(GUI.skin.label);
				labelStyle.normal.textColor = Color.black;
			}
			Rect rect = new Rect (10, 10, Screen.width - 20, 30);
			GUI.Label (rect, "Demo 1 scene: windy mist fog style. Notice the subtle fog animation. To change look, select Main Camera and check image effect settings in inspector.", labelStyle);
		}
	}

}
