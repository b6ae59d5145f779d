/*
 * Plays one-shot effect clips through a shared AudioSource from static methods. Start copies the
 * inspector clips and the component's AudioSource into static fields, so calls work from anywhere,
 * but only after Start has run. The most recently started instance supplies the clips.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

	public AudioClip win;
	public AudioClip destroy;
	public AudioClip tap;
	public AudioClip cheer;
	public AudioClip collide;

	static AudioClip win1;
	static AudioClip destroy1;
	static AudioClip tap1;
	static AudioClip cheer1;
	static AudioClip collide1;





	static AudioSource asc;
	public static Sounds me;

	public bool stopinint;
	float timer;

	void Start () {

		me=this;
		collide1 = collide;
		cheer1 = cheer;
		tap1 = tap;
		win1 = win;
		destroy1 = destroy;

		asc = GetComponent<AudioSource> ();

	}



	public static void Cheer()
	{
		asc.PlayOneShot (cheer1);

	}

	public static void Win()
	{
        asc.PlayOneShot (win1);

    }


	public static void Tap()
	{
        asc.PlayOneShot (tap1);

        
    }

	public static void Destroy()
	{
        asc.PlayOneShot (destroy1);


    }

	public static void Collide()
	{
        asc.PlayOneShot(collide1);
    }
}
