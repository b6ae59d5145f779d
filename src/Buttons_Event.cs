/*
 * Handles the UI buttons for the menu, level and endless scenes. Most handlers play a tap sound
 * through AudioManager and then do one of three things: show or hide a Canvas found by name, fire
 * an Animator trigger, or load a scene, either directly or through LoadManager. Many scene changes
 * are delayed with Invoke so an 'out' animation or an interstitial ad can play first, and the
 * delayed work sits in the late_* methods, which Invoke finds by name. Pause, resume, restart and
 * game over share static flags on snake_controller, snake_controller_level and comman_script.
 * PlayerPrefs keys resume_score, game_resumed and record_snake_speed carry a run across a scene
 * reload.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Buttons_Event : MonoBehaviour
{
    /// <summary>
    /// When true, Pause returns early, so the pause menu cannot open in a tutorial scene.
    /// </summary>
    public bool is_tutorial;
    public bool allow;
    /// <summary>
    /// Read and set by On_tutorial_done and On_tutorial_done_endless: the first call only sets it,
    /// and later calls also show the mover image.
    /// </summary>
    public bool has_done;

    void Start()
    {
        // Clears any global audio pause left in place when this scene starts.
        AudioListener.pause = false;
        if (allow == false)
            return;
    }

    public void Home()
    {
        AudioManager.Tap();

        // Restores normal time flow before leaving, in case timeScale was changed.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("user_used_reward", 0);
        FindObjectOfType<LoadManager>().StartLoading("Home");
        FBAds.instance.ShowInterstitial();
    }

    public void level_page_back_home()
    {
        AudioManager.Tap();

        // Find runs twice here, and the null check keeps SetTrigger from throwing when no active
        // txt_slot exists.
        if (GameObject.Find("txt_slot") != null)
        {
            GameObject.Find("txt_slot").GetComponent<Animator>().SetTrigger("out");
        }
        // The 0.5 s delay lets the 'out' animation play before the scene changes, and Invoke looks
        // up late_home_load by this string, so renaming the method breaks the call.
        Invoke("late_home_load", 0.5f);
    }

    public void game_complete_canvas()
    {
        Application.LoadLevel("GameComplete");
    }

    public void late_home_load()
    {
        Application.LoadLevel("Home");
    }

    public void level_back_home()
    {
        AudioManager.Tap();

        if (GameObject.Find("level_back") != null)
        {
            // The Animator sits on the parent of level_back, not on level_back itself.
            GameObject.Find("level_back").transform.parent.gameObject.GetComponent<Animator>().SetTrigger("out");
            if (GameObject.Find("Main_Canvas") != null)
            {
                GameObject.Find("Main_Canvas").transform.GetChild(0).GetComponent<Animator>().SetTrigger("back");
            }
            if (GameObject.Find("level_show") != null)
            {
                GameObject.Find("level_show").GetComponent<Animator>().SetTrigger("active");
            }
        }

        // Scheduled even when level_back is not found, so this button always leaves for Home after
        // 0.5 s.
        Invoke("late_home_load", 0.5f);
    }

    public void Play()
    {
        AudioManager.Tap();
        // The loading canvas is shown at once, so it covers the screen through the ad and the
        // 4-second wait before late_levels starts loading.
        GameObject.Find("Loading_Canvas").GetComponent<Canvas>().enabled = true;
        FBAds.instance.ShowInterstitial();
        Invoke("late_levels", 4);
    }

    public void late_levels()
    {
        // Goes through LoadManager with "levels", unlike late_levels_load, which calls
        // Application.LoadLevel("Levels") directly.
        FindObjectOfType<LoadManager>().StartLoading("levels");
    }


    public void color_picker_backbutton()
    {
        AudioManager.Tap();
        GameObject.Find("Color_Picker_Canvas").GetComponent<Canvas>().enabled = false;
    }
    public void settings_backbutton()
    {
        AudioManager.Tap();
        GameObject.Find("Settings_Canvas").GetComponent<Canvas>().enabled = false;
    }

    /// <summary>
    /// This method does not unfreeze the snake: the pause_status and locked flags set by Pause stay
    /// as they are, and it only refreshes and shows the wait canvas and closes the pause menu with
    /// its 'stop' trigger.
    /// </summary>
    public void Resume()
    {
        PlayerPrefs.SetInt("user_used_reward", 0);
        FindObjectOfType<wait_script>().change_text();
        GameObject.Find("wait_Canvas").GetComponent<Canvas>().enabled = true;
        AudioManager.Tap();
        GameObject.Find("Pause_Canvas").GetComponent<Animator>().SetTrigger("stop");
    }

    public void setting_close()
    {
        AudioManager.Tap();
        GameObject.Find("settings_canvas").GetComponent<Canvas>().enabled = false;
    }

    public void Endless_mode()
    {
        AudioManager.Tap();
        Application.LoadLevel("endless");
    }

    public void resume_game()
    {
        AudioManager.Tap();
        GameObject.Find("Resume_Canvas").GetComponent<Canvas>().enabled = false;
    }

    public void Pause()
    {
        // Ignored until the endless scene's comman_script has set start_ps_lock; in scenes without
        // that component, FindObjectOfType returns null and the check is skipped.
        if (FindObjectOfType<comman_script>() != null && FindObjectOfType<comman_script>().start_ps_lock == false)
        {
            return;
        }
        // The same gate for level scenes, using comman_script_level.start_ps_lock_level.
        if (FindObjectOfType<comman_script_level>() != null && FindObjectOfType<comman_script_level>().start_ps_lock_level == false)
        {
            return;
        }

        if (is_tutorial == true)
        {
            return;
        }
        // Sets the static flags on both controller types without checking which mode is running;
        // the per-component disabling below is guarded by null checks.
        snake_controller_level.pause_status = true;
        snake_controller.pause_status = true;
        snake_controller.locked = true;
        snake_controller_level.locked = true;
        if (GameObject.Find("Sphere") != null && GameObject.Find("Sphere").GetComponent<snake_controller>() != null)
        {
            GameObject.Find("Sphere").GetComponent<snake_controller>().enabled = false;
        }
        if (GameObject.Find("Sphere") != null && GameObject.Find("Sphere").GetComponent<snake_controller_level>() != null)
        {
            GameObject.Find("Sphere").GetComponent<snake_controller_level>().enabled = false;
        }
        AudioManager.Tap();
        // 'play' opens the pause menu, and Resume and the Escape handler in exit_level fire 'stop'
        // to close it.
        GameObject.Find("Pause_Canvas").GetComponent<Animator>().SetTrigger("play");
        GameObject.Find("bg_sound").GetComponent<AudioSource>().Pause();
    }

    /// <summary>
    /// Freezes the snake the same way as Pause but skips the lock and tutorial gates, and shows the
    /// tutorial pointer instead of the pause menu.
    /// </summary>
    public void tutorial_Pause()
    {
        snake_controller_level.pause_status = true;
        snake_controller.pause_status = true;
        snake_controller.locked = true;
        snake_controller_level.locked = true;
        if (GameObject.Find("Sphere").GetComponent<snake_controller>() != null)
        {
            GameObject.Find("Sphere").GetComponent<snake_controller>().enabled = false;
        }
        if (GameObject.Find("Sphere").GetComponent<snake_controller_level>() != null)
        {
            GameObject.Find("Sphere").GetComponent<snake_controller_level>().enabled = false;
        }
        AudioManager.Tap();
        // Scale one shows the pointer, and the On_tutorial_done methods hide it again by scaling
        // to zero.
        GameObject.FindGameObjectWithTag("tut_mover").transform.localScale = Vector3.one;
        GameObject.Find("bg_sound").GetComponent<AudioSource>().Pause();
    }

    public void On_tutorial_done()
    {
        // Example: the first finish only sets has_done and leaves the mover image hidden, and the
        // next finish enables the image.
        if (has_done == true)
        {
            GameObject.FindGameObjectWithTag("mover").GetComponent<Image>().enabled = true;
        }
        else
        {
            has_done = true;
        }
        // Hands control back through wait_script, hides the pointer and toggles the level snake's
        // direction.
        FindObjectOfType<wait_script>().enable_snake_scr();
        GameObject.FindGameObjectWithTag("tut_mover").transform.localScale = Vector3.zero;
        FindObjectOfType<snake_controller_level>().ToggleMovingDirection();
    }

    /// <summary>
    /// Endless counterpart of On_tutorial_done, using the mover_endless tag and snake_controller.
    /// </summary>
    public void On_tutorial_done_endless()
    {
        if (has_done == true)
        {
            GameObject.FindGameObjectWithTag("mover_endless").GetComponent<Image>().enabled = true;
        }
        else
        {
            has_done = true;
        }
        FindObjectOfType<wait_script>().enable_snake_scr();
        GameObject.FindGameObjectWithTag("tut_mover").transform.localScale = Vector3.zero;
        FindObjectOfType<snake_controller>().ToggleMovingDirection();
    }

    public void next_level_load()
    {
        AudioManager.Tap();
        LevelManager.GotoNext();
    }

    public void Restart()
    {
        AudioManager.Tap();
        // Reloads the current scene by index, which rebuilds scene objects but keeps static fields
        // and PlayerPrefs.
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Clears all resume state before the reload, so comman_script.Awake takes the fresh-start
    /// branch, zeroes the score and sets speed 1.25. The static snake_controller fields are reset
    /// here because the reload keeps them.
    /// </summary>
    public void restart_endless()
    {
        PlayerPrefs.SetInt("game_resumed", 0);
        comman_script.isresumed = false;
        PlayerPrefs.SetFloat("record_snake_speed",0);
        AudioManager.Tap();
        PlayerPrefs.SetInt("resume_score", 0);
        GameObject.Find("score").GetComponent<Text>().text = 0.ToString();
        snake_controller.collide_with_wall = false;
        snake_controller.toggle_clicked = false;
        snake_controller.record_speed = 0;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Same as restart_endless, but also clears user_used_reward, so after the reload Awake leaves
    /// Resume_Game_Canvas active and the continue offer returns.
    /// </summary>
    public void restart_endless_after_locked()
    {
        PlayerPrefs.SetInt("game_resumed", 0);
        comman_script.isresumed = false;
        PlayerPrefs.SetFloat("record_snake_speed", 0);
        AudioManager.Tap();
        PlayerPrefs.SetInt("resume_score", 0);
        GameObject.Find("score").GetComponent<Text>().text = 0.ToString();
        snake_controller.collide_with_wall = false;
        snake_controller.toggle_clicked = false;
        snake_controller.record_speed = 0;
        comman_script.user_used_reward = false;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Levels()
    {
        AudioManager.Tap();
        // Each tagged object must exist, because a missing one makes GetComponent throw before the
        // delayed load is scheduled.
        GameObject.FindGameObjectWithTag("title").GetComponent<Animator>().SetTrigger("out");
        GameObject.FindGameObjectWithTag("xp_slot").GetComponent<Animator>().SetTrigger("out");
        GameObject.FindGameObjectWithTag("home_buttons").GetComponent<Animator>().SetTrigger("out");
        GameObject.FindGameObjectWithTag("play").GetComponent<Animator>().SetTrigger("in");
        GameObject.Find("coin_slot").GetComponent<Animator>().SetTrigger("out");
        Invoke("late_levels_load", 0.5f);
    }

    public void late_levels_load()
    {
        Application.LoadLevel("Levels");
    }

    public void Quit_Directly()
    {
        AudioManager.Tap();
        Application.Quit();
    }

    public void Quit()
    {
        AudioManager.Tap();
        GameObject.Find("Exit_Canvas").GetComponent<Canvas>().enabled = true;
    }

    public void Quit_Yes()
    {
        AudioManager.Tap();
        Application.Quit();
    }

    public void Quit_No()
    {
        AudioManager.Tap();
        GameObject.Find("Exit_Canvas").GetComponent<Canvas>().enabled = false;
    }

    public void GameOverCanvas()
    {
        // Uses Sounds rather than AudioManager for its tap.
        Sounds.Tap();
        GameObject.Find("GameOver_Canvas").GetComponent<Canvas>().enabled = true;
    }


    /// <summary>
    /// Static, so it can be called without an instance; it only shows the canvas and does no score
    /// or sound work.
    /// </summary>
    public static void gameOver()
    {
        GameObject.Find("GameOver_Canvas").GetComponent<Canvas>().enabled = true;
    }

    public void rating_sound()
    {
        Sounds.Win();
    }

    public void Yes_Back_canvas()
    {
        Application.LoadLevel("home");
    }

    public void No_Back_canvas()
    {
        GameObject.Find("Back_Canvas").GetComponent<Canvas>().enabled = false;
    }


    public void rate_open()
    {
        AudioManager.Tap();
        // Both calls look up the RateUs instance separately, clearing wait_till_close before
        // AddRate runs.
        FindObjectOfType<RateUs>().wait_till_close = false;
        FindObjectOfType<RateUs>().AddRate();
    }

    public void rate_close()
    {
        AudioManager.Tap();
        GameObject.Find("Rate_Canvas").GetComponent<Canvas>().enabled = false;
    }

    public void color_picker_open()
    {
        AudioManager.Tap();
        GameObject.Find("Color_Picker_Canvas").GetComponent<Canvas>().enabled = true;
    }
    public void color_picker_close()
    {
        AudioManager.Tap();
        GameObject.Find("Color_Picker_Canvas").GetComponent<Canvas>().enabled = false;
    }

    public void infinite_mode()
    {
        AudioManager.Tap();
        GameObject.Find("Loading_Canvas").GetComponent<Canvas>().enabled = true;
        // Same ad-then-delay pattern as Play, ending in late_infinte.
        FBAds.instance.ShowInterstitial();
        Invoke("late_infinte", 4);
    }

    public void late_infinte()
    {
        FindObjectOfType<LoadManager>().StartLoading("infinte");
    }

    public void open_modes_can()
    {
        AudioManager.Tap();
        // transform.Find searches this object's children and, unlike GameObject.Find, also finds
        // inactive ones, which is needed because Mode_Canvas is hidden with SetActive(false).
        transform.Find("Mode_Canvas").gameObject.SetActive(true);
        FBAds.instance.ShowInterstitial();
    }

    public void open_modes_can_1()
    {
        AudioManager.Tap();
        GameObject.Find("Mode_Canvas_2").GetComponent<Canvas>().enabled = true;
    }

    public void close_modes_can()
    {
        AudioManager.Tap();
        transform.Find("Mode_Canvas").gameObject.SetActive(false);
        FBAds.instance.ShowInterstitial();
    }

    public void close_modes_can_1()
    {
        AudioManager.Tap();
        GameObject.Find("Mode_Canvas_2").GetComponent<Canvas>().enabled = false;
    }

    public void open_info()
    {
        AudioManager.Tap();
        GameObject.Find("Info_Canvas").GetComponent<Canvas>().enabled = true;
    }

    public void close_info()
    {
        AudioManager.Tap();
        GameObject.Find("Info_Canvas").GetComponent<Canvas>().enabled = false;
    }

    public void settings_open()
    {
        AudioManager.Tap();
        GameObject.Find("Settings_Canvas").GetComponent<Canvas>().enabled = true;
    }

    /// <summary>
    /// Saves the run for comman_script.Awake to restore after the reload. Example: with score text
    /// "42" and a wall hit, resume_score becomes 42 and record_speed is stored; without a wall hit,
    /// the current snake_speed is stored. Setting user_used_reward makes Awake deactivate
    /// Resume_Game_Canvas, so the offer is gone until Game_over or restart_endless_after_locked
    /// clears it.
    /// </summary>
    public void continue_game()
    {
        AudioManager.Tap();
        PlayerPrefs.SetInt("game_resumed", 1);
        comman_script.isresumed = true;
        // int.Parse throws if the score label does not hold a plain integer.
        PlayerPrefs.SetInt("resume_score", int.Parse(GameObject.Find("score").GetComponent<Text>().text));
        PlayerPrefs.SetFloat("record_snake_speed", snake_controller.collide_with_wall ? snake_controller.record_speed : snake_controller.snake_speed);
        comman_script.user_used_reward = true;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Ends the run. It clears resume state, copies the score to the game-over panel, updates the
    /// best score, plays the panel animation and starts game-over music if allowed.
    /// </summary>
    public void Game_over()
    {
        AudioManager.Tap();
        PlayerPrefs.SetInt("game_resumed", 0);
        comman_script.isresumed = false;
        PlayerPrefs.SetFloat("record_snake_speed", 0f);
        if (GameObject.Find("Resume_Game_Canvas") != null)
        {
            GameObject.Find("Resume_Game_Canvas").GetComponent<Canvas>().enabled = false;
        }
        GameObject.Find("score_count_1").GetComponent<Text>().text = GameObject.Find("score").GetComponent<Text>().text;
        // Example: score 57 against a stored bst_scr of 40 saves 57 and shows it, while a stored
        // 80 is kept and shown; a missing key reads as 0.
        int score = int.Parse(GameObject.Find("score_count_1").GetComponent<Text>().text);
        int best = PlayerPrefs.GetInt("bst_scr");
        if (score > best)
        {
            best = score;
            PlayerPrefs.SetInt("bst_scr", best);
        }
        GameObject.Find("best_score_count").GetComponent<Text>().text = PlayerPrefs.GetInt("bst_scr").ToString();
        GameObject.Find("GameOver_Canvas").GetComponent<Animator>().SetTrigger("play");
        if (SoundManager.music_allowed == true)
        {
            GameObject.Find("game_over_bg_sound").GetComponent<AudioSource>().enabled = true;
        }
        PlayerPrefs.SetInt("resume_score", 0);
        // Clearing this lets the next run offer continue again.
        comman_script.user_used_reward = false;
    }

    /// <summary>
    /// Same as Game_over except that no tap sound plays.
    /// </summary>
    public void Game_over_without_tap()
    {
        PlayerPrefs.SetInt("game_resumed", 0);
        comman_script.isresumed = false;
        PlayerPrefs.SetFloat("record_snake_speed", 0f);
        if (GameObject.Find("Resume_Game_Canvas") != null)
        {
            GameObject.Find("Resume_Game_Canvas").GetComponent<Canvas>().enabled = false;
        }
        GameObject.Find("score_count_1").GetComponent<Text>().text = GameObject.Find("score").GetComponent<Text>().text;
        int score = int.Parse(GameObject.Find("score_count_1").GetComponent<Text>().text);
        int best = PlayerPrefs.GetInt("bst_scr");
        if (score > best)
        {
            best = score;
            PlayerPrefs.SetInt("bst_scr", best);
        }
        GameObject.Find("best_score_count").GetComponent<Text>().text = PlayerPrefs.GetInt("bst_scr").ToString();
        GameObject.Find("GameOver_Canvas").GetComponent<Animator>().SetTrigger("play");
        if (SoundManager.music_allowed == true)
        {
            GameObject.Find("game_over_bg_sound").GetComponent<AudioSource>().enabled = true;
        }
        PlayerPrefs.SetInt("resume_score", 0);
        comman_script.user_used_reward = false;
    }

    public void watch_video_canvas_on()
    {
        AudioManager.Tap();
        GameObject.Find("Watch_video_Canvas").GetComponent<Canvas>().enabled = true;
    }

    public void watch_video_canvas_off()
    {
        AudioManager.Tap();
        GameObject.Find("Watch_video_Canvas").GetComponent<Canvas>().enabled = false;
    }

}
