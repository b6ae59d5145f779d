/*
 * At start, paints this renderer's material with colors[0] or colors[1], chosen at random.
 */
using UnityEngine;

public class clock_random_color_picker : MonoBehaviour {
public Color[] colors;
	void Start () {
	this.GetComponent<Renderer> ().material.color = colors [Random.Range (0, 2)];
	}

	void Update () {
		
	}
}
