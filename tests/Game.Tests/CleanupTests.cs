/*
 * Checks scripts that rename, tag, stop, deactivate or remove objects on a timer, by stepping
 * fixed frames and looking at the scene. The first test builds many of them at once with a fixed
 * random seed, checks them at 0.1 s, 1.5 s, 3 s and 5.5 s, and then adds a time-scale demo. The
 * second test checks that enable_disable turns on a trigger collider without a hit in the first
 * physics step and removes itself. The third checks that an auto-destruct set only to deactivate
 * waits out its child particle's duration.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CleanupTests : SceneTest
{
    /// <summary>
    /// Counts trigger entries on its object, so the second test can tell in which step a contact
    /// happened.
    /// </summary>
    class Hits : MonoBehaviour { public int n; void OnTriggerEnter(Collider c) => n++; }
    /// <summary>
    /// Inactive objects take components and settings before anything wakes; the test turns them on
    /// when they are ready.
    /// </summary>
    static GameObject Off(string name, Transform parent = null) { var g = Obj(name, parent); g.SetActive(false); return g; }

    [Fact]
    public void Objects_are_renamed_checked_stopped_and_removed_in_time()
    {
        // A fixed seed makes the scripts' random choices repeat from run to run.
        Random.InitState(2);
        var boom = Add<destroyer>("boom").gameObject;
        var wall = Add<wb_self_destruction>("wall").gameObject;
        var first = Add<object_checker>("first");
        // These sit 19.9 and exactly 20 from the first checker; the asserts expect the 19.9 one
        // gone and the 20 one kept with the struggler tag.
        Add<object_checker>("near").transform.position = new Vector3(0, 0, 19.9f);
        Add<object_checker>("edge").transform.position = new Vector3(20, 0, 0);
        var tracks = Obj("tracks").transform;
        Obj("a", tracks);
        Obj("b", tracks);
        tracks.gameObject.AddComponent<name_changer>();
        Obj("Pivot");
        Add<pivot_controller>("rig");
        var fx = Off("fx");
        fx.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 1;
        var sub = Obj("sub", fx.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        fx.GetComponent<ParticleSystem>().loop = sub.loop = true;
        var move = fx.AddComponent<CFX_Demo_Translate>();
        fx.SetActive(true);
        var shuriken = Add<CFX_AutoDestructShuriken>("shuriken").gameObject;
        var looper = Off("looper");
        looper.transform.position = new Vector3(5, 0, 0);
        // The effect is a registered prefab, so its spawned copy is found by its Clone name at the
        // looper's position.
        looper.AddComponent<loopScript>().chosenEffect = EngineHost.MakePrefab(new GameObject("effect"));
        looper.SetActive(true);

        EngineHost.Frame(0.1f);
        Assert.Equal(new[] { "track_1", "track_2" }, tracks.Cast<Transform>().Select(t => t.name));
        Assert.Equal(new[] { "first", "edge" }, GameObject.FindGameObjectsWithTag("struggler").Select(g => g.name));
        Assert.Null(GameObject.Find("near"));
        Assert.True(GameObject.Find("effect(Clone)").transform.position == new Vector3(5, 0, 0));
        EngineHost.Frames(14, 0.1f);
        // By 1.5 s, the destroyer's object and the first checker component are expected gone,
        // while the checker's object and the shuriken remain.
        Assert.True(boom == null && first == null && first.gameObject != null && shuriken != null);
        // effectDuration 1 has run out, so the root loop, the child loop and the translate script
        // have all stopped.
        Assert.False(fx.GetComponent<ParticleSystem>().isPlaying || sub.isPlaying || move.enabled);
        EngineHost.Frames(15, 0.1f);
        Assert.True(shuriken == null && wall != null);
        // At 3 s there is still exactly one copy of the effect.
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "effect(Clone)");
        EngineHost.Frames(25, 0.1f);
        Assert.True(wall == null);
        Add<time_scale_demo>("demo");
        var late = Add<destroyer>("late").gameObject;
        EngineHost.Frames(20, 0.1f);
        // With the time scale at 0, the late destroyer's object is still there after 20 frames.
        Assert.True(late != null && Time.timeScale == 0);
    }

    [Fact]
    public void Enable_disable_skips_the_first_physics_step()
    {
        var hits = Obj("body", null, typeof(Rigidbody), typeof(Hits), typeof(BoxCollider)).GetComponent<Hits>();
        hits.GetComponent<Rigidbody>().isKinematic = true;
        var box = Obj("box", null, typeof(BoxCollider), typeof(enable_disable));
        box.GetComponent<Collider>().isTrigger = true;
        // After the first 0.02 s step, the collider is on and the script is gone but no entry is
        // counted; the second step counts one.
        EngineHost.Frame(0.02f);
        Assert.True(hits.n == 0 && box.GetComponent<Collider>().enabled);
        Assert.Null(box.GetComponent<enable_disable>());
        EngineHost.Frame(0.02f);
        Assert.Equal(1, hits.n);
    }

    [Fact]
    public void Shuriken_waits_for_child_particles_then_deactivates()
    {
        var fx = Off("fx");
        fx.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        Obj("sparks", fx.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>().duration = 3;
        fx.SetActive(true);
        // At 2.5 s, under the 3 s particle duration, the object is still active; by 4.5 s it is
        // off but not destroyed.
        EngineHost.Frames(25, 0.1f);
        Assert.True(fx.activeSelf);
        EngineHost.Frames(20, 0.1f);
        Assert.True(!fx.activeSelf && fx != null);
    }
}
