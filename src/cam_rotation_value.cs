/*
 * Holds only an editor-set minimum and maximum float pair; nothing here reads them.
 */
using UnityEngine;

public class cam_rotation_value : MonoBehaviour {
public float min_values;
 public float max_values;
	 
}
