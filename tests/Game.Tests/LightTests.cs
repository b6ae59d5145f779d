/*
 * Exercises the light effect components by building small GameObject trees and stepping EngineHost
 * frames at fixed time steps. Lamps makes a root with n children carrying a MeshRenderer and a
 * TextMesh, which the effects change through material names or text colour. Sided nests six such
 * groups under one_sided_light, and Disco puts disco_random_cube_light on a single group.
 * Random.InitState seeds keep the random picks repeatable, and each assert sits after a fixed
 * count of 0.02 s or 0.0625 s frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LightTests : SceneTest
{
    /// <summary>
    /// Gives the shared material's name, or null when none is set, so effect output can be compared
    /// by name.
    /// </summary>
    static string Mat(Transform t) => t.GetComponent<Renderer>().sharedMaterial?.name;
    static Transform Lamps(string name, int n, Transform parent = null)
    {
        var root = Obj(name, parent).transform;
        for (int i = 0; i < n; i++) Obj("c" + i, root, typeof(MeshRenderer), typeof(TextMesh));
        return root;
    }
    static Transform Sided()
    {
        var root = Obj("sided").transform;
        // Six groups of six lamps each; one_sided_light gets three colour names to cycle through.
        for (int i = 0; i < 6; i++) Lamps("g" + i, 6, root);
        root.gameObject.AddComponent<one_sided_light>().light_clr = new[] { "red", "green", "blue" };
        return root;
    }
    static Transform Disco(int n, params string[] colours)
    {
        var cubes = Lamps("cubes", n);
        var d = cubes.gameObject.AddComponent<disco_random_cube_light>();
        // Cubes not showing a picked colour are expected to carry this material name, as the
        // 40-cube count in the cycler test checks.
        d.name_to_be_loaded = "off";
        d.light_color = colours;
        return cubes;
    }
    static T Lit<T>(string name) where T : Component => Obj(name, null, typeof(Light)).AddComponent<T>();

    [Fact]
    public void Lights_flash_fade_blink_and_cycle()
    {
        // Fixed seed so the random cube picks repeat on every run.
        Random.InitState(1);
        var flash = Lit<lightScript>("flash");
        var slow = Lit<lightScriptLong>("slow");
        var flicker = Lit<WFX_LightFlicker>("flicker").GetComponent<Light>();
        var lamp = Obj("lamp");
        var shape = Obj("LightShape", lamp.transform);
        shape.SetActive(false);
        lamp.AddComponent<lamp_starting_effect>();
        var sided = Sided();
        var cubes = Disco(30, "pink", "cyan", "gold");
        var text = Lamps("text", 5).gameObject.AddComponent<disco_text_anim>().transform;
        var green = Lamps("green", 2);
        var anim = green.gameObject.AddComponent<Animator>();
        green.gameObject.AddComponent<green_light_destroyer>();
        var uv = Obj("uv", null, typeof(MeshRenderer), typeof(ScrollingUVs_Layers)).GetComponent<Renderer>();
        uv.sharedMaterial = new Material();

        // After one 0.02 s frame the lamp shape is on, the flicker light is off, and both
        // intensities are compared to three decimal places.
        EngineHost.Frame(0.02f);
        Assert.True(shape.activeSelf && !flicker.enabled);
        Assert.Equal(7 - 0.3528f, flash.GetComponent<Light>().intensity, 3);
        Assert.Equal(5 - 0.09f, slow.GetComponent<Light>().intensity, 3);
        // At 14 frames (0.28 s) the lamp shape is off again, group 0 ends red while group 1 is
        // navy_blue, the first label is red, and the UV offset has reached 0.56.
        EngineHost.Frames(13, 0.02f);
        Assert.False(shape.activeSelf);
        Assert.True(Mat(sided.GetChild(0).GetChild(5)) == "red" && Mat(sided.GetChild(1).GetChild(0)) == "navy_blue");
        Assert.Equal(Color.red, text.GetChild(0).GetComponent<TextMesh>().color);
        Assert.Equal(0.56f, uv.sharedMaterial.mainTextureOffset.x, 3);
        // At 55 frames (1.1 s) the flash object is gone but slow remains, the green group has
        // fired down and switched its second child to red_emmisive, and at least one cube shows
        // pink.
        EngineHost.Frames(41, 0.02f);
        Assert.True(shape.activeSelf && flash == null && slow != null);
        Assert.Equal(new[] { "down" }, anim.triggers);
        Assert.Equal("red_emmisive", Mat(green.GetChild(1)));
        Assert.Contains(cubes.Cast<Transform>(), c => Mat(c) == "pink");
        // After 106 frames in all, both the green group and the slow light are gone.
        EngineHost.Frames(51, 0.02f);
        Assert.True(green == null && slow == null);
    }

    [Fact]
    public void Flicker_toggles_once_per_period_of_whole_frames()
    {
        var light = Lit<WFX_LightFlicker>("f").GetComponent<Light>();
        int toggles = 0;
        // Frames 0 to 8 are not counted; the 30 counted frames (i 9 to 38) must hold 10 toggles,
        // one for every three 0.02 s frames.
        for (int i = 0; i < 39; i++) { bool was = light.enabled; EngineHost.Frame(0.02f); if (i > 8 && light.enabled != was) toggles++; }
        Assert.Equal(10, toggles);
    }

    [Fact]
    public void Cyclers_advance_group_colour_label_and_picks_each_tick()
    {
        Random.InitState(5);
        var sided = Sided();
        var labels = Lamps("text", 5).gameObject.AddComponent<disco_text_anim>().transform;
        var cubes = Disco(40, "a", "b", "c");
        var seen = new System.Collections.Generic.List<string>();
        for (int tick = 0; tick < 8; tick++)
        {
            // The first tick waits 5 frames and later ticks 4, at 0.0625 s each: 0.3125 s, then
            // every 0.25 s.
            EngineHost.Frames(tick < 1 ? 5 : 4, 0.0625f);
            // Single throws unless exactly one group is lit (not navy_blue) on each tick.
            int lit = Enumerable.Range(0, 6).Single(g => Mat(sided.GetChild(g).GetChild(0)) != "navy_blue");
            seen.Add(lit + Mat(sided.GetChild(lit).GetChild(3)));
            var red = labels.Cast<Transform>().Where(l => l.GetComponent<TextMesh>().color == Color.red);
            // On even ticks exactly one label is red, label index tick mod 5 (c0, c2, c4, c1); on
            // odd ticks none is.
            Assert.Equal(tick % 2 == 0 ? new[] { "c" + tick % 5 } : new string[0], red.Select(l => l.name));
        }
        // The lit group moves on one per tick and wraps after group 5, while its colour cycles
        // red, green, blue.
        Assert.Equal(new[] { "0red", "1green", "2blue", "3red", "4green", "5blue", "0red", "1green" }, seen);
        // The random pick gives b to between 1 and 19 of the 40 cubes, and every other cube must
        // be off.
        Assert.InRange(cubes.Cast<Transform>().Count(c => Mat(c) == "b"), 1, 19);
        Assert.Equal(40, cubes.Cast<Transform>().Count(c => Mat(c) == "b" || Mat(c) == "off"));
    }
}
