/*
 * Each scene start applies the skybox at the saved index and saves the next one, cycling 0, 1, 2,
 * 3 and back to 0. A missing key reads as 0, and any other stored value changes nothing.
 */
using UnityEngine;

public class skybox_changer : MonoBehaviour
{
    public Material[] skies;
    // Start is called before the first frame update
    void Start()
    {

        int i = PlayerPrefs.GetInt("skybox_settings");

        if (i == 0)
        {
            RenderSettings.skybox = skies[i];
            i = i + 1;
            PlayerPrefs.SetInt("skybox_settings", i);
        }
        else if (i == 1)
        {
            RenderSettings.skybox = skies[i];
            i = i + 1;
            PlayerPrefs.SetInt("skybox_settings", i);
        }
        else if (i == 2)
        {
            RenderSettings.skybox = skies[i];
            i = i + 1;
            PlayerPrefs.SetInt("skybox_settings", i);
        }
        else if (i == 3)
        {
            RenderSettings.skybox = skies[i];
            // Wraps to 0 after the fourth sky.
            i = 0;
            PlayerPrefs.SetInt("skybox_settings", i);
        }
    }
}
