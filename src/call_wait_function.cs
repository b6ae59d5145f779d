/*
 * Public hooks that set the shared countdown flag, play the short or long timer beep, or call
 * enable_snake_scr on the first wait_script found.
 */
using UnityEngine;

public class call_wait_function : MonoBehaviour {
	public static bool countdown_started;

	public void call_wait_fn()
	{
		FindObjectOfType<wait_script> ().enable_snake_scr ();
	}

	public void beep_sound()
	{
		AudioManager.Fx ("timer_tune");
	}

	public void long_beep_sound()
	{
		AudioManager.Fx ("timer_tune1");
	}

	public void countdown_start()
	{
		countdown_started = true;
	}
}
