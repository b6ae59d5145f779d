/*
 * Checks the effect-demo scripts: random turners, a translate script, a random-direction flyer,
 * and the wall that spawns the demo particle where a click ray hits it. Wall sets up a main camera
 * tagged MainCamera at z -10, a demo holding a spark prefab, and a wall with a box collider wired
 * to that demo. The click at (540, 960) is expected to hit a wall straight ahead of the camera.
 */
using UnityEngine;
using Xunit;

public class EffectDemoTests : SceneTest
{
    static void Near(Vector3 want, Vector3 got) => Assert.True((want - got).magnitude < 1e-3f);
    static WFX_Demo_Wall Wall(Vector3 at)
    {
        var cam = Obj("Main Camera", null, typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        var demo = Add<WFX_Demo_New>("demo");
        demo.particle = EngineHost.MakePrefab(new GameObject("spark"));
        var wall = Add<WFX_Demo_Wall>("wall");
        wall.transform.position = at;
        wall.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        wall.demo = demo;
        return wall;
    }

    [Fact]
    public void Effects_turn_fly_and_spawn_on_the_clicked_wall()
    {
        // Seeded so the random turns repeat from run to run.
        Random.InitState(11);
        var spin = Add<CFX_Demo_RandomDir>("spin");
        var wfx = Obj("wfx");
        wfx.SetActive(false);
        // max is set while the object is inactive, so the script starts with a z-only range; the
        // asserts expect z turned within (0, 90].
        wfx.AddComponent<WFX_Demo_RandomDir>().max = new Vector3(0, 0, 90);
        wfx.SetActive(true);
        var mover = Add<CFX_Demo_Translate>("mover");
        mover.speed = 10;
        mover.rotation = Vector3.up;
        var flyer = Add<CFX_Demo_RandomDirectionTranslate>("flyer");
        flyer.axis = Vector3.one;
        Wall(new Vector3(0, 0, 5));

        EngineHost.Click(new Vector2(540, 960));
        EngineHost.Frames(5, 0.1f);
        Assert.True(spin.transform.eulerAngles.x == 0 && spin.transform.eulerAngles.z == 0 && spin.transform.eulerAngles.y > 0);
        Assert.InRange(wfx.transform.eulerAngles.z, 0.001f, 90);
        // Speed 10 over 0.5 s gives a distance of 5 along the mover's forward, with y held at 0
        // while it turns about up.
        Assert.Equal(0, mover.transform.position.y, 4);
        Near(mover.transform.forward * 5, mover.transform.position);
        Assert.Equal(15, flyer.transform.position.magnitude, 2);
        var spark = GameObject.Find("spark(Clone)").transform;
        // The wall's front face is at z 4.5 (centre 5, depth 1), and the spark faces back toward
        // the camera.
        Near(new Vector3(0, 0, 4.5f), spark.position);
        Near(Vector3.back, spark.forward);
    }

    [Fact]
    public void Random_direction_is_masked_based_and_falls()
    {
        Random.InitState(8);
        // Replaying the same seed gives the three random angles the flyer is expected to draw,
        // normalized into its direction.
        var dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
        Random.InitState(8);
        var fly = Add<CFX_Demo_RandomDirectionTranslate>("fly");
        fly.gravity = true;
        fly.speed = 2;
        // The mask zeroes y in the random direction; after four 0.25 s frames (1 s), x and z are
        // that direction times speed 2, and y is expected at 2 - 9.81.
        fly.axis = new Vector3(1, 0, 1);
        fly.baseDir = Vector3.up;
        EngineHost.Frames(4, 0.25f);
        Near(new Vector3(dir.x * 2, 2 - 9.81f, dir.z * 2), fly.transform.position);
    }

    [Fact]
    public void Wall_spawn_faces_the_hit_normal_and_a_miss_spawns_none()
    {
        // The wall is laid flat, 1 thick and centred 6 below the origin, so its top face is at y
        // -5.5; the camera looks straight down from y 10.
        Wall(new Vector3(0, -6, 0)).GetComponent<BoxCollider>().size = new Vector3(10, 1, 10);
        Camera.main.transform.position = new Vector3(0, 10, 0);
        Camera.main.transform.eulerAngles = new Vector3(90, 0, 0);
        // A click near the screen's lower edge misses the wall, so no spark is spawned.
        EngineHost.Click(new Vector2(540, 1900));
        EngineHost.Frame(0.1f);
        Assert.Null(GameObject.Find("spark(Clone)"));
        EngineHost.Click(new Vector2(540, 960));
        EngineHost.Frame(0.1f);
        var spark = GameObject.Find("spark(Clone)").transform;
        Near(new Vector3(0, -5.5f, 0), spark.position);
        Near(Vector3.up, spark.forward);
    }
}
