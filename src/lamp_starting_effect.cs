/*
 * Flickers the child LightShape at Start using chained Invoke calls: on, then off after 0.05
 * seconds, then back on one second later.
 */
using UnityEngine;

public class lamp_starting_effect : MonoBehaviour
{
    public GameObject light;
    void Start()
    {
        light = transform.Find("LightShape").gameObject;
        light.SetActive(true);
        Invoke("lamp_start",0.05f);
    }

    void Update()
    {
        
    }
    public void lamp_start()
    {
        light.SetActive(false);
        Invoke("lamp_start_again",1f);

    }
    public void lamp_start_again()
    {
        light.SetActive(true);
    }
}
