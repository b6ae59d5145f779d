/*
 * Checks the spinning components by advancing frames with a fixed delta time, so each expected
 * angle is a rate in degrees per second times the elapsed time. Near compares single angles with
 * wrap-around, and Same compares whole rotations by the angle between them.
 */
using UnityEngine;
using Xunit;

public class RotatorTests : SceneTest
{
    /// <summary>
    /// Wraps the difference into the range -180 to 180 before comparing to two decimals. For want
    /// -4 and got 356: the difference is 360, then 360 % 360 is 0, plus 540 is 540, % 360 is 180,
    /// minus 180 is 0, so they match.
    /// </summary>
    static void Near(float want, float got) => Assert.Equal(0, ((got - want) % 360 + 540) % 360 - 180, 2);
    static void Same(Quaternion want, Quaternion got) => Assert.True(Quaternion.Angle(want, got) < 0.01f);

    [Fact]
    public void Rotators_spin_by_frame_time_or_physics_step()
    {
        var axis = Add<rotate_specific_axis>("a");
        axis.y_axis = axis.local_euler_rotation = axis.speed_customization = true;
        axis.speed = 45;
        var inf = Add<rotate_object_infinite>("b");
        var node = Add<rotate_x_axis_music_node>("c");
        var cloud = Add<cloud_rotation>("d");
        var mill = Add<wind_mill_rotation>("e");
        var kunai = Add<KunaiRotation>("f");
        kunai.zSpeed = 50;
        var img = Add<level_com_img_rotation>("g");
        var cfx = Add<CFX_AutoRotate>("h");
        cfx.rotation = new Vector3(0, 0, 90);
        // Four frames of 0.02 s make 0.08 s. So speed 45 gives 3.6°, kunai's zSpeed 50 gives 4°,
        // and cfx's 90 on z gives 7.2°. The image's -4 turns the opposite way.
        EngineHost.Frames(4, 0.02f);
        Near(3.6f, axis.transform.localEulerAngles.y);
        Near(1.6f, inf.transform.eulerAngles.y);
        Near(80, node.transform.eulerAngles.x);
        Near(0.4f, cloud.transform.eulerAngles.y);
        Near(4, mill.transform.eulerAngles.z);
        Near(4, kunai.transform.eulerAngles.z);
        Near(-4, img.transform.localEulerAngles.z);
        Near(7.2f, cfx.transform.eulerAngles.z);
        // Four more frames of 0.01 s add 2° to the mill, reaching 6°. That is the same 50° per
        // second as in the first run.
        EngineHost.Frames(4, 0.01f);
        Near(6, mill.transform.eulerAngles.z);
    }

    [Fact]
    public void Axis_rotators_take_first_flag_sense_and_space()
    {
        var parent = Obj("p").transform;
        // The parent is tilted 30° about x so that local and world rotation give different
        // results.
        parent.eulerAngles = new Vector3(30, 0, 0);
        rotate_specific_axis Make(bool local, bool cw, bool x, bool z)
        {
            var r = Add<rotate_specific_axis>("r", parent);
            r.local_euler_rotation = local; r.clockwise = cw; r.x_axis = x; r.z_axis = z; r.y_axis = !x && !z;
            return r;
        }
        // With x and z both set, the expected turn is 10° about x only in 0.1 s, so the x flag is
        // taken first.
        var both = Make(true, false, true, true);
        var cw_local = Make(true, true, false, true);
        var world = Make(false, false, false, false);
        var world_cw = Make(false, true, false, false);
        // A rotator with no axis flag set is expected not to turn at all.
        var none = Add<rotate_specific_axis>("n", parent);
        var inf_cw = Add<rotate_object_infinite>("i", parent);
        inf_cw.clockwise = true;
        EngineHost.Frames(5, 0.02f);
        Same(Quaternion.Euler(10, 0, 0), both.transform.localRotation);
        Near(-10, cw_local.transform.localEulerAngles.z);
        Same(Quaternion.Euler(0, 10, 0) * parent.rotation, world.transform.rotation);
        Same(Quaternion.Euler(0, -10, 0) * parent.rotation, world_cw.transform.rotation);
        Same(Quaternion.identity, none.transform.localRotation);
        // The clockwise infinite rotator turns -2° about world y in 0.1 s.
        Same(Quaternion.Euler(0, -2, 0) * parent.rotation, inf_cw.transform.rotation);
    }

    [Fact]
    public void Disco_light_eases_a_fifth_to_a_random_angle_each_half_second()
    {
        // The same seed is set twice, so target equals the first two values the light draws.
        Random.InitState(3);
        var target = new Vector3(Random.Range(-20, 10), Random.Range(-80, 10));
        Random.InitState(3);
        var light = Add<disco_light_rotation>("disco");
        // Sixteen frames of 0.03 s make 0.48 s, still under half a second, so the light has not
        // moved. The seventeenth frame passes 0.5 s and moves it a fifth of the way (Slerp at
        // 0.2).
        EngineHost.Frames(16, 0.03f);
        Same(Quaternion.identity, light.transform.rotation);
        EngineHost.Frame(0.03f);
        Same(Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(target), 0.2f), light.transform.rotation);
        var after_one = light.transform.rotation;
        // Seventeen more frames pass the next half-second mark, so a new target is drawn and the
        // rotation changes again.
        EngineHost.Frames(17, 0.03f);
        Assert.False(after_one == light.transform.rotation);
    }
}
