/*
 * On awake, pauses audio listener output and shows the assigned canvas.
 */
using UnityEngine;

public class canvas_enabler : MonoBehaviour {
public GameObject can_vas;
	void Awake()
	{
		AudioListener.pause = true;
		can_vas.SetActive(true);
	}

}
