/*
 * Sets the first four children to colour c, then white, then c again, at 0.5, 1 and 1.5 seconds
 * after start.
 */
using UnityEngine;

public class door_color_changing_effect : MonoBehaviour
{
    public Color c;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("blue", 0.5f);
        Invoke("white", 1f);
        Invoke("blue", 1.5f);
    }
    public void white()
    {
        for (int i = 0; i < 4; i++)
        {
            // Using .material gives each renderer its own material instance, so other objects that
            // share the material keep their colour.
            transform.GetChild(i).gameObject.GetComponent<Renderer>().material.color = Color.white;
        }
    }
    public void blue()
    {
        for (int i = 0; i < 4; i++)
        {
            transform.GetChild(i).gameObject.GetComponent<Renderer>().material.color = c;
        }
    }
    
}
