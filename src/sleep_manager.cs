using UnityEngine;

public class sleep_manager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("game_resumed", 0);
        comman_script.isresumed = false;
        PlayerPrefs.SetInt("resume_score", 0);
        comman_script.user_used_reward = false;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
