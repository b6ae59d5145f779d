/*
 * Checks the sound settings and the audio helpers. Settings buttons flip the music, effects and
 * master gates, save each one as 1 for off, swap their sprites, and restore saved settings in a
 * new scene. AudioManager plays clips only while the matching gate is open, and jingles disable
 * the background music. Further checks cover the Sounds one-shots, the mycontrols cycle and
 * canvas_enabler.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests : SceneTest
{
    /// <summary>
    /// Two distinct sprite objects, so Assert.Same can tell which one a button shows.
    /// </summary>
    static readonly Sprite on = new Sprite(), off = new Sprite();

    // A settings button as the scene holds it: fields set before Awake, as Unity's loader does.
    static SoundManager SoundButton(SoundManager.SoundType type)
    {
        var g = new GameObject(type + "_button");
        g.SetActive(false);
        g.AddComponent<Image>().sprite = on;
        g.AddComponent<Button>();
        var s = g.AddComponent<SoundManager>();
        s.sound_type = type;
        s.off = off;
        g.SetActive(true);
        return s;
    }

    /// <summary>
    /// Built inactive so the clip and loop are set before BackgroundMusic wakes.
    /// </summary>
    static AudioSource Music()
    {
        var g = new GameObject("bg_sound");
        g.SetActive(false);
        var src = g.AddComponent<AudioSource>();
        src.clip = new AudioClip { name = "bg" };
        src.loop = true;
        g.AddComponent<BackgroundMusic>();
        g.SetActive(true);
        return src;
    }

    /// <summary>
    /// Static gates and the AudioManager singleton keep their values across tests, so each test
    /// opens the gates and clears the singleton first.
    /// </summary>
    static void Reset_gates() { SoundManager.music_allowed = SoundManager.fx_allowed = true; AudioManager.me = null; }

    [Fact]
    public void Sound_buttons_switch_persist_and_restore_each_setting()
    {
        Reset_gates();
        Add<AudioManager>("AudioManager");
        var music = Music();
        var all = SoundButton(SoundManager.SoundType.all);
        var mus = SoundButton(SoundManager.SoundType.music);
        var fx = SoundButton(SoundManager.SoundType.fx);
        EngineHost.Frames(2);
        var tap = AudioManager.me.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);

        // Music off saves Music as 1, shows the off sprite, closes the music gate and disables the
        // background source. The all button then pauses AudioListener and saves Sound.
        mus.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Same(off, mus.GetComponent<Image>().sprite);
        Assert.False(SoundManager.music_allowed || music.enabled);
        all.GetComponent<Button>().onClick.Invoke();
        Assert.True(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        fx.GetComponent<Button>().onClick.Invoke();
        Assert.False(SoundManager.fx_allowed);
        // Three taps mean the fx click that closed the gate still played its own tap.
        Assert.Equal(new[] { "Tap", "Tap", "Tap" }, tap.played);
        fx.GetComponent<Button>().onClick.Invoke();  // gate closed: this tap is silent
        Assert.Equal(3, tap.played.Count);
        Assert.Same(on, fx.GetComponent<Image>().sprite);

        // Turning music and all back on reopens both gates, re-enables the music, unpauses audio
        // and leaves all three saved values at 0.
        mus.GetComponent<Button>().onClick.Invoke();
        all.GetComponent<Button>().onClick.Invoke();
        Assert.True(SoundManager.music_allowed && SoundManager.fx_allowed && music.enabled && !AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound") + PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Fx"));

        // the next scene restores what was saved
        EngineHost.Reset();
        // Saved 1s are read as the buttons wake. The all button shows off at once, and after one
        // frame audio is paused, both gates are closed and the new music is disabled.
        PlayerPrefs.SetInt("Sound", 1); PlayerPrefs.SetInt("Music", 1); PlayerPrefs.SetInt("Fx", 1);
        var silent = Music();
        Assert.Same(off, SoundButton(SoundManager.SoundType.all).GetComponent<Image>().sprite);
        SoundButton(SoundManager.SoundType.music);
        SoundButton(SoundManager.SoundType.fx);
        EngineHost.Frame();
        Assert.True(AudioListener.pause);
        Assert.False(SoundManager.music_allowed || SoundManager.fx_allowed);
        Assert.False(silent.enabled);
    }

    [Fact]
    public void AudioManager_plays_gated_clips_and_jingles_silence_the_music()
    {
        Reset_gates();
        Add<AudioManager>("AudioManager");
        var music = Music();
        EngineHost.Frames(2);
        var src = AudioManager.me.GetComponent<AudioSource>();
        // Lose and then Win each disable the background music; Enable turns it back on between
        // them.
        AudioManager.Fx("timer_tune");
        AudioManager.Music("game_complete");
        AudioManager.Lose();
        Assert.False(music.enabled);
        music.GetComponent<BackgroundMusic>().Enable();
        AudioManager.Win();
        Assert.False(music.enabled);
        Assert.Equal(new[] { "timer_tune", "game_complete", "Lose", "Win" }, src.played);

        music.GetComponent<BackgroundMusic>().Enable();
        // With both gates closed, none of the five calls records a clip, and the music stays
        // enabled.
        SoundManager.music_allowed = SoundManager.fx_allowed = false;
        AudioManager.Win(); AudioManager.Lose(); AudioManager.Music("x"); AudioManager.Fx("y"); AudioManager.Tap();
        Assert.Equal(4, src.played.Count);
        Assert.True(music.enabled);
        // background music starts silent when music is off
        var late = Music();
        EngineHost.Frame();
        Assert.False(late.enabled);
    }

    [Fact]
    public void Sounds_one_shots_controls_cycle_and_canvas_enabler()
    {
        var g = new GameObject("sounds", typeof(AudioSource));
        var sounds = g.AddComponent<Sounds>();
        // The five clips are set on public fields by name through reflection, each named as its
        // field.
        foreach (var f in new[] { "win", "cheer", "destroy", "tap", "collide" }) typeof(Sounds).GetField(f).SetValue(sounds, new AudioClip { name = f });
        var s1 = new GameObject("sounds1", typeof(AudioSource)).AddComponent<Sounds1>();
        var controls = Add<mycontrols>("controls");
        EngineHost.Frame();
        // Sounds1.Collide records nothing on its own source.
        Sounds.Win(); Sounds.Cheer(); Sounds.Destroy(); Sounds.Collide(); Sounds1.Collide();
        // Starting from 0, three nxt calls each play a tap and bring the saved value back to 0,
        // and a fourth makes it 1.
        controls.nxt(); controls.nxt(); controls.nxt();
        Assert.Equal(new[] { "win", "cheer", "destroy", "collide", "tap", "tap", "tap" }, g.GetComponent<AudioSource>().played);
        Assert.Empty(s1.GetComponent<AudioSource>().played);
        Assert.Equal(0, PlayerPrefs.GetInt("mycontrols"));
        g.SetActive(false);  // no "sounds" object: no tap, still cycles
        controls.nxt();
        Assert.Equal(7, g.GetComponent<AudioSource>().played.Count);
        Assert.Equal(1, PlayerPrefs.GetInt("mycontrols"));

        var canvas = Obj("Loading_Canvas");
        canvas.SetActive(false);
        var holder = new GameObject("enabler");
        holder.SetActive(false);
        // Activating the holder turns the loading canvas on and pauses all audio.
        holder.AddComponent<canvas_enabler>().can_vas = canvas;
        holder.SetActive(true);
        Assert.True(canvas.activeSelf && AudioListener.pause);
    }
}
