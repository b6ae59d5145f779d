/*
 * Runs the camera scripts against a target sphere and checks where they sit after fixed-length
 * frames. The first test sets mouse axes and the static orbit flag, then steps three 0.1 s frames
 * and checks the rig, the 2D follower, the look-at camera, the mouse camera and the orbit camera.
 * Clearing the flag then freezes the orbit. The second test checks that follow_player stays put
 * until allow is set, and that Camera2DFollow lands on the target at once when its speed times the
 * step reaches 1.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    /// <summary>
    /// Vectors count as equal within 0.001 of distance, which absorbs float error from rotations.
    /// </summary>
    static void Near(Vector3 want, Vector3 got) => Assert.True((want - got).magnitude < 1e-3f);

    [Fact]
    public void Cameras_follow_look_turn_and_orbit()
    {
        // The flag is static, so it carries over between tests unless reset.
        CFX_Demo_RotateCamera.rotating = true;
        var snake = Obj("Sphere").transform;
        snake.position = new Vector3(0, 0, 20);
        var rig = Add<follow_player>("MultipurposeCameraRig");
        rig.target = snake;
        rig.allow = true;
        var cam2d = Add<Camera2DFollow>("cam2d");
        cam2d.Target = snake;
        var look = Add<CameraTarget>("look");
        look.transform.position = new Vector3(0, 20, 20);
        look.m_TargetOffset = snake;
        var mouse = Add<RoatateCamera>("mouse");
        var orbit = Add<CFX_Demo_RotateCamera>("orbit");
        orbit.rotationCenter = snake;
        orbit.transform.position = new Vector3(10, 0, 20);
        Add<camera_near_far_controller>("near_far").player = snake.gameObject;
        EngineHost.SetAxis("Mouse X", 1);
        EngineHost.SetAxis("Mouse Y", 0.5f);

        // The frames add up to 0.3 s, so the orbit camera's expected 9 degrees about the target's
        // vertical works out to 30 degrees a second.
        EngineHost.Frames(3, 0.1f);
        Assert.InRange(rig.transform.position.z, 5, 19);
        Assert.Equal(-4.88f, cam2d.transform.position.z, 3);
        // The look camera sits 20 straight above the target, so facing the target means facing
        // straight down.
        Assert.True(look.transform.forward == Vector3.down);
        Near(new Vector3(360 - 7.5f, 15, 0), mouse.transform.eulerAngles);
        Near(snake.position + Quaternion.Euler(0, 9, 0) * new Vector3(10, 0, 0), orbit.transform.position);
        Assert.True(orbit.transform.rotation == Quaternion.Euler(0, 9, 0));
        CFX_Demo_RotateCamera.rotating = false;
        EngineHost.Frame(0.1f);
        Assert.True(orbit.transform.rotation == Quaternion.Euler(0, 9, 0));
    }

    [Fact]
    public void Followers_wait_for_allow_and_snap_at_step_one()
    {
        var target = Obj("t").transform;
        target.position = new Vector3(3, 4, 5);
        var held = Add<follow_player>("held");
        held.target = target;
        var snap = Add<Camera2DFollow>("snap");
        snap.Target = target;
        // FollowSpeed 10 times the 0.1 s step is 1, so one frame carries the camera to the
        // target's x and y, with z at -10.
        snap.FollowSpeed = 10;
        EngineHost.Frame(0.1f);
        Assert.True(held.transform.position == Vector3.zero);
        Near(new Vector3(3, 4, -10), snap.transform.position);
        held.allow = true;
        // Sixty 0.1 s frames give the follower time to close on the target once it is allowed to
        // move.
        EngineHost.Frames(60, 0.1f);
        Near(target.position, held.transform.position);
    }
}
