using UnityEngine;

public class start_cyl1_color_changer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Renderer>().material = GameObject.Find("white_main_block_l").transform.GetChild(0).gameObject.GetComponent<Renderer>().material;

    }




}
