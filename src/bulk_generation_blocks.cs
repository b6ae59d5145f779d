/*
 * Builds a pool of track blocks at start by cloning each of the five assigned block prefabs
 * instantiate_count times. Each clone is named with a shared running number, parented under the
 * scene object named object_collector, and left inactive.
 */
using UnityEngine;

public class bulk_generation_blocks : MonoBehaviour {
public GameObject main_block;
 public GameObject white_main_block_l;
public GameObject white_main_block_r;
public GameObject white_main_block_rr;
  public GameObject white_main_block_ll;
public int instantiate_count;
/// <summary>
/// Running suffix shared by the five clones of one pass, e.g. main_block_ref_0 through
/// white_main_block_ll_0.
/// </summary>
int suffix;
	// Use this for initialization
	void Start () {
// If no object has this name, Find returns null and this line throws before any clone is made.
GameObject collector=GameObject.Find ("object_collector").gameObject;
		for (int i = 0; i < instantiate_count; i++) {
			GameObject main_clone = Instantiate (main_block);
			main_clone.name = "main_block_ref_" + suffix; 
			main_clone.transform.parent = collector.transform;
			// Deactivated at once so the pooled clone neither shows nor runs.
			main_clone.SetActive (false);
			GameObject l_clone = Instantiate (white_main_block_l);
			l_clone.name = "white_main_block_l_" + suffix;
			l_clone.transform.parent = collector.transform;
			l_clone.SetActive (false);
			GameObject r_clone = Instantiate (white_main_block_r);
			r_clone.name = "white_main_block_r_" + suffix; 
			r_clone.transform.parent = collector.transform;
			r_clone.SetActive (false);
			GameObject rr_clone = Instantiate (white_main_block_rr);
			rr_clone.name = "white_main_block_rr_" + suffix; 
			rr_clone.transform.parent = collector.transform;
			rr_clone.SetActive (false);
			GameObject ll_clone = Instantiate (white_main_block_ll);
			ll_clone.name = "white_main_block_ll_" + suffix; 
			ll_clone.transform.parent = collector.transform;
			ll_clone.SetActive (false);
			suffix++;
		}
	}

	void Update () {
		
	}

}
