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
int names;
	// Use this for initialization
	void Start () {
// If no object has this name, Find returns null and this line throws before any clone is made.
GameObject names1=GameObject.Find ("object_collector").gameObject;
		for (int i = 0; i < instantiate_count; i++) {
			GameObject maintt = Instantiate (main_block) as GameObject;
			maintt.name = "main_block_ref_" + names; 
			maintt.transform.parent = names1.transform;
			// Deactivated at once so the pooled clone neither shows nor runs.
			maintt.SetActive (false);
			GameObject main1 = Instantiate (white_main_block_l) as GameObject;
			main1.name = "white_main_block_l_" + names;
			main1.transform.parent = names1.transform;
			main1.SetActive (false);
			GameObject main2 = Instantiate (white_main_block_r) as GameObject;
			main2.name = "white_main_block_r_" + names; 
			main2.transform.parent = names1.transform;
			main2.SetActive (false);
			GameObject main3 = Instantiate (white_main_block_rr) as GameObject;
			main3.name = "white_main_block_rr_" + names; 
			main3.transform.parent = names1.transform;
			main3.SetActive (false);
			GameObject main4 = Instantiate (white_main_block_ll) as GameObject;
			main4.name = "white_main_block_ll_" + names; 
			main4.transform.parent = names1.transform;
			main4.SetActive (false);
			names++;
		}
	}

	void Update () {
		
	}

}
