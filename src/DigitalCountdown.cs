/*
 * Runs a countdown from 3 on a Text label, using wall-clock seconds since midnight, then starts
 * play. Awake resets it, but Update only ticks once other code sets allow. Each tick shows the
 * whole seconds left and fires the parent's zoom trigger, then shows "Go" at 0. Below 0 it enables
 * the snake through wait_script and the Sphere's controller, resumes bg_sound, restores time scale
 * and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class DigitalCountdown : MonoBehaviour
{
	private Text textClock;

	/// <summary>
	/// The duration is in seconds. The start time is a gettimestamp value.
	/// </summary>
	private float countdownTimerDuration;
	private float countdownTimerStartTime;

	/// <summary>
	/// Other code sets this to true to begin the countdown. Until then Update does nothing.
	/// </summary>
	public bool allow = false;
	public bool pause_timer = false;

	private float timeLeft;

	/// <summary>
	/// A day of seconds (86400) is added here after the clock passes midnight, so timestamps keep
	/// increasing.
	/// </summary>
	private int backup_time = 0;
	private int started_time;
	private int current_time;

	void Awake()
	{
		
		textClock = GetComponent<Text>();
		CountdownTimerReset(3);
	}

	// Update is called once per frame
	void Update()
	{
		if (allow)
		{
			call();
		}
	}

    public void call()
    {
        current_time = gettimestamp();
        recover_time();
        // Timestamps are whole seconds, so the count steps by one. Example: with duration 3
        // started at 100, a call at 101 gives 2, at 103 it gives 0 ("Go"), and at 104 it gives -1,
        // which starts the game.
        int secondsRemaining = (int)CountdownTimerSecondsRemaining();
        if (secondsRemaining <= -1)
        {
            // Control passes to wait_script, which turns the snake scripts on.
            var wait = FindObjectOfType<wait_script>();
            wait.enable_snake_scr();

            // Disabling the component stops Update. CountdownTimerReset enables it again.
            this.enabled = false;
            allow = false;
            // The sound plays only when the source is enabled and not already playing, so a
            // running track is not restarted.
            if (GameObject.Find("bg_sound").GetComponent<AudioSource>().enabled == true && !GameObject.Find("bg_sound").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("bg_sound").GetComponent<AudioSource>().Play();
            }
           
            // Sphere may carry either controller type. Only the first one found is enabled.
            if (GameObject.Find("Sphere") != null)
            { 
                if (GameObject.Find("Sphere").GetComponent<snake_controller>() != null)
                {
                    GameObject.Find("Sphere").GetComponent<snake_controller>().enabled = true;
                }
                else if (GameObject.Find("Sphere").GetComponent<snake_controller_level>() != null)
                {
                    GameObject.Find("Sphere").GetComponent<snake_controller_level>().enabled = true;
                }
                
                
            }
            // Sets game time back to normal speed, so time-scaled movement runs from here.
            Time.timeScale = 1;
             


        }
        else if (secondsRemaining == 0)
        {
            textClock.text = "Go";
            

        }
        else
        {
            // This branch runs every frame of the count, so the zoom trigger is set on every call,
            // not once per second.
            textClock.transform.parent.GetComponent<Animator>().SetTrigger("zoom");
            textClock.text = "" + secondsRemaining;
           
        }
    }

	/// <summary>
	/// Re-enables the component and stamps the start time. allow must still be true for Update to
	/// tick.
	/// </summary>
	public void CountdownTimerReset(float delayInSeconds)
	{
        this.enabled = true;
		started_time  = current_time = gettimestamp();
		countdownTimerDuration = delayInSeconds;
		countdownTimerStartTime = gettimestamp();
	}
    


	private float CountdownTimerSecondsRemaining()
	{
        // Both values are seconds since midnight plus backup_time, so their difference is the
        // elapsed whole seconds.
        float time_diff = gettimestamp() - countdownTimerStartTime;
		timeLeft = countdownTimerDuration - time_diff;
        return timeLeft;
	}


    /// <summary>
    /// Pads to two digits, so 7 becomes "07".
    /// </summary>
    string LeadingZero(int n)
	{
		return n.ToString().PadLeft(2, '0');
	}

    /// <summary>
    /// Example: at 01:02:03 with backup_time 0, the result is 3600 + 120 + 3 = 3723.
    /// </summary>
    public int gettimestamp()
    {
        int time_in_hrs = System.DateTime.Now.Hour * 3600;
        int time_in_mins = System.DateTime.Now.Minute * 60;
        int time_in_secs = System.DateTime.Now.Second;
        int total_time = time_in_hrs + time_in_mins + time_in_secs + backup_time;
        return total_time;
    }
    public void recover_time()
    {
        // The current time is below the start time only after the clock wraps past midnight.
        if (started_time> current_time)
        {
            backup_time = backup_time + 86400;
            current_time = current_time + backup_time;
        }
        
    }

}
