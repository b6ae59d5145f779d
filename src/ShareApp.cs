/*
 * Menu buttons. shareText plays the tap sound and, 0.2 s later, sends a text/plain share holding
 * the subject and a store link built from the app identifier; the share is an Android send intent
 * started on Unity's current activity. Play and PlayFast set the static fast flag and load Game.
 * Rate opens the store page.
 */
using UnityEngine;

public class ShareApp : MonoBehaviour 
{
    public static bool fast;
    public string subject;
    private string body;

    void Awake()
    {
        // Built in Awake, when Application.identifier can be read at run time.
        body = "Downlod from https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en";
    }

    public void shareText()
    {
        AudioManager.Tap();
        Invoke("late_share_text", 0.2f);
    }

    public void late_share_text()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // The action and both extra keys are the Intent class's static constants, read through the
        // Java class object.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void Play()
    {
        fast = false;
        Application.LoadLevel("Game");
    }    
    public void PlayFast()
    {
        fast = true;
        Application.LoadLevel("Game");
    }
	
	public void Rate()
	{
        GameObject.Find("tap_sound").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en");
    }
}
