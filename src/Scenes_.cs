using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class script_adder : MonoBehaviour 
{
	public GameObject[] myobjects;

	void Start()
	{
        Invoke("enable", 1.1f);
    }
	
    public void enable()
	{
        foreach (GameObject myobject in myobjects)
            myobject.SetActive(true);
        GameObject.Find("MultipurposeCameraRig").GetComponent<follow_player>().enabled = true;
    }

}
public class object_enabler : MonoBehaviour 
{
	public GameObject[] myobjects;

	void Start()
	{
        Invoke("enable", 2f);
    }
	
    public void enable()
	{
        foreach (GameObject myobject in myobjects)
            myobject.SetActive(true);
        GameObject.Find("MultipurposeCameraRig").GetComponent<follow_player>().enabled = true;
    }

}
public class floor_ref : MonoBehaviour 
{
	public GameObject block_prefab;

	void Start()
	{
        Time.timeScale = 1;
    }

    public void Update2()
    {
        Vector3 scaler = transform.localScale;
        scaler.z += block_ref.deltatime;
        transform.localScale = scaler;
    }

	public void regenerate()
	{
		block_prefab = Resources.Load<GameObject>("floor_ref");
        GameObject newblock = Instantiate(block_prefab);
        newblock.transform.localScale = Vector3.one;
        Vector3 block_position = transform.Find("pos").transform.position;

        if (!block_ref.toggle)
        {
			block_position.z -= 1.5f;
			block_position.x += 1.5f;
			newblock.transform.position = block_position;
			newblock.transform.eulerAngles =new Vector3(0,90,0);
        }
        else
        {
			block_position.x -= 1.5f;
			block_position.z += 1.5f;
			newblock.transform.position = block_position;
			newblock.transform.eulerAngles = new Vector3(0, 0, 0);
        }		
		newblock.AddComponent<floor_ref>();
        Destroy(GetComponent<floor_ref>(),1);
    }

}
public class LoadManager : MonoBehaviour 

{
    public string levelName;

    public static LoadManager me;
    void Awake()
    {
        me = this;
    }
	
    public void StartLoading(string lvl)
    {
        levelName = lvl;

        GameObject.Find("Loading_Canvas").GetComponent<Canvas>().enabled = true;

        StartCoroutine("load");
    }

    AsyncOperation async;
    IEnumerator load()
    {
        async = Application.LoadLevelAsync(levelName);
        async.allowSceneActivation = true;

        yield return new WaitForSeconds(0.01f);

        me = null;
        yield return async;
    }

}
public class pos_follower : MonoBehaviour 
{
	public GameObject pos;

	void Start()
	{

	}

	void Update()
	{
        Vector3 pos_ = pos.transform.position;
        transform.position = new Vector3(pos_.x,8.46f,8.46f);
    }

}
public class follow_snake : MonoBehaviour 
{
	public GameObject snake;

	void Start()
	{
        snake = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        Vector3 pos = snake.transform.position;
        pos.z--;
        transform.position = pos;
    }
}
public class Exit_Manager : MonoBehaviour 
{
	void Start()
	{
        Time.timeScale = 1;
    }
	
