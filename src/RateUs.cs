/*
 * Decides whether to show a rating prompt through the Animator, counting calls in a static counter
 * and a saved "Rated" score, and then either loads the next level or plays the hide trigger.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {
	public bool wait_till_close;
	static int count=0;


	public void AddRate()
	{

		count++;
		int rated=PlayerPrefs.GetInt("Rated");

		// On scene index 0 the prompt always shows, because count 2 and rated 4 pass the check
		// below.
		if (Application.loadedLevel==0) {
			count=2;
			rated = 4;
		}


		// A "Rated" value of 5 or more stops the prompt: Never adds 1 to it and RateUsNow adds 3.
		if(count>=2 && rated<5)
		{
			count=0;
			this.GetComponent<Animator>().SetTrigger("show");
		}
		else{
			Action();
		}


	}

	public void Cancel()
	{
		AudioManager.Tap ();
		Action();
	}
	public void Never()
	{
		
		if (wait_till_close==false) {
			wait_till_close=true;
		}

		int rated=PlayerPrefs.GetInt("Rated");
		PlayerPrefs.SetInt("Rated",rated+1);
		AudioManager.Tap ();
		Action();



	}
	public void Action()
	{
		if(Application.loadedLevel>0)
		{
			LevelManager.CurruntLevel++;
			Application.LoadLevel("level"+LevelManager.CurruntLevel);
		}
		else
		{
			this.GetComponent<Animator>().SetTrigger("hide");
		}

	}
	public void RateUsNow()
	{
		AudioManager.Tap ();
		int rated=PlayerPrefs.GetInt("Rated");
		PlayerPrefs.SetInt("Rated",rated+3);
		Action ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en");
	}
}
