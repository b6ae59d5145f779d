/*
 * On the back key, which Unity reports as Escape on Android, asks the LoadManager to load "Home",
 * whether or not Loading_Canvas is active.
 */
using UnityEngine;

public class levels_page_exit : MonoBehaviour
{
  
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameObject.Find("Loading_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
            {
                FindObjectOfType<LoadManager>().StartLoading("Home");
            }
            else if (!GameObject.Find("Loading_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
            {
                FindObjectOfType<LoadManager>().StartLoading("Home");
            }
        }
    }
}