	void Update()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameObject.Find("Rate_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
            {
                if (GameObject.Find("Rate_Canvas").transform.GetChild(0).gameObject.transform.localScale == Vector3.one)
                {

                    if (!FindObjectOfType<RateUs>().wait_till_close)
                    {
                        FindObjectOfType<RateUs>().Cancel();
                    }
                    FindObjectOfType<RateUs>().wait_till_close = true;
                }
            }
			else if (GameObject.Find("Mode_Canvas") != null)
            {
                if (GameObject.Find("Mode_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
                {
                    GameObject.Find("Mode_Canvas").gameObject.SetActive(false);
                }
            }
            else if (!GameObject.Find("Exit_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                GameObject.Find("Exit_Canvas").GetComponent<Canvas>().enabled = true;
            }
            else if (GameObject.Find("Exit_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
            {
                Application.Quit();
            }
        }
    }

}
public class exit_level_endless : MonoBehaviour 
{

	void Awake()
	{
        FindObjectOfType<wait_script>().change_text();
    }
	

	void Update()
	{
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameObject.Find("Watch_video_Canvas") != null && GameObject.Find("Watch_video_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
            {
                GameObject.Find("Watch_video_Canvas").GetComponent<Canvas>().enabled = false;
            }                
			else if (GameObject.Find("Resume_Game_Canvas") != null && GameObject.Find("Resume_Game_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                GameObject.Find("Resume_Game_Canvas").GetComponent<Canvas>().enabled = false;
                GameObject.Find("GameOver_Canvas").GetComponent<Animator>().SetTrigger("play");
            }
			else if (GameObject.Find("GameOver_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                Application.LoadLevel("Home");
            }
			else if (GameObject.Find("Level_Complete_Canvas") != null && GameObject.Find("Level_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                Application.LoadLevel("Home");
            }
			else if (GameObject.Find("Game_Complete_Canvas") != null && GameObject.Find("Game_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                Application.LoadLevel("Home");
            }	
			else if (GameObject.Find("Game_Complete_Canvas") != null && GameObject.Find("Game_Complete_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                Application.LoadLevel("Home");
            }	
			else if (GameObject.Find("Color_Picker_Canvas") != null && GameObject.Find("Color_Picker_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                GameObject.Find("Color_Picker_Canvas").GetComponent<Canvas>().enabled = false;
            }
			else if (!GameObject.Find("Pause_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
				if (!GameObject.Find("wait_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
				{
                    snake_controller_level.pause_status = true;
                    snake_controller.pause_status = true;
                    snake_controller.locked = true;
                    snake_controller_level.locked = true;

                    if (GameObject.Find("Sphere") != null)
                    {
                        if (GameObject.Find("Sphere").GetComponent<snake_controller>() != null)
                        {
                            GameObject.Find("Sphere").GetComponent<snake_controller>().enabled = false;
                        }
                        if (GameObject.Find("Sphere").GetComponent<snake_controller_level>() != null)
                        {
                            GameObject.Find("Sphere").GetComponent<snake_controller_level>().enabled = false;
                        }
                    }
                    GameObject.Find("Pause_Canvas").GetComponent<Animator>().SetTrigger("play");
                    GameObject.Find("bg_sound").GetComponent<AudioSource>().Pause();
                }
			}
			else if (GameObject.Find("Pause_Canvas").GetComponent<Canvas>().isActiveAndEnabled)
			{
                FindObjectOfType<wait_script>().change_text();
                GameObject.Find("Pause_Canvas").GetComponent<Animator>().SetTrigger("stop");
                GameObject.Find("wait_Canvas").GetComponent<Canvas>().enabled = true;
            }

		}
    }

}
public class follow_player : MonoBehaviour 
{
	public bool allow;
	public Transform target;
	public float smoothSpeed = 0.125f;
	public float FollowSpeed = 2f;

	void Update()
	{
		if(target != null && allow)
		{
			Vector3 desiredPosition = target.position;
		transform.position = Vector3.Slerp(transform.position, desiredPosition, FollowSpeed * Time.deltaTime);
		}
	}
}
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
            count = -axel;
        }
        else
            cancel();
    }
    public void rate()
    {
        AudioManager.Tap();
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
public class path_destroyer : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Contains("Cube"))
        {
            if (other.gameObject.transform.parent != null)
            {
                Destroy(other.gameObject.transform.parent.gameObject);
            }
        }
        else if (other.gameObject.tag != "Player")
            Destroy(other.gameObject);
    }
}
public class ShareApp : MonoBehaviour 
{
    public static bool fast;
    public string subject;
    private string body;

    void Awake()
    {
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
