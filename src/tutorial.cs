/*
 * Freezes time by setting Time.timeScale to 0 when Tutorial_Canvas is active at start. close_tutor
 * disables that canvas and calls ToggleMovingDirection on the snake_controller_level.
 */
using UnityEngine;

public class tutorial : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        if (GameObject.Find("Tutorial_Canvas").GetComponent<Canvas>().isActiveAndEnabled == true)
        {
            print("here");
            Time.timeScale = 0f;
        }
    }
    public void close_tutor()
    {
        GameObject.Find("Tutorial_Canvas").GetComponent<Canvas>().enabled = false;
        give_late_toggle_direction();
    }


    public void give_late_toggle_direction()
    {
        FindObjectOfType<snake_controller_level>().ToggleMovingDirection();
    
    }
}
