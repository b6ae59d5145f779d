/*
 * Keeps the scene's music AudioSource silent when music is switched off, and lets other scripts
 * turn it on or off.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour
{
    AudioSource asc;

    public bool is_multi_scene = false;

    void Start()
    {
        // The source is looked up lazily, because Enable or Desable can be called before Start.
        if (asc == null)
        {
            asc = GetComponent<AudioSource>();
        }

        if (!SoundManager.music_allowed)
        {
            asc.enabled = false;
        }


    }

    void Update()
    {
        // Update turns the component off on its first frame; the AudioSource keeps its own enabled
        // state.
        this.enabled = false;
    }

    public void Enable()
    {
        if (asc == null)
        {
            asc = GetComponent<AudioSource>();
        }
        asc.enabled = true;

    }
    public void Desable()
    {
        if (asc == null)
        {
            asc = GetComponent<AudioSource>();
        }
        asc.enabled = false;

    }
}
