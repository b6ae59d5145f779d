/*
 * When F1 is pressed, picks the first unused numbered file name, captures the screen under that
 * name, and builds a platform-dependent image path.
 */
using UnityEngine;

using System.IO;
using System;

public class TakeScreenshot : MonoBehaviour
{
    private int screenshotCount;
    private string imagePath;
    // Update is called once per frame

    void Update()
    {
        if (Input.GetKeyDown("f1"))
        {

            string filename;
            // screenshotCount starts at 0, so the first capture is screenshot1.png. Numbers whose
            // files already exist relative to the working directory are skipped.
            do
            {
                screenshotCount += 1;
                filename = "screenshot" + screenshotCount + ".png";
            }
            while (File.Exists(filename));

            ScreenCapture.CaptureScreenshot(filename);

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                imagePath = Application.persistentDataPath;
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                imagePath = Application.dataPath;
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                imagePath = Application.dataPath;
                // In the editor, dataPath ends in /Assets, so removing that segment leaves the
                // project folder.
                imagePath = imagePath.Replace("/Assets", "");
            }
            imagePath = imagePath + "/" + filename;

        }
    }
    
    
}
