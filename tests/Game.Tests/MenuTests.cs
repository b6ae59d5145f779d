/*
 * Builds the home scene and checks its panels, sounds and Back-key handling. BuildHome creates the
 * audio, ads and loader objects, a Main_Canvas with Buttons_Event, disabled canvases and tagged
 * animators. Wire then adds one Button per public, parameterless instance method of Buttons_Event,
 * named btn_ plus the method name. Press finds such a button and invokes its click, Taps counts
 * Tap clips recorded on the AudioManager source, and Back sends Escape and runs a frame.
 * NavigationTests and PauseTests reuse these helpers.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    // The home scene: sound, ads, loader, canvases, buttons wired to Buttons_Event.
    internal static Buttons_Event BuildHome()
    {
        // Both flags must be on so that tap sounds reach the AudioManager source that Taps counts.
        SoundManager.fx_allowed = SoundManager.music_allowed = true;
        Add<AudioManager>("AudioManager");
        Add<FBAds>("FBAds").Interstitialid = "home_inter";
        Add<LoadManager>("LoadManager");
        var main = Add<Buttons_Event>("Main_Canvas");
        // Mode_Canvas is a child of Main_Canvas and starts inactive; GameObject.Find skips
        // inactive objects, so a Find that succeeds shows it was opened.
        Obj("Mode_Canvas", main.transform, typeof(Canvas), typeof(Animator)).SetActive(false);
        foreach (var n in new[] { "Loading_Canvas", "Settings_Canvas", "Color_Picker_Canvas", "Info_Canvas", "Mode_Canvas_2",
                                  "Watch_video_Canvas", "Resume_Canvas", "Exit_Canvas", "Back_Canvas", "GameOver_Canvas" })
            Add<Canvas>(n).enabled = false;
        var rate = Obj("Rate_Canvas", null, typeof(Canvas), typeof(Animator), typeof(RateUs));
        rate.GetComponent<Canvas>().enabled = false;
        Obj("panel", rate.transform).transform.localScale = Vector3.zero;
        // Each animator is named after its own tag; NavigationTests reads their triggers.
        foreach (var t in new[] { "title", "xp_slot", "home_buttons", "play" }) Add<Animator>(t).tag = t;
        Add<Animator>("coin_slot");
        return Wire(main);
    }
    internal static Buttons_Event Wire(Buttons_Event main)
    {
        // Reflection takes only public, non-static, parameterless methods declared on
        // Buttons_Event itself, not inherited ones, and CreateDelegate binds each one to main, so
        // every such method gets a button without manual wiring.
        foreach (var m in typeof(Buttons_Event).GetMethods().Where(m => m.DeclaringType == typeof(Buttons_Event) && !m.IsStatic && m.GetParameters().Length == 0))
            Add<Button>("btn_" + m.Name).onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), main, m));
        return main;
    }
    internal static void Press(string method) => GameObject.Find("btn_" + method).GetComponent<Button>().onClick.Invoke();
    /// <summary>
    /// Counts only plays of the Tap clip in the AudioManager source's played list.
    /// </summary>
    internal static int Taps() => GameObject.Find("AudioManager").GetComponent<AudioSource>().played.Count(c => c == "Tap");
    internal static Canvas C(string n) => GameObject.Find(n).GetComponent<Canvas>();
    internal static void Back() { EngineHost.PressKey(KeyCode.Escape); EngineHost.Frame(); }

    [Fact]
    public void Home_panels_open_and_close_with_the_tap_sound()
    {
        BuildHome();
        Obj("setup", null, typeof(sleep_manager), typeof(screen_resolution_setup));
        var sounds = Obj("Sounds", null, typeof(AudioSource)).AddComponent<Sounds>();
        sounds.tap = Resources.Load<AudioClip>("tap");
        PlayerPrefs.SetInt("game_resumed", 1);
        Screen.SetResolution(640, 480, false);
        EngineHost.Frame();
        Assert.True(Screen.sleepTimeout == SleepTimeout.NeverSleep && PlayerPrefs.GetInt("game_resumed") == 0);
        // After the first frame, screen_resolution_setup is expected to have replaced 640x480 with
        // 1080x1920 full screen, sleep must be disabled, and game_resumed reset to 0.
        Assert.True(Screen.width == 1080 && Screen.height == 1920 && Screen.fullScreen);

        // Each row gives opener, closer and canvas; an empty opener means the canvas is enabled
        // directly rather than by a button.
        foreach (var (open, close, canvas) in new[] {
            ("settings_open", "settings_backbutton", "Settings_Canvas"), ("color_picker_open", "color_picker_close", "Color_Picker_Canvas"),
            ("", "color_picker_backbutton", "Color_Picker_Canvas"), ("open_info", "close_info", "Info_Canvas"),
            ("open_modes_can_1", "close_modes_can_1", "Mode_Canvas_2"), ("watch_video_canvas_on", "watch_video_canvas_off", "Watch_video_Canvas"),
            ("Quit", "Quit_No", "Exit_Canvas"), ("", "resume_game", "Resume_Canvas"), ("", "No_Back_canvas", "Back_Canvas") })
        {
            int taps = Taps();
            if (open == "") C(canvas).enabled = true; else Press(open);
            Assert.True(C(canvas).isActiveAndEnabled);
            Press(close);
            Assert.False(C(canvas).isActiveAndEnabled);
            // Expected taps: 2 when both buttons are pressed, 1 when only the closer is, minus 1
            // for No_Back_canvas, which plays none. Example: Quit then Quit_No adds 2, and
            // Back_Canvas adds 0.
            Assert.Equal(taps + (open == "" ? 1 : 2) - (close == "No_Back_canvas" ? 1 : 0), Taps());
        }
        Press("open_modes_can");
        Assert.NotNull(GameObject.Find("Mode_Canvas"));
        Press("close_modes_can");
        Assert.Null(GameObject.Find("Mode_Canvas"));

        Press("GameOverCanvas");
        // This button plays the lowercase tap clip recorded on the Sounds object's own source.
        Assert.True(C("GameOver_Canvas").enabled && sounds.GetComponent<AudioSource>().played.Contains("tap"));
        C("GameOver_Canvas").enabled = false;
        // The static gameOver enables the same canvas without a button press.
        Buttons_Event.gameOver();
        Assert.True(C("GameOver_Canvas").enabled);
        Assert.False(EngineHost.QuitRequested);
        Press("Quit_Yes");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void Back_key_cancels_the_rate_prompt_then_closes_modes_then_asks_then_quits()
    {
        BuildHome();
        Add<Exit_Manager>("Exit_Manager");
        EngineHost.Frame();
        var rate = GameObject.Find("Rate_Canvas");
        Press("rate_open");
        // With the canvas on and the panel at full scale, the two Backs leave only show and hide
        // in the triggers, so only one of them fires hide.
        rate.GetComponent<Canvas>().enabled = true;          // the "show" animation
        rate.transform.GetChild(0).localScale = Vector3.one;
        Back();
        Back();
        Assert.Equal(new[] { "show", "hide" }, rate.GetComponent<Animator>().triggers);
        Press("rate_close");
        Assert.False(rate.GetComponent<Canvas>().enabled);

        Press("open_modes_can");
        // Back closes the mode canvas first and does not open the exit prompt.
        Back();
        Assert.Null(GameObject.Find("Mode_Canvas"));
        Assert.False(C("Exit_Canvas").enabled);
        Back();                                              // nothing open: it only asks
        Assert.True(C("Exit_Canvas").enabled && !EngineHost.QuitRequested);
        // With Exit_Canvas showing, the next Back requests quit.
        Back();
        Assert.True(EngineHost.QuitRequested);
    }
}
