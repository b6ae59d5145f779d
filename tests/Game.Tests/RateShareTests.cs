/*
 * Checks the rating and sharing prompts by driving scene objects through EngineHost and then
 * reading back animator triggers, PlayerPrefs, opened URLs and recorded clips. The first test
 * covers RateUs at home and across level loads. The second covers the call schedule of Rate and
 * what ends it. The third covers the share intent from ShareApp and that component's buttons.
 * Static counters are set by hand at the start of the tests that read them, because a static field
 * keeps its value from one test to the next within the process.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RateShareTests : SceneTest
{
    /// <summary>
    /// The address every rate action is expected to open. The share text also ends with it.
    /// </summary>
    const string store = "https://play.google.com/store/apps/details?id=com.example.snake&hl=en";

    /// <summary>
    /// The effects gate is opened so tap clips get recorded. The listed scenes are the ones the
    /// level tests load and step through. One frame runs so the added components start before any
    /// test body.
    /// </summary>
    public RateShareTests()
    {
        SoundManager.fx_allowed = true;
        Add<AudioManager>("AudioManager");
        EngineHost.SetScenes("Home", "Levels", "level1", "level2", "level3", "level4", "level5");
        EngineHost.Frame();
    }

    /// <summary>
    /// Builds the canvas and animator object that a prompt component drives, then adds T to it. It
    /// returns the Animator because tests read the prompt's shown and hidden state from its
    /// recorded triggers.
    /// </summary>
    static Animator Prompt<T>(string name) where T : Component
    {
        var g = Obj(name, null, typeof(Canvas), typeof(Animator));
        g.AddComponent<T>();
        return g.GetComponent<Animator>();
    }

    [Fact]
    public void RateUs_prompts_at_home_and_every_second_level_until_rated()
    {
        // The private static counter is zeroed through reflection, so the every-second-level rule
        // counts from the start whatever earlier tests did.
        typeof(RateUs).GetField("count", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        // Every loaded scene gets a fresh AudioManager and Rate_Canvas, so each FindObjectOfType
        // below finds the prompt of the scene now loaded.
        EngineHost.SceneBuilder = name => { Add<AudioManager>("AudioManager"); Prompt<RateUs>("Rate_Canvas"); };
        var home = Prompt<RateUs>("Rate_Canvas");
        var rate = home.GetComponent<RateUs>();
        // At home AddRate shows the prompt at once. Cancel and RateUsNow each hide it and each
        // play a tap, which gives two taps. Only RateUsNow opens the store, and afterwards Rated
        // is expected to read 3.
        rate.AddRate();
        rate.Cancel();
        rate.RateUsNow();
        Assert.Equal(new[] { "show", "hide", "hide" }, home.triggers);
        Assert.Equal(3, PlayerPrefs.GetInt("Rated"));
        Assert.Equal(store, EngineHost.OpenedURLs[0]);
        Assert.Equal(new[] { "Tap", "Tap" }, AudioManager.me.GetComponent<AudioSource>().played);

        LevelManager.CurruntLevel = 1;
        var steps = new System.Action[] {
            () => Application.LoadLevel("level1"),
            () => Object.FindObjectOfType<RateUs>().AddRate(),  // first call in a level goes on
            () => Object.FindObjectOfType<RateUs>().AddRate(),  // the second prompts
            () => Object.FindObjectOfType<RateUs>().Never(),    // counts a rating and goes on
            () => { PlayerPrefs.SetInt("Rated", 5); Object.FindObjectOfType<RateUs>().AddRate(); },
            () => Object.FindObjectOfType<RateUs>().AddRate() };  // rated enough: no prompt
        // Each entry joins the scene name with the triggers on that scene's animator. Trace: load
        // gives level1, the first AddRate moves on to level2, the second shows (level2show), Never
        // moves to level3, and with Rated set to 5 both later calls move on without a trigger.
        var seen = new System.Collections.Generic.List<string>();
        foreach (var step in steps)
        {
            step();
            // Two frames let the load finish and the new scene's objects start before they are
            // read.
            EngineHost.Frames(2);
            seen.Add(Application.loadedLevelName + string.Join(",", Object.FindObjectOfType<Animator>().triggers));
        }
        Assert.Equal(new[] { "level1", "level2", "level2show", "level3", "level4", "level5" }, seen);
    }

    [Fact]
    public void Rate_shows_on_the_third_call_then_at_growing_gaps_until_feedback()
    {
        // Both static counters are zeroed so the showing schedule starts from the first call.
        Rate.count = Rate.axel = 0;
        var anim = Prompt<Rate>("Rate_Canvas");
        var rate = anim.GetComponent<Rate>();
        var shown_at = new System.Collections.Generic.List<int>();
        // A call number is recorded whenever the trigger count grows. The expected 3, 7, 12 means
        // gaps of four and then five calls between showings.
        for (int call = 1; call <= 12; call++)
        {
            rate.Show();
            if (anim.triggers.Count > shown_at.Count) shown_at.Add(call);
        }
        Assert.Equal(new[] { 3, 7, 12 }, shown_at);

        // After rate() the canvas is still enabled through ten frames but is off once another 0.1
        // s of simulated time has run. The call also saves feedback as 1 and opens the store once.
        rate.rate();
        EngineHost.Frames(10);
        Assert.True(anim.GetComponent<Canvas>().enabled);
        EngineHost.RunFor(0.1f);
        Assert.False(anim.GetComponent<Canvas>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("feedback"));
        Assert.Equal(new[] { store }, EngineHost.OpenedURLs);
        // With count at 2, this Show would be the third call, which showed before. The trigger
        // count staying at 3 shows that saved feedback stops further prompts.
        Rate.count = 2;
        rate.Show();
        Assert.Equal(3, anim.triggers.Count);
    }

    [Fact]
    public void ShareApp_sends_the_text_intent_and_its_buttons_play_and_rate()
    {
        // The started list holds every intent started so far, so it is cleared for Assert.Single
        // to see only this test's intent.
        AndroidJavaObject.started.Clear();
        var tap = Obj("tap_sound", null, typeof(AudioSource)).GetComponent<AudioSource>();
        var share = Add<ShareApp>("share");
        share.subject = "Snake";
        share.shareText();
        // Six frames start nothing; the intent appears only after 0.2 s of simulated time, so the
        // send waits on time rather than on a frame count.
        EngineHost.Frames(6);
        Assert.Empty(AndroidJavaObject.started);
        EngineHost.RunFor(0.2f);
        // The intent's calls are checked in order: action, MIME type, subject extra, then a text
        // extra that ends with the store address.
        var intent = Assert.Single(AndroidJavaObject.started);
        Assert.Equal("android.content.Intent", intent.class_name);
        Assert.Equal(new object[] { "android.content.Intent.ACTION_SEND" }, intent.calls[0].args);
        Assert.Equal(new object[] { "text/plain" }, intent.calls[1].args);
        Assert.Equal(new object[] { "android.content.Intent.EXTRA_SUBJECT", "Snake" }, intent.calls[2].args);
        Assert.Equal(new object[] { "android.content.Intent.EXTRA_TEXT", "Downlod from " + store }, intent.calls[3].args);

        // Rate plays the AudioSource on the object named tap_sound and opens the store.
        share.Rate();
        Assert.True(tap.isPlaying);
        Assert.Equal(new[] { store }, EngineHost.OpenedURLs);
        // PlayFast sets the static fast flag and loads Game by the next frame. A fresh ShareApp's
        // Play then clears the same static flag.
        share.PlayFast();
        EngineHost.Frame();
        Assert.True(ShareApp.fast);
        Assert.Equal("Game", Application.loadedLevelName);
        share = Add<ShareApp>("share");
        share.Play();
        Assert.False(ShareApp.fast);
    }
}
