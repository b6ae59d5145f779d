using UnityEngine;
using UnityEngine.UI;

public class slither_ball_clr : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GameObject.Find("Color_Picker_Canvas").transform.GetChild(0).GetChild(PlayerPrefs.GetInt("snake_color")).GetComponent<snake_color_picker>().slither_balls_clr_change();
    }

    // Update is called once per frame
    void Update()
    {
     
    }
}
