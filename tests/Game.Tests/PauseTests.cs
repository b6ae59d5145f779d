/*
 * Checks pause, the resume countdown and Back-key handling inside a level. Build clears the static
 * countdown and pause flags, then creates the snake head with Slither and snake_controller_level,
 * a wall tagged rr at z 3.2, playing background music, disabled canvases, and wait_Canvas with
 * call_wait_function; it wires Buttons_Event through MenuTests.Wire. Running and Paused collect
 * the flags that the controllers, music, time scale and wait canvas must show in each state.
 * CountDown calls the call_wait_function methods in the order the countdown animation would and
 * expects play to run afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuTests;

public class PauseTests : SceneTest
{
    /// <summary>
    /// Set by Build and read by Running, Paused and CountDown.
    /// </summary>
    GameObject head;
    AudioSource bg;
    call_wait_function ev;

    // A level: snake, wall, music, canvases; the 3-2-1 canvas's animation calls call_wait_function.
    Buttons_Event Build()
    {
        // Static flags outlive each test, so Build clears them before anything reads them.
        call_wait_function.countdown_started = AppPaused.isPaused = false;
        SoundManager.fx_allowed = SoundManager.music_allowed = true;
        Add<AudioManager>("AudioManager");
        Add<follow_player>("MultipurposeCameraRig");
        Add<comman_script_level>("common");
        Add<Text>("snake_count");
        head = new GameObject("Sphere");
        // The head stays inactive while its parts are set, so its components start with tail_size
        // 8 and the part prefab already in place.
        head.SetActive(false);
        head.AddComponent<BoxCollider>().size = Vector3.one * 0.4f;
        head.AddComponent<snake_controller_level>();
        var s = head.AddComponent<Slither>();
        s.tail_size = 8;
        s.slither_part = EngineHost.MakePrefab(new GameObject("part", typeof(MeshRenderer)));
        head.SetActive(true);
        var wall = Add<BoxCollider>("wall");
        wall.tag = "rr";
        // Centred at z 3.2 with depth 0.4, the wall spans z 3.0 to 3.4; the background test drives
        // the head past it.
        wall.transform.position = new Vector3(0, 0, 3.2f);
        wall.size = new Vector3(1, 1, 0.4f);
        bg = Add<AudioSource>("bg_sound");
        bg.Play();
        foreach (var n in new[] { "GameOver_Canvas", "Pause_Canvas", "Color_Picker_Canvas", "Level_Complete_Canvas", "Watch_video_Canvas", "Resume_Game_Canvas", "wait_Canvas" })
            Obj(n, null, typeof(Canvas), typeof(Animator)).GetComponent<Canvas>().enabled = false;
        // call_wait_function sits on wait_Canvas, and wait_text gets wait_script for the label
        // test.
        ev = GameObject.Find("wait_Canvas").AddComponent<call_wait_function>();
        Obj("wait_text", ev.transform, typeof(Text), typeof(wait_script));
        return Wire(Add<Buttons_Event>("Main_Canvas"));
    }
    static List<string> Triggers(string n) => GameObject.Find(n).GetComponent<Animator>().triggers;
    bool Running => head.GetComponent<snake_controller_level>().enabled && bg.isPlaying && Time.timeScale == 1
        && !snake_controller_level.locked && !snake_controller_level.pause_status && !C("wait_Canvas").enabled;
    /// <summary>
    /// Paused also requires the static flags on snake_controller, not only those on
    /// snake_controller_level.
    /// </summary>
    bool Paused => !head.GetComponent<snake_controller_level>().enabled && !bg.isPlaying && snake_controller_level.locked
        && snake_controller_level.pause_status && snake_controller.pause_status && snake_controller.locked;
    /// <summary>
    /// Order matters: start, beep, long beep, then call_wait_fn, which must leave play running and
    /// clear countdown_started.
    /// </summary>
    void CountDown()
    {
        Assert.True(C("wait_Canvas").enabled);
        // Within 0.1 s time must be frozen and the wait canvas must have fired zoom.
        EngineHost.RunFor(0.1f);
        Assert.True(Time.timeScale == 0 && Triggers("wait_Canvas").Last() == "zoom");
        ev.countdown_start();
        ev.beep_sound();
        ev.long_beep_sound();
        Assert.True(call_wait_function.countdown_started);
        ev.call_wait_fn();
        Assert.True(Running && !call_wait_function.countdown_started);
    }

    [Fact]
    public void Pause_stops_the_snake_and_resume_counts_down_then_plays_on()
    {
        var main = Build();
        Add<exit_level>("exit");
        Press("Pause");                                   // start lock still closed
        EngineHost.Frame();
        CountDown();
        EngineHost.RunFor(1.1f);
        // In tutorial mode Pause does nothing: no trigger reaches Pause_Canvas.
        main.is_tutorial = true;
        Press("Pause");
        Assert.Empty(Triggers("Pause_Canvas"));
        main.is_tutorial = false;
        // The head's z is kept to show it stays put for a second while paused and moves on the
        // first frame after resuming.
        float z = head.transform.position.z;
        Press("Pause");
        Assert.True(Paused && Triggers("Pause_Canvas").Single() == "play");
        EngineHost.RunFor(1);
        Assert.Equal(z, head.transform.position.z);

        Press("Resume");
        Assert.Equal("stop", Triggers("Pause_Canvas").Last());
        CountDown();
        // The played list must match exactly: each countdown's two tunes with two Taps between
        // them, and no other sound.
        Assert.Equal(new[] { "timer_tune", "timer_tune1", "Tap", "Tap", "timer_tune", "timer_tune1" },
            GameObject.Find("AudioManager").GetComponent<AudioSource>().played);
        EngineHost.Frame();
        Assert.True(head.transform.position.z > z);
    }

    [Fact]
    public void Countdown_labels_step_by_the_second()
    {
        Build();
        var text = GameObject.Find("wait_text").GetComponent<Text>();
        EngineHost.Frame();
        // With time frozen, the labels still change each simulated second, giving 3, 2, 1, GO.
        text.GetComponent<wait_script>().change_text();
        EngineHost.RunFor(0.1f);                          // time is frozen while the labels step
        text.GetComponent<wait_script>().txt_3();
        var labels = new List<string>();
        for (int i = 0; i < 4; i++) { labels.Add(text.text); EngineHost.RunFor(1); }
        Assert.Equal(new[] { "3", "2", "1", "GO" }, labels);
        // Four timer_tune plays are expected over the whole sequence.
        Assert.Equal(4, GameObject.Find("AudioManager").GetComponent<AudioSource>().played.Count(c => c == "timer_tune"));

        // DigitalCountdown: whole seconds of the clock, then play resumes
        Press("Pause");
        var digits = Obj("digits", ev.transform);
        digits.SetActive(false);
        text = digits.AddComponent<Text>();
        var dc = digits.AddComponent<DigitalCountdown>();
        dc.allow = true;
        while (DateTime.Now.Millisecond > 300) Thread.Sleep(10);
        digits.SetActive(true);
        labels.Clear();
        // Polls up to 60 times, 100 ms apart, and records each new label until the component
        // disables itself.
        for (int i = 0; i < 60 && dc.enabled; i++)
        {
            EngineHost.Frame();
            if (dc.enabled && !labels.Contains(text.text)) labels.Add(text.text);
            Thread.Sleep(100);
        }
        Assert.Equal(new[] { "3", "2", "1", "Go" }, labels);
        Assert.True(Running && text.text == "Go");
    }

    [Fact]
    public void Back_key_goes_home_from_the_end_closes_panels_pauses_or_resumes()
    {
        foreach (var endless in new[] { false, true })
        {
            // Reset clears the host between passes, so exit_level and exit_level_endless go
            // through the same sequence from a fresh start.
            EngineHost.Reset();
            EngineHost.SetScenes("Home", "level1");
            Build();
            if (endless) Add<exit_level_endless>("exit"); else Add<exit_level>("exit");
            EngineHost.Frame();
            CountDown();
            Back();                                       // nothing open: pause
            Assert.True(Paused && Triggers("Pause_Canvas").Single() == "play");
            C("Pause_Canvas").enabled = true;             // its "play" animation
            Back();
            Assert.Equal("stop", Triggers("Pause_Canvas").Last());
            C("Pause_Canvas").enabled = false;
            Back();                                       // the countdown shows: nothing
            // The count stays at two: Back while the countdown shows adds no trigger.
            Assert.Equal(2, Triggers("Pause_Canvas").Count);
            CountDown();
            // The endless exit also closes Watch_video_Canvas and Resume_Game_Canvas; both exits
            // close Color_Picker_Canvas.
            foreach (var p in endless ? new[] { "Watch_video_Canvas", "Resume_Game_Canvas", "Color_Picker_Canvas" } : new[] { "Color_Picker_Canvas" })
            {
                C(p).enabled = true;
                Back();
                Assert.False(C(p).enabled);
            }
            // After the panels close, the endless pass has fired play once on GameOver_Canvas, and
            // the level exit has fired nothing.
            Assert.Equal(endless ? "play" : null, Triggers("GameOver_Canvas").SingleOrDefault());
            // With the matching end canvas showing, Back loads Home.
            C(endless ? "GameOver_Canvas" : "Level_Complete_Canvas").enabled = true;
            Back();
            Assert.Equal("Home", Application.loadedLevelName);
        }
    }

    [Fact]
    public void Back_from_the_background_pauses_and_the_snake_steps_back_behind_the_wall()
    {
        Build();
        Add<AppPaused>("app");
        // The tail count label is read after the head steps back.
        var tail = head.GetComponent<Slither>().tail_count;
        EngineHost.RunFor(1);
        // Runs frames until the head passes z 3.5, beyond the wall's far face at 3.4, with a cap
        // of 99 frames.
        for (int i = 0; i < 99 && head.transform.position.z < 3.5f; i++) EngineHost.Frame();
        // Losing focus sets AppPaused.isPaused; regaining it clears the flag and leaves the game
        // paused.
        EngineHost.Focus(false);
        Assert.True(AppPaused.isPaused);
        EngineHost.Frame();
        EngineHost.Focus(true);
        Assert.True(Paused && !AppPaused.isPaused);
        EngineHost.Frame();
        // past the wall, nothing ahead: back along the body until the wall is ahead, then out of its reach
        float z = head.transform.position.z;
        // The head ends between z 2.5 and 2.7, short of the wall's near face at 3.0, and the tail
        // label reads 9.
        Assert.True(z < 2.7f && z > 2.5f);
        Assert.Equal("9", tail.text);

        // no pause menu on return while the countdown runs or an end canvas shows
        call_wait_function.countdown_started = true;
        // With countdown_started set, a pause and resume must not open the pause menu.
        EngineHost.Pause(true);
        EngineHost.Pause(false);
        call_wait_function.countdown_started = false;
        foreach (var n in new[] { "GameOver_Canvas", "Level_Complete_Canvas" })
        {
            C(n).enabled = true;
            EngineHost.Focus(false);
            EngineHost.Focus(true);
            C(n).enabled = false;
        }
        // Only the focus-loss pause earlier has reached Pause_Canvas; the unguarded pause below
        // adds the second trigger.
        Assert.Single(Triggers("Pause_Canvas"));
        EngineHost.Pause(true);
        EngineHost.Pause(false);
        Assert.Equal(2, Triggers("Pause_Canvas").Count);
    }
}
