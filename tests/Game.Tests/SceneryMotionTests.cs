/*
 * Checks the scenery that moves when the snake passes or a chain releases it. Sensors are trigger
 * boxes named and placed along z, and blocks are lerp_single_block children that slide from local
 * y 5 to an end point in 0.5 s. Tests run simulated time with fixed steps and compare positions,
 * angles and scales to values worked out from each component's time and limit. Allowed turns a
 * parent's children into a string of release flags, so the order in which a chain frees them can
 * be compared at a glance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryMotionTests : SceneTest
{
    /// <summary>
    /// Every block starts at local y 5 and reaches end_pos after 0.5 s of movement.
    /// </summary>
    static lerp_single_block Block(Transform parent, Vector3 end)
    {
        var b = Add<lerp_single_block>("block", parent);
        b.transform.localPosition = new Vector3(0, 5, 0);
        b.end_pos = end;
        b.time = 0.5f;
        return b;
    }
    /// <summary>
    /// A trigger BoxCollider is what a sensor needs. The name picks which reaction the snake's
    /// crossing is expected to cause.
    /// </summary>
    static GameObject Sensor(string name, float z)
    {
        var s = Obj(name, null, typeof(BoxCollider));
        s.GetComponent<BoxCollider>().isTrigger = true;
        s.transform.position = new Vector3(0, 0, z);
        return s;
    }
    static void Near(Vector3 a, Vector3 b) => Assert.True((a - b).magnitude < 1e-3f, $"{a} != {b}");
    /// <summary>
    /// One digit per child in child order: 1 when that block is allowed to move, else 0.
    /// </summary>
    static string Allowed(Component p) => string.Concat(p.transform.Cast<Transform>().Select(t => t.GetComponent<lerp_single_block>().allow ? 1 : 0));

    [Fact]
    public void Snake_sensors_turn_the_camera_break_and_raise_cubes_and_release_blocks()
    {
        var rig = Obj("MultipurposeCameraRig", null, typeof(follow_player)).AddComponent<lerp_camera>();
        Add<comman_script_level>("level");
        // The snake body is a kinematic rigidbody with a box collider, so it can set off the
        // trigger sensors placed along z.
        var snake = Obj("Sphere", null, typeof(BoxCollider), typeof(Rigidbody));
        snake.GetComponent<Rigidbody>().isKinematic = true;
        snake.AddComponent<snake_controller_level>();
        // The camera sensor sits at z 5 and asks for a 90° turn.
        Sensor("cam_allower", 5).AddComponent<cam_rotation_value>().max_values = 90;
        Sensor("broken_cube_sensor", 10);
        var cube = Add<cube_break_anim>("broken_cube");
        var pieces = new[] { Add<Animator>("piece", cube.transform), Add<Animator>("piece", cube.transform) };
        var box = Sensor("cube_box_desert_1", 15);
        box.AddComponent<MeshRenderer>().enabled = false;
        box.AddComponent<cube_up>();
        // The desert box starts hidden and flat (y scale 0), so its reveal and growth can be
        // checked.
        box.transform.localScale = new Vector3(1, 0, 1);
        Sensor("up_down_small_block_sensor", 20);
        Sensor("small_cube_sensor", 25);
        var parents = new Component[] { Add<up_down_block_controller_left>("up_down_block_control_left"),
            Add<up_down_block_controller_right>("up_down_block_control_right"), Add<small_cube_manager>("small_cubes") };
        // Each of the three chain parents gets two blocks that slide to local zero.
        var blocks = parents.SelectMany(p => new[] { Block(p.transform, Vector3.zero), Block(p.transform, Vector3.zero) }).ToArray();

        // After 1.8 s the camera sensor has been destroyed, which shows it was crossed. The later
        // checks then see the camera settled at 90° yaw with allow off, each cube piece given down
        // and then small, the box shown and grown past 1 with no obj_enlarger left, and every
        // block at its end.
        EngineHost.RunFor(1.8f, 0.02f);
        Assert.Null(GameObject.Find("cam_allower"));
        EngineHost.RunFor(3f, 0.02f);
        Near(new Vector3(0, 90, 0), rig.transform.eulerAngles);
        Assert.False(rig.allow);
        Assert.All(pieces, p => Assert.Equal(new[] { "down", "small" }, p.triggers));
        Assert.True(box.GetComponent<MeshRenderer>().enabled);
        Assert.True(box.transform.localScale.y > 1);
        Assert.Null(box.GetComponent<obj_enlarger>());
        Assert.All(blocks, b => Assert.Equal(Vector3.zero, b.transform.localPosition));
    }

    [Fact]
    public void Blocks_slide_locally_or_in_the_world_then_trigger_down_or_go()
    {
        var parent = Obj("parent").transform;
        // The parent is moved to x 10 so that local and world sliding give different positions.
        parent.position = new Vector3(10, 0, 0);
        var local = Block(parent, Vector3.zero);
        local.local_checkmark = true;
        local.start_pos = Vector3.one * 99;   // Start takes the real position
        var anim = local.gameObject.AddComponent<Animator>();
        anim.enabled = false;
        var gone = Block(parent, Vector3.one);
        gone.allow_self_destruction = true;
        local.allow = gone.allow = true;
        // Halfway, after 0.25 of 0.5 s. The local block goes from local y 5 to 0, so it is at
        // world (10, 2.5, 0). The other slides in world space from (10, 5, 0) towards (1, 1, 1),
        // so it is at (5.5, 3, 0.5).
        EngineHost.RunFor(0.25f, 0.125f);
        Assert.Equal(new Vector3(10, 2.5f, 0), local.transform.position);
        Assert.Equal(new Vector3(5.5f, 3, 0.5f), gone.transform.position);
        // In all, 0.625 s passes the 0.5 s time. The local block rests at its end, has enabled its
        // animator and fired down, and the self-destroying block is gone.
        EngineHost.RunFor(0.375f, 0.125f);
        Assert.Equal(new Vector3(10, 0, 0), local.transform.position);
        Assert.True(anim.enabled);
        Assert.Equal(new[] { "down" }, anim.triggers);
        Assert.True(gone == null);
    }

    [Fact]
    public void Chains_release_children_in_turn_each_at_its_own_pace()
    {
        var parents = new Component[] { Add<up_down_block_controller_left>("l"), Add<up_down_block_controller_right>("r"), Add<small_cube_manager>("s") };
        // A time of 10 s keeps the blocks barely moving; only their allow flags are compared.
        foreach (var p in parents) for (int n = 0; n < 3; n++) Block(p.transform, Vector3.zero).time = 10;
        var heaven = Add<the_heaven_blue_cube_down_anim>("heaven");
        var pieces = new[] { Add<Animator>("a", heaven.transform), Add<Animator>("b", heaven.transform) };
        var piano = Obj("piano");
        // The piano is built inactive so that all three keys exist before piano_script wakes.
        piano.SetActive(false);
        var keys = new[] { Add<Animator>("k", piano.transform), Add<Animator>("k", piano.transform), Add<Animator>("k", piano.transform) };
        piano.AddComponent<piano_script>();
        piano.SetActive(true);
        EngineHost.Frame(0.1f);
        ((up_down_block_controller_left)parents[0]).start_falling();
        ((up_down_block_controller_right)parents[1]).start_falling();
        ((small_cube_manager)parents[2]).small_cube_enabler();
        // Each chain frees only its first child at once.
        Assert.Equal("100 100 100", string.Join(" ", parents.Select(Allowed)));
        // After two frames of 0.1 s, the left chain still waits, the right has freed two children
        // and the small cubes all three.
        EngineHost.Frames(2, 0.1f);
        Assert.Equal("100 110 111", string.Join(" ", parents.Select(Allowed)));
        // Four frames later every child is free. The keys have played three, two and two times,
        // the first heaven piece has fired down, and the second has not yet.
        EngineHost.Frames(4, 0.1f);
        Assert.Equal(new[] { 3, 2, 2 }, keys.Select(k => k.triggers.Count(t => t == "play")));
        Assert.Equal("111 111 111", string.Join(" ", parents.Select(Allowed)));
        Assert.Equal(new[] { "down" }, pieces[0].triggers);
        Assert.Empty(pieces[1].triggers);
        // After 1.4 s more, both pieces have fired down and then small.
        EngineHost.RunFor(1.4f, 0.1f);
        Assert.All(pieces, p => Assert.Equal(new[] { "down", "small" }, p.triggers));
    }

    [Fact]
    public void Sweeps_turn_one_axis_to_the_end_and_restart_slower_on_cam_rotation()
    {
        var yaw = Add<lerp_angle>("yaw");
        // The start tilt on x and z is expected to be cleared, leaving only the swept axis.
        yaw.transform.eulerAngles = new Vector3(10, 0, 10);
        var tilt = Add<lerp_along_axis>("tilt", Obj("base").transform);
        tilt.transform.parent.eulerAngles = new Vector3(0, 90, 0);
        // The tilt sweeps x in local space under a parent turned 90° about y, starting from local
        // y 30.
        tilt.transform.localEulerAngles = new Vector3(0, 30, 0);
        tilt.x = tilt.local_rotation = true;
        var roll = Add<lerp_along_axis>("roll");
        roll.y = roll.z = true;   // the first flag set wins
        // dynamic is used because the three component types share these field names but not a
        // type.
        foreach (dynamic s in new MonoBehaviour[] { yaw, tilt, roll }) { s.maxAngle = 40f; s.time = 1f; s.allow = true; }
        // Halfway through the 1 s time, each sweep is at 20°, half of maxAngle 40, on its chosen
        // axis.
        EngineHost.RunFor(0.5f, 0.125f);
        Near(new Vector3(0, 20, 0), yaw.transform.eulerAngles);
        Near(new Vector3(20, 30, 0), tilt.transform.localEulerAngles);
        Near(new Vector3(0, 20, 0), roll.transform.eulerAngles);
        // In all, 1.125 s passes the time. The sweeps stop at 40° and clear allow.
        EngineHost.RunFor(0.625f, 0.125f);
        Near(new Vector3(0, 40, 0), yaw.transform.eulerAngles);
        Near(new Vector3(40, 30, 0), tilt.transform.localEulerAngles);
        Assert.False(yaw.allow || tilt.allow || roll.allow);
        // After cam_rotation, a further second leaves yaw at 20°, where the first run reached 40°
        // in the same time.
        yaw.cam_rotation();
        EngineHost.RunFor(1f, 0.125f);
        Near(new Vector3(0, 20, 0), yaw.transform.eulerAngles);
    }

    [Fact]
    public void Growers_stop_at_their_limit_and_a_steady_throw_gets_a_random_push()
    {
        // The seed is set twice, so push equals the three values Throw draws at start.
        Random.InitState(3);
        var push = new Vector3(Random.Range(200f, 300f), Random.Range(200, 300), Random.Range(200f, 300f));
        Random.InitState(3);
        var thrown = Obj("thrown", null, typeof(Rigidbody)).AddComponent<Throw>();
        thrown.istedy = true;
        var held = Obj("held", null, typeof(Rigidbody)).AddComponent<Throw>();
        EngineHost.Frame(0.02f);
        // One 0.02 s step gives the thrown body (push + gravity) × 0.02, and the held one gravity
        // × 0.02 alone.
        Assert.Equal((push + Physics.gravity) * 0.02f, thrown.GetComponent<Rigidbody>().velocity);
        Assert.Equal(Physics.gravity * 0.02f, held.GetComponent<Rigidbody>().velocity);

        var box = Add<obj_enlarger>("box");
        box.transform.localScale = new Vector3(1, 0, 1);
        var tree = Add<dead_tree_resizer>("tree");
        var beam = Add<light_upward>("beam");
        beam.transform.localScale = new Vector3(1, 0, 1);
        var path = Add<path_anim_script>("path");
        path.timer = 1; path.min_pos = -2;
        path.transform.localPosition = new Vector3(3, -2, 4);
        // After 1.25 s, the heights stop at 1.5, 3.25 and 1.125. The enlarger has removed itself
        // at its limit, and the path has risen from y -2 to 0.
        EngineHost.RunFor(1.25f, 0.125f);
        Assert.Equal(new[] { 1.5f, 3.25f, 1.125f }, new Component[] { box, tree, beam }.Select(c => c.transform.localScale.y));
        Assert.Null(box.GetComponent<obj_enlarger>());
        Assert.Equal(new Vector3(3, 0, 4), path.transform.localPosition);
    }

    [Fact]
    public void Speakers_pulse_every_half_second_and_the_zoom_adds_two_quick_beats()
    {
        var zoom = Add<speaker_zoom_control>("zoom");
        var big = Add<speaker_anim>("big");
        var small = Add<small_speaker_anim>("small");
        Obj("cone", big.transform);
        Obj("cone", small.transform);
        zoom.value = big.value = small.value = 1;
        var seen = "";
        // RunFor(t - Time.time) advances to each absolute sample time. Each entry holds zoom x,
        // big cone z and small cone y. At 0.3 s all have pulsed, at 0.66 s all have rested, at
        // 0.76 s only the zoom has pulsed again, at 0.9 s all rest, and at 1.4 s all have pulsed.
        foreach (float t in new[] { .3f, .66f, .76f, .9f, 1.4f })
        {
            EngineHost.RunFor(t - Time.time, 0.01f);
            seen += $"{zoom.transform.localScale.x}{big.transform.GetChild(0).localScale.z}{small.transform.GetChild(0).localScale.y} ";
        }
        Assert.Equal("222 111 211 111 222 ", seen);
    }
}
