using UnityEngine;

public class slither_head_selector : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int v = PlayerPrefs.GetInt("slither_head");
        if (comman_script.isresumed)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, 6.45f);

            if (v > 2)
            {
                v--;
            }
        }
        PlayerPrefs.SetInt("slither_head", v);
        if (v == 0)
        {
            v = v + 2;
            PlayerPrefs.SetInt("slither_head", v);

        }
        if (v == 2)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = v + 1;
            PlayerPrefs.SetInt("slither_head", v);

        }
        else if (v == 3)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = v + 1; PlayerPrefs.SetInt("slither_head", v);
        }
        else if (v == 4)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = v + 1; PlayerPrefs.SetInt("slither_head", v);
        }
        else if (v == 5)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = v + 1; PlayerPrefs.SetInt("slither_head", v);
        }
        else if (v == 6)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = v + 1; PlayerPrefs.SetInt("slither_head", v);
        }
        else if (v == 7)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = v + 1; PlayerPrefs.SetInt("slither_head", v);
        }
        else if (v == 8)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = v + 1; PlayerPrefs.SetInt("slither_head", v);
        }
        else if (v == 9)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = v + 1; PlayerPrefs.SetInt("slither_head", v);
        }
        else if (v == 10)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = v + 1; PlayerPrefs.SetInt("slither_head", v);
        }
        else if (v == 11)
        {
            transform.GetChild(v).gameObject.SetActive(true);
            v = 0; PlayerPrefs.SetInt("slither_head", v);
        }
    }


  }
