/*
 * At start, picks the scene state from comman_script.isresumed. On resume it hides every listed
 * object and disables each Animator; otherwise it shows and enables them.
 */
using UnityEngine;

public class check_game_status : MonoBehaviour {
public GameObject[] objs_to_chck;
	public GameObject[] animated_objs;
	// Use this for initialization
	void Start () {
if (comman_script.isresumed) {
				for (int i = 0; i < objs_to_chck.Length; i++) {
						objs_to_chck [i].SetActive (false);
				}
			for (int i = 0; i < animated_objs.Length; i++) {
				// Each animated object needs an Animator, or this throws.
				animated_objs[i].GetComponent<Animator>().enabled=false;
			}
		} else {
				for (int i = 0; i < objs_to_chck.Length; i++) {
						objs_to_chck [i].SetActive (true);
				}
			for (int i = 0; i < animated_objs.Length; i++) {
				animated_objs[i].GetComponent<Animator>().enabled=true;
			}
		}
	}
}
