/*
 * A tenth of a second after start, colours this block's first child with the current theme's
 * right_left colour.
 */
using UnityEngine;

public class color_changer_first_block : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Delayed rather than run in Start, so color_picker's Start, which sets i, can run first.
		Invoke ("late_chnage_clr", 0.1f);
	}
	public void late_chnage_clr()
	{
		this.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color=GameObject.FindObjectOfType<color_picker>().right_left_colors[GameObject.Find("color").GetComponent<color_picker>().i];
	
	}
	 
}
