/*
 * Shows the rate prompt on a growing interval of Show calls while feedback is 0. Rating or Never
 * sets feedback to 1, so it is not shown again.
 */
using UnityEngine;

public class Rate : MonoBehaviour
{
    public static int count, axel;
    static Rate me;

    void Start()
    {
        me = this;
    }

    private void Update()
    {
        if (active && Input.GetKeyDown(KeyCode.Escape))
        {
            
        }
    }

    bool active;
    public void Show()
    {       
        count++;

        if (PlayerPrefs.GetInt("feedback") == 0 && count == 3)
        {
            GetComponent<Animator>().SetTrigger("show");
            active = true;
            axel += 1;
            // count restarts at -axel, so each gap grows by one: the prompt shows on call 3, then
            // after 4 more calls (count -1 to 3), then after 5 more.
            count = -axel;
        }
        else
            cancel();
    }
    public void rate()
    {
        AudioManager.Tap();
        // The store page opens 0.2 s after the tap sound, through late_rate.
        Invoke("late_rate", 0.2f);
    }
    public void late_rate()
    {
        GameObject.Find("Rate_Canvas").GetComponent<Canvas>().enabled = false;
        PlayerPrefs.SetInt("feedback", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en");
    }
    public void cancel()
    {
        
    }
    public void Never()
    {
        PlayerPrefs.SetInt("feedback", 1);
    }
}
