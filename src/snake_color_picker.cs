/*
 * Colour swatch on the picker grid. Start shows the selection mark, the first child, on the swatch
 * matching the saved snake_color. color_picker moves the mark to this swatch, saves its index and
 * tints every Player-tagged renderer with this swatch's Image colour. slither_balls_clr_change
 * tints the first child of each ref_collider object the same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class snake_color_picker : MonoBehaviour
{
    int i;
    // Start is called before the first frame update
    void Start()
    {
        i = PlayerPrefs.GetInt("snake_color");
        for (int v = 0; v < GameObject.Find("Color_Picker_Canvas").transform.GetChild(0).transform.childCount; v++)
        {
            if (i == v)
            {
                GameObject.Find("Color_Picker_Canvas").transform.GetChild(0).transform.GetChild(v).transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }
    public void color_picker()
    {
        AudioManager.Tap();
        for (int v = 0; v < transform.parent.childCount; v++)
        {

            transform.parent.transform.GetChild(v).transform.GetChild(0).gameObject.SetActive(false);



        }
        transform.GetChild(0).gameObject.SetActive(true);
        // Swatches are named from 1, so a swatch named 3 saves index 2; a name that is not a
        // number makes int.Parse throw.
        PlayerPrefs.SetInt("snake_color", int.Parse(this.gameObject.name) - 1);

        GameObject[] slither_head = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject g in slither_head)
        {

            if (g.GetComponent<snake_gen_color>() != null)
            {
                // The material stored by snake_gen_color is restored first, so the tint lands on
                // it rather than on the temporary emissive one.
                g.GetComponent<Renderer>().material = g.GetComponent<snake_gen_color>().store;
            }
            g.GetComponent<Renderer>().material.color = gameObject.GetComponent<Image>().color;
        }

        slither_balls_clr_change();
    }

    public void slither_balls_clr_change()
    {
        GameObject[] slither_balls = GameObject.FindGameObjectsWithTag("ref_collider");
       
        foreach (GameObject g in slither_balls)
        {
            if (g.GetComponent<snake_gen_color>() != null)
            {
                g.GetComponent<Renderer>().material = g.GetComponent<snake_gen_color>().store;
            }

            g.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color = gameObject.GetComponent<Image>().color;
        }
    }
}
