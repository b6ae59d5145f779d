/*
 * Activates one head child on each scene start, rotating through children 2 to 11 using the saved
 * slither_head value. Each start enables child head and saves head + 1, wrapping to 0 after 11. A
 * stored 0 is turned into 2, so children 0 and 1 are never shown. On a resumed game the object
 * moves to z 6.45 and the value steps back by one, so the head from the last run appears again.
 */
using UnityEngine;

public class slither_head_selector : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int head = PlayerPrefs.GetInt("slither_head");
        if (comman_script.isresumed)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, 6.45f);

            // Values of 2 or less are not stepped back, so after a wrap to 0 a resumed game
            // restarts from child 2.
            if (head > 2)
            {
                head--;
            }
        }
        PlayerPrefs.SetInt("slither_head", head);
        if (head == 0)
        {
            head = head + 2;
            PlayerPrefs.SetInt("slither_head", head);

        }
        // A saved 1 matches no branch and leaves every head inactive.
        if (head == 2)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            head = head + 1;
            PlayerPrefs.SetInt("slither_head", head);

        }
        else if (head == 3)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            head = head + 1; PlayerPrefs.SetInt("slither_head", head);
        }
        else if (head == 4)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            head = head + 1; PlayerPrefs.SetInt("slither_head", head);
        }
        else if (head == 5)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            head = head + 1; PlayerPrefs.SetInt("slither_head", head);
        }
        else if (head == 6)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            head = head + 1; PlayerPrefs.SetInt("slither_head", head);
        }
        else if (head == 7)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            head = head + 1; PlayerPrefs.SetInt("slither_head", head);
        }
        else if (head == 8)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            head = head + 1; PlayerPrefs.SetInt("slither_head", head);
        }
        else if (head == 9)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            head = head + 1; PlayerPrefs.SetInt("slither_head", head);
        }
        else if (head == 10)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            head = head + 1; PlayerPrefs.SetInt("slither_head", head);
        }
        else if (head == 11)
        {
            transform.GetChild(head).gameObject.SetActive(true);
            // After child 11 the value wraps to 0, and the next start maps it to 2.
            head = 0; PlayerPrefs.SetInt("slither_head", head);
        }
    }


  }
