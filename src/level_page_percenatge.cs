/*
 * Fills a level-select entry from PlayerPrefs, using the text of the child level_info as the key
 * prefix. That name plus "mode" holds the completion percentage, and the name plus "amount" holds
 * the collected ball count. Start runs both setters once, and children are looked up by name on
 * every access.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_page_percenatge : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        percentage_allot();
        ball_count_alloted();
    }
    public void percentage_allot()
    {
        string level_name = transform.Find("level_info").GetComponent<Text>().text;
        // A mode of 0, which is also what a missing key returns, clears the percentage label and
        // empties the fill bar.
        if (PlayerPrefs.GetInt(level_name + "mode") == 0)
        {
            transform.Find("complete_percentage").GetComponent<Text>().text = string.Empty;
            transform.Find("per_fill_parent").transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
        }
        else if (PlayerPrefs.GetInt(level_name + "mode") == 100)
        {

            // At 100, the completed_txt child is shown by scaling it to one and the bar is filled;
            // the percentage label is not touched.
            transform.Find("completed_txt").transform.localScale = Vector3.one;
            transform.Find("per_fill_parent").transform.GetChild(0).GetComponent<Image>().fillAmount = 1f;
        }
        else
        {
            // Any other mode is written as text with a percent sign, for example 40 becomes "40%".
            transform.Find("complete_percentage").GetComponent<Text>().text = PlayerPrefs.GetInt(level_name + "mode").ToString()+"%";
            // Only 20, 40, 60 and 80 set the bar, for example 60 gives 0.6; any other value leaves
            // the fill as it was.
            switch (PlayerPrefs.GetInt(level_name+"mode"))
            {
                case 20:
                    transform.Find("per_fill_parent").transform.GetChild(0).GetComponent<Image>().fillAmount = 0.2F;
                    break;
                case 40:
                    transform.Find("per_fill_parent").transform.GetChild(0).GetComponent<Image>().fillAmount = 0.4F;
                    break;
                case 60:
                    transform.Find("per_fill_parent").transform.GetChild(0).GetComponent<Image>().fillAmount = 0.6F;
                    break;
                case 80:
                    transform.Find("per_fill_parent").transform.GetChild(0).GetComponent<Image>().fillAmount = 0.8F;
                    break;
            }

        }
    }
    public void ball_count_alloted()
    {
        string level_name = transform.Find("level_info").GetComponent<Text>().text;
        // GetInt returns 0 for a missing key, so a level with no saved count shows 0.
        if (PlayerPrefs.GetInt(level_name + "amount") == 0)
        {
            transform.Find("parent").Find("slither_ball_availed").GetComponent<Text>().text = 0.ToString();
        }
        else
        {
            transform.Find("parent").Find("slither_ball_availed").GetComponent<Text>().text = PlayerPrefs.GetInt(level_name + "amount").ToString();

        }
    }
}
