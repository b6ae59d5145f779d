using UnityEngine;

public class start_cyl_color_changer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Renderer>().material = GameObject.Find("main_block").transform.GetChild(0).gameObject.GetComponent<Renderer>().material;
    }

}
