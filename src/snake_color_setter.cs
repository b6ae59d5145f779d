using UnityEngine;
using UnityEngine.UI;

public class snake_color_setter : MonoBehaviour
{
    int i;
    Color c;
    // Start is called before the first frame update
    void Start()
    {
       
    }

}
