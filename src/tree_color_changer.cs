/*
 * Gives this object's material a colour picked at random from the tree_color list of the scene's
 * color_picker.
 */
using UnityEngine;

public class tree_color_changer : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        GetComponent<Renderer>().material.color = FindObjectOfType<color_picker>().tree_color[Random.Range(0, FindObjectOfType<color_picker>().tree_color.Length)];
    }
	
}
