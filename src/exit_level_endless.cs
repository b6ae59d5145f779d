/*
 * Handles Escape in a level scene, acting on the first match in a fixed order: close the
 * watch-video panel, turn the resume panel into game over, leave for Home from an outcome panel,
 * close the colour picker, then pause, or start the resume countdown if the pause panel is open.
 * Awake refreshes wait_script's text, so a wait_script must be in the scene.
 */
using UnityEngine;

public class exit_level_endless : MonoBehaviour 
{

	void Awake()
	{
        FindObjectOfType<wait_script>().change_text();
    }
	

	void Update()
	{
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Panels checked with != null are optional in a scene. GameOver_Canvas, Pause_Canvas
            // and wait_Canvas are looked up without a check, so they must exist or the
            // GetComponent call throws.
            if (GameObject.Find("Watch_video_Canvas") != null && GameObject.Find("Watch_video_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
            {
                GameObject.Find("Watch_video_Canvas").GetComponent<Canvas>().enabled = false;
            }                
			else if (GameObject.Find("Resume_Game_Canvas") != null && GameObject.Find("Resume_Game_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                GameObject.Find("Resume_Game_Canvas").GetComponent<Canvas>().enabled = false;
                GameObject.Find("GameOver_Canvas").GetComponent<Animator>().SetTrigger("play");
            }
			else if (GameObject.Find("GameOver_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                Application.LoadLevel("Home");
            }
			else if (GameObject.Find("Level_Complete_Canvas") != null && GameObject.Find("Level_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                Application.LoadLevel("Home");
            }
			else if (GameObject.Find("Game_Complete_Canvas") != null && GameObject.Find("Game_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                Application.LoadLevel("Home");
            }	
			else if (GameObject.Find("Game_Complete_Canvas") != null && GameObject.Find("Game_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                Application.LoadLevel("Home");
            }	
			else if (GameObject.Find("Color_Picker_Canvas") != null && GameObject.Find("Color_Picker_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                GameObject.Find("Color_Picker_Canvas").GetComponent<Canvas>().enabled = false;
            }
			else if (!GameObject.Find("Pause_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
				// While the wait countdown canvas is shown, Escape does nothing.
				if (!GameObject.Find("wait_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
				{
                    // Both controllers' statics are set because a scene's snake may use either
                    // kind, and whichever components are found on Sphere are disabled too.
                    snake_controller_level.pause_status = true;
                    snake_controller.pause_status = true;
                    snake_controller.locked = true;
                    snake_controller_level.locked = true;

                    if (GameObject.Find("Sphere") != null)
                    {
                        if (GameObject.Find("Sphere").GetComponent<snake_controller>() != null)
                        {
                            GameObject.Find("Sphere").GetComponent<snake_controller>().enabled = false;
                        }
                        if (GameObject.Find("Sphere").GetComponent<snake_controller_level>() != null)
                        {
                            GameObject.Find("Sphere").GetComponent<snake_controller_level>().enabled = false;
                        }
                    }
                    GameObject.Find("Pause_Canvas").GetComponent<Animator>().SetTrigger("play");
                    GameObject.Find("bg_sound").GetComponent<AudioSource>().Pause();
                }
			}
			else if (GameObject.Find("Pause_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                // Resuming goes through wait_Canvas; this branch does not re-enable the
                // controllers or restart the music.
                FindObjectOfType<wait_script>().change_text();
                GameObject.Find("Pause_Canvas").GetComponent<Animator>().SetTrigger("stop");
                GameObject.Find("wait_Canvas").GetComponent<Canvas>().enabled = true;
            }

		}
    }

}
