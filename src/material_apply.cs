/*
 * Loads the Resources material named material_name and puts it on child 0's renderer.
 */
using UnityEngine;

public class material_apply : MonoBehaviour {

		public string material_name;
	
	void Awake () {
		transform.GetChild (0).GetComponent<Renderer> ().material = 
			Resources.Load<Material> (material_name);	
	}
}
