/*
 * Plays one-shot clips from Resources/Audio through one shared AudioSource, using static calls
 * that are gated by SoundManager's fx and music switches. The first Update creates the source,
 * sets the static me reference and disables the component. Calls made before that frame find me
 * unset.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    //static fields
    public static AudioManager me;

    AudioSource asc;

    void Start()
    { }

    void Update()
    {
        // Update runs only once, because the component disables itself at the end, so only one
        // AudioSource is ever added.
        asc = gameObject.AddComponent<AudioSource>();
        asc.playOnAwake = false;
        me = this;
        this.enabled = false;
    }
    //static methods

    public static void Tap()
    {
        if (!SoundManager.fx_allowed)
        {
            return;
        }
        // The clip is loaded by path on every call; if the clip is missing, nothing plays.
        AudioClip c = Resources.Load<AudioClip>("Audio/Tap");
        if (c != null)
            me.asc.PlayOneShot(c);
    }

    public static void Win()
    {
        if (!SoundManager.music_allowed)
        {
            return;
        }
        // Turns off the background music before the jingle plays, and it stays off until
        // BackgroundMusic.Enable is called.
        BackgroundMusic bg = FindObjectOfType<BackgroundMusic>();
        if(bg != null) {
            bg.Desable();
        }
        AudioClip c = Resources.Load<AudioClip>("Audio/Win");
        if (c != null)
            me.asc.PlayOneShot(c);
    }

    public static void Lose()
    {
        if (!SoundManager.music_allowed)
        {
            return;
        }
        BackgroundMusic bg = FindObjectOfType<BackgroundMusic>();
        if(bg != null) {
            bg.Desable();
        }
        AudioClip c = Resources.Load<AudioClip>("Audio/Lose");
        if (c != null)
            me.asc.PlayOneShot(c);
    }

    public static void Music(string clip)
    {
        if (!SoundManager.music_allowed)
        {
            return;
        }
        AudioClip c = Resources.Load<AudioClip>("Audio/" + clip);
        if (c != null)
            me.asc.PlayOneShot(c);
    }

    public static void Fx(string clip)
    {
        if (!SoundManager.fx_allowed)
        {
            return;
        }
        AudioClip c = Resources.Load<AudioClip>("Audio/" + clip);
        if (c != null)
            me.asc.PlayOneShot(c);
    }
}
