/*
 * Checks the colour and material components. The snake colour picker marks the saved choice, and a
 * tap saves it and paints the snake and balls. Level scenery takes a theme step, seeded random
 * colours and borrowed materials. The skybox advances once per start and wraps. Timed effects
 * blink, swap and flash. Renderers get their own material so the tests can tell a per-renderer
 * copy from a shared one. Seeded Random calls are repeated in the test to predict what each
 * component draws.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ThemeTests : SceneTest
{
    /// <summary>
    /// Each renderer gets its own material and a tag, since the pickers choose what to paint by
    /// tag.
    /// </summary>
    static Renderer Rend(string name, Transform parent = null, string tag = "Untagged")
    {
        var r = Add<MeshRenderer>(name, parent);
        r.material = new Material();
        r.tag = tag;
        return r;
    }
    static Color C(float r, float g, float b) => new Color(r, g, b, 1);

    [Fact]
    public void Picker_marks_the_saved_colour_and_a_tap_saves_and_paints_snake_and_balls()
    {
        SoundManager.fx_allowed = true;
        // A saved 2 should tick the third button at start.
        PlayerPrefs.SetInt("snake_color", 2);
        Add<AudioManager>("AudioManager");
        var colors = Obj("colors", Obj("Color_Picker_Canvas", null, typeof(Canvas)).transform).transform;
        var buttons = new Button[3];
        for (int n = 0; n < 3; n++)
        {
            var b = Obj((n + 1).ToString(), colors, typeof(Image), typeof(Button));
            // The button colours are (0, 0, 1), (0, 0.5, 1) and (0, 1, 1), read from each Image.
            b.GetComponent<Image>().color = C(0, n / 2f, 1);
            Obj("tick", b.transform).SetActive(false);
            var picker = b.AddComponent<snake_color_picker>();
            (buttons[n] = b.GetComponent<Button>()).onClick.AddListener(picker.color_picker);
        }
        var head = Rend("head", null, "Player");
        var tail = Rend("tail", null, "Player");
        var tail_mat = tail.material;
        // A part with snake_gen_color shows the red_emmisive material at double scale after one
        // frame.
        tail.gameObject.AddComponent<snake_gen_color>();
        var ball = Rend("ball", null, "ref_collider");
        ball.gameObject.AddComponent<snake_gen_color>();
        var ball_skin = Rend("skin", ball.transform);
        // One digit per button: 1 when its tick child is active.
        string Ticks() => string.Concat(colors.Cast<Transform>().Select(b => b.GetChild(0).gameObject.activeSelf ? 1 : 0));
        EngineHost.Frame(0.1f);
        Assert.Equal("001", Ticks());
        Assert.Equal("red_emmisive", tail.sharedMaterial.name);   // the new part flashes
        Assert.Equal(Vector3.one * 2, tail.transform.localScale);

        // Tapping the second button moves the tick, saves 1, ends the flash on the tail's own
        // material, and paints the Player renderers and the ball's child with (0, 0.5, 1).
        buttons[1].onClick.Invoke();
        Assert.Equal("010", Ticks());
        Assert.Equal(1, PlayerPrefs.GetInt("snake_color"));
        Assert.Same(tail_mat, tail.material);             // the flash ends on the part's own material
        Assert.All(new[] { head, tail, ball_skin }, r => Assert.Equal(C(0, 0.5f, 1), r.material.color));

        // a ball that comes later takes the chosen picker's colour at its start
        var late = Rend("skin", Rend("late", null, "ref_collider").transform);
        late.transform.parent.gameObject.AddComponent<slither_ball_clr>();
        EngineHost.Frame(0.1f);
        Assert.Equal(colors.GetChild(1).GetComponent<Image>().color, late.material.color);
    }

    [Fact]
    public void Level_scenery_takes_the_theme_the_picker_steps_to_and_random_colours_per_object()
    {
        comman_script.isresumed = false;
        // The saved theme of 3 is expected to be stored as 4 after one frame. One frame later the
        // first block turns from white to right_left_colors[3].
        PlayerPrefs.SetInt("color", 3);
        var theme = Add<color_picker>("color");
        theme.right_left_colors = new[] { C(0, 0, 0), C(.1f, 0, 0), C(.2f, 0, 0), C(.3f, 0, 0) };
        theme.tree_color = new[] { C(0, 1, 0), C(0, .5f, 0), C(0, .2f, 0) };
        var leaf = new Material();
        var trees = new[] { Rend("tree"), Rend("tree") };
        foreach (var t in trees) { t.sharedMaterial = leaf; t.gameObject.AddComponent<tree_color_changer>(); }
        var clock = Rend("clock").gameObject.AddComponent<clock_random_color_picker>();
        clock.colors = new[] { Color.red, Color.blue };
        var sparks = Obj("sparks", null, typeof(ParticleSystem)).AddComponent<slither_particles_color_control>();
        sparks.mycolors = new[] { Color.red, Color.green, Color.blue, Color.cyan };
        var first_child = Rend("cube", Obj("first_block", null, typeof(color_changer_first_block)).transform);
        var main_child = Rend("c", Obj("main_block").transform);
        var white_child = Rend("c", Obj("white_main_block_l").transform);
        var cyl = Rend("cyl"); cyl.gameObject.AddComponent<start_cyl_color_changer>();
        var cyl1 = Rend("cyl1"); cyl1.gameObject.AddComponent<start_cyl1_color_changer>();
        var skin = new Material();
        // material_apply looks up the material registered under this name.
        EngineHost.Register("skin", skin);
        var applied = Obj("applied");
        applied.SetActive(false);
        var applied_child = Rend("c", applied.transform);
        applied.AddComponent<material_apply>().material_name = "skin";
        applied.SetActive(true);

        Random.InitState(5);
        // The predicted draws must match the order the components draw in: two tree colours, one
        // clock colour, then one particle colour.
        int[] draws = { Random.Range(0, 3), Random.Range(0, 3), Random.Range(0, 2), Random.Range(0, 4) };
        Random.InitState(5);
        EngineHost.Frame(0.05f);
        Assert.Equal(4, PlayerPrefs.GetInt("color"));
        Assert.Equal(new[] { draws[0], draws[1] }.Select(d => theme.tree_color[d]), trees.Select(t => t.material.color));
        Assert.Equal(clock.colors[draws[2]], clock.GetComponent<Renderer>().material.color);
        Assert.Equal(sparks.mycolors[draws[3]], sparks.GetComponent<ParticleSystem>().startColor);
        // Each start cylinder takes the material of the child under main_block or
        // white_main_block_l.
        Assert.Same(main_child.material, cyl.sharedMaterial);
        Assert.Same(white_child.material, cyl1.sharedMaterial);
        Assert.Same(skin, applied_child.sharedMaterial);
        Assert.Equal(Color.white, first_child.material.color);
        EngineHost.Frame(0.1f);
        Assert.Equal(C(.3f, 0, 0), first_child.material.color);
    }

    [Fact]
    public void Skybox_steps_through_four_skies_one_per_start_and_wraps()
    {
        var skies = new[] { new Material(), new Material(), new Material(), new Material() };
        // A fresh sky object starts each round. Five starts give skies 0, 1, 2, 3 and 0, and the
        // saved value is then 1.
        foreach (int n in new[] { 0, 1, 2, 3, 0 })
        {
            var sky = Obj("sky");
            sky.AddComponent<skybox_changer>().skies = skies;
            EngineHost.Frame();
            Assert.Same(skies[n], RenderSettings.skybox);
            Object.Destroy(sky);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("skybox_settings"));
    }

    [Fact]
    public void Timed_colours_door_blinks_lerp_swaps_every_two_seconds_and_flash_ends()
    {
        var wall = Rend("wall");
        var door = Obj("door");
        door.SetActive(false);
        // The panels share the wall's material, so colouring one copy must leave the wall white.
        for (int n = 0; n < 4; n++) Rend("panel", door.transform).sharedMaterial = wall.sharedMaterial;
        door.AddComponent<door_color_changing_effect>().c = Color.blue;
        door.SetActive(true);
        var lerp = Rend("lerp").gameObject.AddComponent<ColorLerp>();
        lerp.mat1 = new Material(); lerp.mat2 = new Material();
        var part = Rend("part");
        var own = part.material;
        part.gameObject.AddComponent<snake_gen_color>();
        Color Panel() => door.transform.GetChild(3).GetComponent<Renderer>().material.color;

        // At 0.625 s the panel is blue, at 1.125 s white and at 1.625 s blue again.
        EngineHost.RunFor(0.625f, 0.125f);
        Assert.Equal(Color.blue, Panel());
        EngineHost.RunFor(0.5f, 0.125f);
        Assert.Equal(Color.white, Panel());
        EngineHost.RunFor(0.5f, 0.125f);
        Assert.Equal(Color.blue, Panel());
        Assert.Equal(Color.white, wall.material.color);   // each renderer colours its own copy
        Assert.Same(own, part.material);
        // After 2.125 s the lerp shows mat1. Once repeat is set, two more seconds swap it to mat2.
        EngineHost.RunFor(0.5f, 0.125f);
        Assert.Same(lerp.mat1, lerp.GetComponent<Renderer>().sharedMaterial);
        lerp.repeat = true;
        EngineHost.RunFor(2f, 0.125f);
        Assert.Same(lerp.mat2, lerp.GetComponent<Renderer>().sharedMaterial);
    }
}
