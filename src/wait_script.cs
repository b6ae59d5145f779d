/*
 * Runs the 3-2-1-GO countdown that comes before play resumes. change_text shows wait_Canvas, and a
 * tenth of a second later cd_timer_late_allow plays the parent's zoom animation and freezes time.
 * txt_3 through txt_go queue each other a real second apart, and each one swaps the label,
 * replays zoom and plays the tick sound. enable_snake_scr then undoes the pause: it restarts the
 * music, re-enables the snake script, hides the canvas, restores normal time and clears the lock
 * and pause flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class wait_script : MonoBehaviour
{
    public void change_text()
    {
        GameObject.Find("wait_Canvas").GetComponent<Canvas>().enabled = true;
        
        // The canvas appears at once, while the zoom and the freeze wait 0.1 seconds of game time
        // that is still running.
        Invoke("cd_timer_late_allow", 0.1f);
    }
    
    public void cd_timer_late_allow()
    {
        transform.parent.GetComponent<Animator>().SetTrigger("zoom");
        // A zero time scale halts scaled game time until enable_snake_scr sets it back to 1.
        Time.timeScale = 0;
    }

    // The steps wait real seconds, since the countdown runs while cd_timer_late_allow has time frozen.
    System.Collections.IEnumerator after_a_second(System.Action next_step)
    {
        yield return new WaitForSecondsRealtime(1);
        next_step();
    }

    public void txt_3()
    {
        transform.GetComponent<Text>().text = "3";
        AudioManager.Fx("timer_tune");
        StartCoroutine(after_a_second(txt_2));
    }

    public void txt_2()
    {
        transform.GetComponent<Text>().text = "2";
        transform.parent.GetComponent<Animator>().SetTrigger("zoom");
        AudioManager.Fx("timer_tune");
        StartCoroutine(after_a_second(txt_1));
    }

    public void txt_1()
    {
        transform.GetComponent<Text>().text = "1";
        transform.parent.GetComponent<Animator>().SetTrigger("zoom");
        AudioManager.Fx("timer_tune");
        StartCoroutine(after_a_second(txt_go));
    }

    public void txt_go()
    {
        transform.GetComponent<Text>().text = "GO";
        transform.parent.GetComponent<Animator>().SetTrigger("zoom");
        AudioManager.Fx("timer_tune");
    }

    public void enable_snake_scr()
    {
        // Play is called only when the bg_sound source is enabled and silent, so music turned off
        // by a disabled source stays off and a track already running is not restarted.
        if (GameObject.Find("bg_sound").GetComponent<AudioSource>().enabled == true && GameObject.Find("bg_sound").GetComponent<AudioSource>().isPlaying == false)
        {
            GameObject.Find("bg_sound").GetComponent<AudioSource>().Play();
        }

        // The snake may carry either snake_controller or snake_controller_level, and whichever is
        // found first is re-enabled. Nothing happens here when no Sphere exists.
        if (GameObject.Find("Sphere") != null)
        {
            if (GameObject.Find("Sphere").GetComponent<snake_controller>() != null)
            {
                GameObject.Find("Sphere").GetComponent<snake_controller>().enabled = true;
            }
            else if (GameObject.Find("Sphere").GetComponent<snake_controller_level>() != null)
            {
                GameObject.Find("Sphere").GetComponent<snake_controller_level>().enabled = true;
            }

        }

        GameObject.Find("wait_Canvas").GetComponent<Canvas>().enabled = false;

        // The static lock and pause flags of both controllers are cleared whichever one is in the
        // scene, and countdown_started is reset as well.
        Time.timeScale = 1.0f;
        snake_controller.locked = false;
        snake_controller_level.locked = false;
        snake_controller_level.pause_status = false;
        snake_controller.pause_status = false;
        call_wait_function.countdown_started = false;
    }

}
