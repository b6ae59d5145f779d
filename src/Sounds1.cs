/*
 * Stores itself, its collide clip and its AudioSource in static fields when Start runs.
 */
using UnityEngine;

public class Sounds1 : MonoBehaviour {

	public AudioClip collide;
	
	static AudioClip collide1;
	

	static AudioSource asc;
	public static Sounds1 me;

	public bool stopinint;
	float timer;

	void Start () {

		me=this;
		collide1 = collide;
		

		asc = GetComponent<AudioSource> ();

	}
	



    public static void Collide()
	{
    }
}
