/*
 * Checks scene changes driven by home and level buttons. Start registers the scene list and a
 * SceneBuilder that records each built name and rebuilds the home objects plus the level page
 * animators on every load, adding levels_page_exit only for the levels scene; it then loads the
 * first scene and runs two frames. The tests press buttons through the MenuTests helpers, advance
 * time with RunFor, and read the built list and the joined Animator triggers. A third test checks
 * the timed switching of script_adder, object_enabler and script_adder_level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class NavigationTests : SceneTest
{
    readonly List<string> built = new List<string>();

    // Each scene: the home objects (with its own FBAds) and the level page's animated parts.
    void Start(string first)
    {
        // Cleared so the FBAds built in the first scene becomes the instance; the Play test then
        // checks that a later Home load keeps it and leaves a single FBAds.
        FBAds.instance = null;
        // Index order matters: levels is index 1, which the Play test checks through loadedLevel.
        EngineHost.SetScenes("Home", "levels", "Levels", "infinte", "endless", "level1", "level2", "GameComplete");
        EngineHost.SceneBuilder = name =>
        {
            built.Add(name);
            MenuTests.BuildHome();
            Add<Animator>("txt_slot");
            Add<Animator>("level_show");
            Obj("level_back", Add<Animator>("level_panel").transform);
            if (name == "levels") Add<levels_page_exit>("exit");
        };
        Application.LoadLevel(first);
        EngineHost.Frames(2);
    }
    /// <summary>
    /// Mode_Canvas is reached as Main_Canvas's first child, because GameObject.Find misses it while
    /// inactive; the triggers are joined into one string.
    /// </summary>
    static string Triggers(string n) => string.Join("", (n == "Mode_Canvas" ? GameObject.Find("Main_Canvas").transform.GetChild(0).gameObject
        : GameObject.Find(n)).GetComponent<Animator>().triggers);

    [Fact]
    public void Play_shows_loading_and_an_ad_then_loads_levels_and_back_goes_home_keeping_the_ads()
    {
        Start("Home");
        var ads = FBAds.instance;
        // Play must show one ad at once, so the shared AdBase counter rises by exactly one.
        int shown = AudienceNetwork.AdBase.shown_count;
        MenuTests.Press("Play");
        Assert.True(MenuTests.C("Loading_Canvas").enabled);
        Assert.Equal(shown + 1, AudienceNetwork.AdBase.shown_count);
        // The load is delayed about 4 s: nothing new is built at 3.9 s, and levels is built by 4.1
        // s.
        EngineHost.RunFor(3.9f);
        Assert.Single(built);
        EngineHost.RunFor(0.2f);
        Assert.Equal(new[] { "Home", "levels" }, built);
        Assert.Equal(1, Application.loadedLevel);

        EngineHost.Frame();
        EngineHost.PressKey(KeyCode.Escape);                // nothing open on the level page: home
        EngineHost.Frames(2);
        Assert.Equal("Home", built.Last());
        // Going home must keep the same FBAds instance, with only one in the scene.
        Assert.True(ads != null && FBAds.instance == ads);
        Assert.Single(Object.FindObjectsOfType<FBAds>());
    }

    [Fact]
    public void Each_button_loads_its_scene_after_its_delay()
    {
        // Zeroes RateUs's private static count before the loop, since static fields keep their
        // values across built scenes.
        typeof(RateUs).GetField("count", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0);
        var animated = new[] { "title", "xp_slot", "home_buttons", "play", "coin_slot", "txt_slot", "level_panel", "Mode_Canvas", "level_show" };
        // Each row gives the button, the scene it must build, the delay before the build, and the
        // triggers expected across the animated list, concatenated in that list's order.
        foreach (var (button, scene, delay, played) in new[] {
            ("Play", "levels", 4f, ""), ("infinite_mode", "infinte", 4f, ""), ("Levels", "Levels", 0.5f, "outoutoutinout"),
            ("level_page_back_home", "Home", 0.5f, "out"), ("level_back_home", "Home", 0.5f, "outbackactive"), ("Home", "Home", 0f, ""),
            ("Endless_mode", "endless", 0f, ""), ("Yes_Back_canvas", "home", 0f, ""), ("game_complete_canvas", "GameComplete", 0f, ""),
            ("Restart", "level1", 0f, ""), ("next_level_load", "level2", 0f, "") })
        {
            LevelManager.CurruntLevel = 1;
            Start("level1");
            // Freezing time checks that Home puts timeScale back to 1, as asserted at the end of
            // the loop.
            if (button == "Home") Time.timeScale = 0;
            MenuTests.Press(button);
            Assert.Equal(played, string.Concat(animated.Select(Triggers)));
            int count = built.Count;
            // For delayed buttons nothing is built 0.05 s before the delay, and exactly one scene
            // is built within 0.1 s more.
            if (delay > 0) { EngineHost.RunFor(delay - 0.05f); Assert.Equal(count, built.Count); }
            EngineHost.RunFor(0.1f);
            Assert.Equal(scene, built.Skip(count).Single());
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void Adders_switch_their_objects_and_the_camera_follow_on_after_their_delays()
    {
        var rig = Add<follow_player>("MultipurposeCameraRig");
        rig.enabled = false;
        GameObject Off(string n) { var g = Obj(n); g.SetActive(false); return g; }
        var a = Off("a"); var e = Off("e"); var l = Off("l");
        Add<script_adder>("adder").myobjects = new[] { a };
        Add<object_enabler>("enabler").myobjects = new[] { e };
        Add<script_adder_level>("adder_level").myobjects = new[] { l };
        // A timeScale of 0.5 must be reset to 1 by the first frame.
        Time.timeScale = 0.5f;
        EngineHost.Frame(0.05f);
        Assert.Equal(1, Time.timeScale);
        // At 1.05 s nothing is on; by 1.15 s script_adder, script_adder_level and the camera
        // follow are on, while object_enabler's object waits until about 2.05 s.
        EngineHost.RunFor(1.0f, 0.05f);
        Assert.False(a.activeSelf || l.activeSelf || rig.enabled);
        EngineHost.RunFor(0.1f, 0.05f);
        Assert.True(a.activeSelf && l.activeSelf && rig.enabled && !e.activeSelf);
        EngineHost.RunFor(0.9f, 0.05f);
        Assert.True(e.activeSelf);
    }
}
