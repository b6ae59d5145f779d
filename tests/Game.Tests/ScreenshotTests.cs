/*
 * Checks that pressing F1 saves a screenshot under the lowest number not yet taken by a file. The
 * test runs in a temporary working directory, then restores the old directory and deletes the
 * temporary one.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenshotTests : SceneTest
{
    [Fact]
    public void F1_captures_the_first_unused_screenshot_number()
    {
        string home = Directory.GetCurrentDirectory();
        string dir = Directory.CreateTempSubdirectory("shots").FullName;
        try
        {
            Directory.SetCurrentDirectory(dir);
            // An existing screenshot2.png forces the second press to skip to 3. Three files in all
            // shows that 2 was not rewritten.
            File.WriteAllText("screenshot2.png", "");
            Add<TakeScreenshot>("shooter");
            // A frame with no key press writes nothing.
            EngineHost.Frame();
            Assert.Empty(Directory.GetFiles(dir, "screenshot1*"));
            for (int i = 0; i < 2; i++) { EngineHost.PressKey(KeyCode.F1); EngineHost.Frame(); }
            Assert.True(File.Exists("screenshot1.png"));
            Assert.True(File.Exists("screenshot3.png"));
            Assert.Equal(3, Directory.GetFiles(dir).Length);
        }
        finally
        {
            Directory.SetCurrentDirectory(home);
            Directory.Delete(dir, true);
        }
    }
}
