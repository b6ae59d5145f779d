/*
 * Drives the endless mode's game-over paths. Load registers the Home and endless scenes, builds
 * each through SceneBuilder, loads one and returns its Buttons_Event. The tests hit walls or side
 * blocks until the snake is gone, set the score text directly, and check texts, animator triggers,
 * sounds, PlayerPrefs and the static flags on comman_script and snake_controller after continue,
 * game over, restart and home. Statics() runs first in each test, and the resume flags are set by
 * hand to choose which branch the buttons take.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static EndlessTests;

public class GameOverTests : SceneTest
{
    static Buttons_Event Load(string scene = "endless")
    {
        EngineHost.SetScenes("Home", "endless");
        // The endless scene is filled by Endless(1); any other name, such as Home, gets only a
        // sleep_manager.
        EngineHost.SceneBuilder = n => { if (n == "endless") Endless(1); else Add<sleep_manager>("sleep_manager"); };
        Application.LoadLevel(scene);
        F(2);
        return Find<Buttons_Event>();
    }
    static void Score(string text) => G("score").GetComponent<Text>().text = text;
    static bool On<T>(string name) where T : Behaviour => G(name).GetComponent<T>().enabled;

    [Fact]
    public void Wall_with_no_tail_left_ends_the_game_and_continue_resumes_the_run()
    {
        Statics();
        Load();
        F(55);
        Score("7");
        float speed = snake_controller.snake_speed;  // the speed before the wall hits
        // Up to five wall hits, stopping as soon as the Sphere is destroyed.
        for (int i = 0; i < 5 && G("Sphere") != null; i++) Hit("rr");
        Assert.True(G("Sphere") == null && G("bg_sound") == null);
        Assert.Equal(("7", "0"), (T("score_count_1"), T("snake_count")));
        Assert.Equal("play", Anim("GameOver_Canvas")[0]);
        Assert.True(On<AudioSource>("game_over_bg_sound"));
        Assert.Contains("Interstitial shown: int", EngineHost.Log);
        // Continue is expected to restore score 7 and the speed read before the hits and to remove
        // the resume canvas; later frames show the snake moving past z 2.
        Find<Buttons_Event>().continue_game();
        F();
        Assert.Equal(("7", speed), (T("score"), snake_controller.snake_speed));
        Assert.Null(G("Resume_Game_Canvas"));
        F(60);
        Assert.True(G("Sphere").transform.position.z > 2);
    }

    [Fact]
    public void Side_block_at_zero_tail_ends_the_game_and_game_over_keeps_the_best_and_drops_the_resume()
    {
        Statics();
        SoundManager.music_allowed = false;
        PlayerPrefs.SetInt("bst_scr", 9);
        var buttons = Load();
        // With both resume flags set, no interstitial is expected at game over, and the game-over
        // button is expected to clear them.
        comman_script.isresumed = comman_script.user_used_reward = true;
        PlayerPrefs.SetFloat("record_snake_speed", 1.5f);
        F(25);
        Score("12");
        // The left block drops snake_count to 1, and the right block then ends the run.
        Hit("left_block");
        Assert.Equal("1", T("snake_count"));
        Hit("right_block");
        Assert.Null(G("Sphere"));
        Assert.DoesNotContain("Interstitial shown: int", EngineHost.Log);
        Assert.Equal(("0", "9"), (T("snake_count"), T("best_score_count")));
        Assert.False(On<AudioSource>("game_over_bg_sound"));
        // The best of 9 is replaced only when Game_over_without_tap runs: it writes 12 to the text
        // and to bst_scr and zeroes record_snake_speed.
        buttons.Game_over_without_tap();
        Assert.Equal(("12", 12, 0f), (T("best_score_count"), PlayerPrefs.GetInt("bst_scr"), PlayerPrefs.GetFloat("record_snake_speed")));
        Assert.False(On<Canvas>("Resume_Game_Canvas") || comman_script.isresumed || comman_script.user_used_reward);
        Score("3");
        // A lower score of 3 afterwards leaves the best at 12; the game-over animator has now had
        // three triggers.
        buttons.Game_over();
        Assert.Equal(("3", "12"), (T("score_count_1"), T("best_score_count")));
        Assert.Equal(3, Anim("GameOver_Canvas").Count);
    }

    [Fact]
    public void Restarts_reset_the_run_and_reload_and_home_clears_the_resume_state()
    {
        Statics();
        var buttons = Load();
        Score("5");
        comman_script.isresumed = comman_script.user_used_reward = true;
        PlayerPrefs.SetInt("resume_score", 5);
        Hit("rr");  // game over: the snake is gone
        Assert.Null(G("Sphere"));
        // restart_endless resets the score and the resume and wall flags at once; the endless
        // scene is then reloaded, and the fresh scene has no Resume_Game_Canvas.
        buttons.restart_endless();
        Assert.Equal("0", T("score"));
        Assert.False(comman_script.isresumed || snake_controller.collide_with_wall);
        F();
        Assert.Equal("endless", Application.loadedLevelName);
        Assert.Null(G("Resume_Game_Canvas"));
        // Unlike restart_endless, restart_endless_after_locked clears user_used_reward and leaves
        // a Resume_Game_Canvas in the reloaded scene.
        Find<Buttons_Event>().restart_endless_after_locked();
        F();
        Assert.False(comman_script.user_used_reward);
        Assert.NotNull(G("Resume_Game_Canvas"));
        var old = Find<comman_script>();
        // Restart must rebuild the scene: the old comman_script is destroyed and a new one found.
        Find<Buttons_Event>().Restart();
        F();
        Assert.True(old == null && Find<comman_script>() != null);
        comman_script.isresumed = comman_script.user_used_reward = true;
        PlayerPrefs.SetInt("resume_score", 5);
        // Loading Home with resume state set should clear both flags, set resume_score to 0 and
        // keep the screen from sleeping.
        Load("Home");
        Assert.False(comman_script.isresumed || comman_script.user_used_reward);
        Assert.Equal((0, SleepTimeout.NeverSleep), (PlayerPrefs.GetInt("resume_score"), Screen.sleepTimeout));
    }
}
