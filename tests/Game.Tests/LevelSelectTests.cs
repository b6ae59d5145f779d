using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : SceneTest
{
    static LevelManager LevelButton(int number)
    {
        var button = new GameObject("level_" + number);
        var label = new GameObject("label").AddComponent<Text>();
        label.text = number.ToString();
        label.transform.parent = button.transform;
        new GameObject("stars").transform.parent = button.transform;
        new GameObject("lock").transform.parent = button.transform;
        return button.AddComponent<LevelManager>();
    }

    [Fact]
    public void Buttons_show_their_lock_until_reachable_and_load_only_unlocked_levels()
    {
        EngineHost.SetScenes("Home", "Levels", "level1", "level2", "level3");
        string built = null;
        EngineHost.SceneBuilder = name => built = name;
        PlayerPrefs.SetInt("Level", 1);
        Add<AudioManager>("AudioManager");
        var two = LevelButton(2);
        var three = LevelButton(3);
        EngineHost.Frame();
        Assert.False(two.transform.GetChild(2).gameObject.activeSelf);
        Assert.True(three.transform.GetChild(2).gameObject.activeSelf);

        three.LoadLevel();
        EngineHost.Frame();
        Assert.Null(built);

        two.LoadLevel();
        EngineHost.Frame();
        Assert.Equal("level2", built);
        Assert.Equal(3, Application.loadedLevel);
    }
}
