/*
 * Tracks in the static isPaused flag whether the app is in the background. When the app comes
 * back, it opens the pause menu through Buttons_Event.Pause. It skips that step while a countdown
 * runs or while a game-over, level-complete or game-complete canvas is showing. OnApplicationFocus
 * and OnApplicationPause run the same checks, so either callback alone is enough to pause on
 * return; the first to run clears isPaused, so the other one does not pause again.
 */
using UnityEngine;

public class AppPaused : MonoBehaviour {

    public static bool isPaused;
    float wait_time;

    void Awake(){
        isPaused = false;
    }

    void OnApplicationFocus(bool hasFocus){

        if (!hasFocus)
        {
            // Losing focus only sets the flag; the pause menu is not opened until the app comes
            // back.
            isPaused = true;          
        } else {

            // The scene must hold an active object named GameOver_Canvas with a Canvas. The two
            // completion canvases may be missing, and a missing one counts as not showing.
            if (isPaused && !call_wait_function.countdown_started && !GameObject.Find("GameOver_Canvas").GetComponent<Canvas>().isActiveAndEnabled) {

            if (GameObject.Find("Level_Complete_Canvas") == null)
            {
                FindObjectOfType<Buttons_Event>().Pause();
            }
            else if (GameObject.Find("Level_Complete_Canvas") != null && !GameObject.Find("Level_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
            {
                if (GameObject.Find("Game_Complete_Canvas") == null)
                {
                   FindObjectOfType<Buttons_Event>().Pause();

                }
                else if (!GameObject.Find("Game_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
                {
                   FindObjectOfType<Buttons_Event>().Pause();
            }
            }
            }

            // The flag is cleared only after the checks, so it is still true while Pause runs.
            isPaused = false;
        }
        
    }

    void OnApplicationPause(bool pauseStatus){
        if (pauseStatus == true)
        {
            isPaused = true;     
        } else {

             if (isPaused && !call_wait_function.countdown_started && !GameObject.Find("GameOver_Canvas").GetComponent<Canvas>().isActiveAndEnabled) {
                   if (GameObject.Find("Level_Complete_Canvas") == null)
                    {
                        FindObjectOfType<Buttons_Event>().Pause();
                   }
                    else if (GameObject.Find("Level_Complete_Canvas") != null && !GameObject.Find("Level_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
                   {
                        if (GameObject.Find("Game_Complete_Canvas") == null)
                        {
                            FindObjectOfType<Buttons_Event>().Pause();

                        }
                        else if (!GameObject.Find("Game_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
                        {
                            FindObjectOfType<Buttons_Event>().Pause();
                        }
                    }
               }
            isPaused = false;
        }        
    }
}
