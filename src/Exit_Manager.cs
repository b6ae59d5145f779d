/*
 * Handles Escape on a menu scene by acting on the first open panel it finds. If the rate prompt is
 * showing and its first child is at full scale, Escape cancels the prompt. Otherwise, if the mode
 * panel is showing, Escape hides it. Otherwise Escape opens the exit panel, and a second Escape
 * with that panel open quits. Start resets timeScale to 1.
 */
using UnityEngine;

public class Exit_Manager : MonoBehaviour 
{
	void Start()
	{
        Time.timeScale = 1;
    }
	
	void Update()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameObject.Find("Rate_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
            {
                if (GameObject.Find("Rate_Canvas").transform.GetChild(0).gameObject.transform.localScale == Vector3.one)
                {

                    // wait_till_close lets Cancel run only on the first Escape while the prompt
                    // stays open.
                    if (!FindObjectOfType<RateUs>().wait_till_close)
                    {
                        FindObjectOfType<RateUs>().Cancel();
                    }
                    FindObjectOfType<RateUs>().wait_till_close = true;
                }
            }
			else if (GameObject.Find("Mode_Canvas") != null)
            {
                if (GameObject.Find("Mode_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
                {
                    GameObject.Find("Mode_Canvas").gameObject.SetActive(false);
                }
            }
            else if (!GameObject.Find("Exit_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                GameObject.Find("Exit_Canvas").GetComponent<Canvas>().enabled = true;
            }
            else if (GameObject.Find("Exit_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
            {
                Application.Quit();
            }
        }
    }

}
