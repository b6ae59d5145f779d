/*
 * Handles one level-select button and the saved unlock progress. The PlayerPrefs key Level stores
 * the highest unlocked level minus one, so a new save unlocks only level 1. The button reads its
 * number from child 0's text and hides child 2 once that level is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

    public static int CurruntLevel = 1;

    static int total = 10;

    public Text label;

    void Start()
    {
        label = transform.GetChild(0).GetComponent<Text>();

        // total only grows: it starts at 10 and rises to the highest button number seen.
        if (int.Parse(label.text) > total)
        {
            total = int.Parse(label.text);
        }
        if (GetState())
        {
            transform.GetChild(2).gameObject.SetActive(false);
        }
    }

    public static void Upgrade()
    {
        // Unlocks the next level only when the current one is the highest unlocked. For example,
        // with Level = 2 stored, finishing level 3 stores 3 and unlocks 4, while replaying level 1
        // changes nothing.
        if (CurruntLevel >= reachableLevel())
        {
            setReachable(CurruntLevel + 1);
        }
    }

    public static void GotoNext()
    {
        FindObjectOfType<RateUs>().AddRate();
    }

    public void LoadLevel()
    {
        AudioManager.Tap();
        CurruntLevel = int.Parse(label.text);
        if (CurruntLevel <= reachableLevel())
        {
            // Scenes must be named "level" followed by the number, such as level3.
            Application.LoadLevel("level" + CurruntLevel);
        }
    }

    public bool GetState()
    {
        return int.Parse(label.text) <= reachableLevel();
    }

    public static int reachableLevel()
    {
        return PlayerPrefs.GetInt("Level") + 1;
    }

    public static void setReachable(int i)
    {
        PlayerPrefs.SetInt("Level", i - 1);
    }

    public static int Total()
    {
        return total;
    }
}
