/*
 * Checks the fog demo scripts by building small scenes in code, driving them with touches, mouse
 * holds and fixed 0.1 s frames through EngineHost, and reading results off the fog, fog-of-war,
 * GUI and audio components. MainCamera and Box are the shared builders: the first gives a tagged
 * main camera with both fog components and the preset reset to Clear, the second a positioned
 * object with a BoxCollider. The IsPlus check reaches the extension method by reflection.
 */
using System.Linq;
using DynamicFogAndMist;
using UnityEngine;
using Xunit;
using static DynamicFogAndMist.FOG_PRESET;
using static DynamicFogAndMist.FOG_TYPE;

public class FogDemoTests : SceneTest
{
    static DynamicFog MainCamera()
    {
        // Tagging it MainCamera lets scripts that look up the main camera find it, and starting
        // from Clear gives the preset cycle a known origin.
        var cam = Obj("Main Camera", null, typeof(Camera), typeof(DynamicFog), typeof(DynamicFogOfWar));
        cam.tag = "MainCamera";
        cam.GetComponent<DynamicFog>().preset = Clear;
        return cam.GetComponent<DynamicFog>();
    }
    static GameObject Box(string name, Vector3 at, params System.Type[] types)
    {
        var g = Obj(name, null, types);
        g.transform.position = at;
        g.AddComponent<BoxCollider>();
        return g;
    }

    [Fact]
    public void Fog_demo_cycles_fog_moves_pillars_and_clears_where_dragged()
    {
        // A fixed seed keeps any random choice in the demo scripts the same on every run.
        Random.InitState(4);
        var fog = MainCamera();
        // 50 units up and pitched 90 degrees, the camera looks straight down at the plane below.
        fog.transform.position = new Vector3(0, 50, 0);
        fog.transform.eulerAngles = new Vector3(90, 0, 0);
        var sign = Add<RotatingSign>("sign");
        var pillar = Box("pillar", new Vector3(-300, 0, -10), typeof(AudioSource), typeof(PillarManager));
        var plane = Obj("plane");
        // DemoFoWPlane is added while the plane is inactive, so Unity defers its Awake and
        // OnEnable until SetActive(true), by which time the terrain is assigned.
        plane.SetActive(false);
        plane.AddComponent<DemoFoWPlane>().terrain = Add<Terrain>("terrain");
        plane.AddComponent<BoxCollider>().size = new Vector3(100, 0.1f, 100);
        plane.SetActive(true);
        Add<Demo1>("demo1");
        Add<Demo2>("demo2");

        // One tap at (100, 100) and a 0.1 s frame are expected to move the preset from Clear to
        // Mist, turn the sign 5 degrees, put the pillar at z 190 and set the fog-of-war boundary
        // to 1020 by 1020.
        EngineHost.Touch(new Vector2(100, 100));
        EngineHost.Frame(0.1f);
        Assert.Equal(Mist, fog.preset);
        Assert.Equal(5, sign.transform.eulerAngles.y, 3);
        Assert.Equal(190, pillar.transform.position.z, 3);
        Assert.True(DynamicFogOfWar.instance.boundary_size == new Vector3(1020, 0, 1020));
        // Only the first six characters of each drawn label are compared, after sorting, so label
        // order and the rest of each text don't matter.
        Assert.Equal(new[] { "Click ", "Demo 1", "Demo 2" }, GUI.drawn.Select(s => s.Substring(0, 6)).OrderBy(s => s));
        EngineHost.HoldMouse(new Vector2(540, 960));
        EngineHost.Frame(0.1f);
        var spot = DynamicFogOfWar.instance.alpha_spots.Single();
        // Holding at (540, 960) should clear exactly one spot: centre (0, 0.05, 0), radius 8,
        // alpha 0.
        Assert.True(spot.at == new Vector3(0, 0.05f, 0) && spot.radius == 8 && spot.alpha == 0);

        // A rigidbody rock sits 0.9 above the pillar; after the camera moves 200 along z, the
        // pillar is expected at z 390 (190 + 200) with one sound played.
        Box("rock", pillar.transform.position + Vector3.up * 0.9f, typeof(Rigidbody));
        fog.transform.position = new Vector3(0, 50, 200);
        EngineHost.Frame(0.1f);
        Assert.Equal(390, pillar.transform.position.z, 3);
        Assert.Single(pillar.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void Only_lower_left_taps_cycle_the_presets()
    {
        var fog = MainCamera();
        Add<RotatingSign>("sign");
        var seen = new System.Collections.Generic.List<FOG_PRESET>();
        // Two taps outside the lower-left area, then seven inside it: the first two leave Clear,
        // and the seven walk from Mist to SandStorm and wrap back to Clear.
        foreach (var at in new[] { new Vector2(600, 100), new Vector2(100, 500) }.Concat(Enumerable.Repeat(new Vector2(530, 470), 7)))
        { EngineHost.Touch(at); EngineHost.Frame(0.1f); seen.Add(fog.preset); }
        Assert.Equal(new[] { Clear, Clear, Mist, WindyMist, GroundFog, Fog, HeavyFog, SandStorm, Clear }, seen);
    }

    [Fact]
    public void Hit_cylinder_scores_shrinks_blinks_ball_then_both_go()
    {
        Add<Game>("Game");
        var cyl = Box("cylinder", Vector3.zero, typeof(MeshRenderer), typeof(BonusCylinderHit));
        var mat = cyl.GetComponent<Renderer>().sharedMaterial = new Material();
        var ball = Box("ball", Vector3.up, typeof(Rigidbody), typeof(MeshRenderer));
        var hit = Obj("Hit", Obj("Sounds", ball.transform).transform, typeof(AudioSource)).GetComponent<AudioSource>();
        var shown = new System.Collections.Generic.List<bool>();
        EngineHost.Frame(0.05f);
        Assert.True(Game.instance.score == 100 && hit.played.Count == 1 && mat.color == Color.cyan);
        Assert.Null(ball.GetComponent<Rigidbody>());
        // Of 19 more 0.05 s frames only odd i are sampled, giving nine visibility readings that
        // alternate off and on.
        for (int i = 0; i < 19; i++) { EngineHost.Frame(0.05f); if (i % 2 == 1) shown.Add(ball.GetComponent<Renderer>().enabled); }
        Assert.Equal(new[] { false, true, false, true, false, true, false, true, false }, shown);
        // The cylinder's x scale is expected at 0.8^10, about 0.107.
        Assert.Equal(System.MathF.Pow(0.8f, 10), cyl.transform.localScale.x, 3);
        EngineHost.Frame(0.05f);
        Assert.True(cyl == null && ball == null);
    }

    [Fact]
    public void IsPlus_picks_the_plus_and_light_mobile_types()
    {
        // FOG_TYPE_Ext is found by name and isPlus is invoked as a static method, with a null
        // target, for every FOG_TYPE value.
        var isPlus = typeof(Game).Assembly.GetType("DynamicFogAndMist.FOG_TYPE_Ext").GetMethod("isPlus");
        Assert.Equal(new[] { DesktopFogPlusWithSkyHaze, MobileFogSimple, MobileFogBasic, MobileFogOrthogonal, DesktopFogPlusOrthogonal },
            System.Enum.GetValues<FOG_TYPE>().Where(t => (bool)isPlus.Invoke(null, new object[] { t })));
    }
}
