/*
 * Checks level selection, unlocking and the per-level progress entries. LevelButton builds buttons
 * that carry a LevelManager, and the saved "Level" PlayerPrefs value decides which buttons show
 * their lock and which LoadLevel calls build a scene. A second test drives LevelManager.Upgrade
 * and GotoNext. A third builds Entry objects whose level_page_percenatge component reads the saved
 * mode and amount keys. Each test registers scenes with EngineHost, records built scene names
 * through SceneBuilder, and runs Frame so components run before the asserts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : SceneTest
{
    /// <summary>
    /// Children are added in a fixed order: label at index 0 holding the number, stars at 1 and
    /// lock at 2; the test reads the lock as GetChild(2), so this order must be kept.
    /// </summary>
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
        // Build indices follow this order (Home 0, Levels 1, level1 2, level2 3), which is why the
        // last assert expects loadedLevel 3 after level2 loads.
        EngineHost.SetScenes("Home", "Levels", "level1", "level2", "level3");
        string built = null;
        // Captures the name of any scene the loader builds; if it stays null, no load happened.
        EngineHost.SceneBuilder = name => built = name;
        // Per the asserts, a saved Level of 1 leaves button 2 unlocked with its lock hidden and
        // button 3 locked.
        PlayerPrefs.SetInt("Level", 1);
        Add<AudioManager>("AudioManager");
        var two = LevelButton(2);
        var three = LevelButton(3);
        EngineHost.Frame();
        Assert.False(two.transform.GetChild(2).gameObject.activeSelf);
        Assert.True(three.transform.GetChild(2).gameObject.activeSelf);

        // A locked level must not load: a full frame passes and nothing is built.
        three.LoadLevel();
        EngineHost.Frame();
        Assert.Null(built);

        two.LoadLevel();
        EngineHost.Frame();
        Assert.Equal("level2", built);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void Upgrade_unlocks_the_next_level_only_from_the_highest_and_GotoNext_goes_on_through_RateUs()
    {
        // Per these asserts, with saved Level 2, upgrading from level 1 leaves reachableLevel at
        // 3, while upgrading from level 3 raises it to 4.
        PlayerPrefs.SetInt("Level", 2);
        LevelManager.CurruntLevel = 1;
        LevelManager.Upgrade();
        Assert.Equal(3, LevelManager.reachableLevel());
        LevelManager.CurruntLevel = 3;
        LevelManager.Upgrade();
        Assert.Equal(4, LevelManager.reachableLevel());

        EngineHost.SetScenes("Home", "level3", "level4");
        string built = null;
        EngineHost.SceneBuilder = name => built = name;
        // The current scene is index 1 (level3), so GotoNext is expected to build level4; it
        // passes through the Rate_Canvas with Animator and RateUs, so that object must exist, and
        // Rated is preset before the call.
        Application.loadedLevel = 1;
        PlayerPrefs.SetInt("Rated", 5);
        Obj("Rate_Canvas", null, typeof(Animator), typeof(RateUs));
        LevelManager.GotoNext();
        EngineHost.Frame();
        Assert.Equal("level4", built);
    }

    /// <summary>
    /// Saves the mode and amount keys for level n, then builds the child paths
    /// level_page_percenatge fills; the "-" text and 0.3 bar fill are what an entry keeps when the
    /// component leaves them alone.
    /// </summary>
    static GameObject Entry(int n, int mode, int amount)
    {
        PlayerPrefs.SetInt("level" + n + "mode", mode);
        PlayerPrefs.SetInt("level" + n + "amount", amount);
        var e = new GameObject("entry");
        Add<Text>("level_info", e.transform).text = "level" + n;
        Add<Text>("complete_percentage", e.transform).text = "-";
        Add<Image>("bar", Obj("per_fill_parent", e.transform).transform).fillAmount = 0.3f;
        Obj("completed_txt", e.transform).transform.localScale = Vector3.zero;
        Add<Text>("slither_ball_availed", Obj("parent", e.transform).transform);
        e.AddComponent<level_page_percenatge>();
        return e;
    }

    [Fact]
    public void Level_entries_show_the_saved_percentage_bar_and_ball_count()
    {
        // Cases traced by the asserts: mode 0 clears the text and empties the bar; mode 60 gives
        // "60%" and 0.6; mode 50 gives "50%" but keeps the preset 0.3 bar; mode 100 keeps "-",
        // fills the bar and scales completed_txt to one. The ball count echoes the amount key
        // every time.
        var entries = new[] { Entry(1, 0, 0), Entry(2, 60, 7), Entry(3, 50, 2), Entry(4, 100, 9) };
        EngineHost.Frame();
        string T(GameObject e, string path) => e.transform.Find(path).GetComponent<Text>().text;
        Assert.Equal(new[] { "", "60%", "50%", "-" }, entries.Select(e => T(e, "complete_percentage")));
        Assert.Equal(new[] { 0f, 0.6f, 0.3f, 1f }, entries.Select(e => e.transform.Find("per_fill_parent/bar").GetComponent<Image>().fillAmount));
        Assert.Equal(new[] { "0", "7", "2", "9" }, entries.Select(e => T(e, "parent/slither_ball_availed")));
        Assert.Equal(Vector3.one, entries[3].transform.Find("completed_txt").localScale);
    }
}
