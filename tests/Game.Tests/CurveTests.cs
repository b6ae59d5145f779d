/*
 * Checks the curve pieces of the snake track. line_detector should keep one curve live and trimmed
 * to the snake head, and Path should build its point array in two interpolation modes, rebuilding
 * only after a point moves. A recursive child search is checked as well. Curve builds each path
 * inactive, with one child per point, so the Path and its LineRenderer are in place before it
 * wakes.
 */
using UnityEngine;
using Xunit;

public class CurveTests : SceneTest
{
    static Path Curve(Transform parent, params Vector3[] points)
    {
        var g = Obj("curve", parent);
        g.SetActive(false);
        foreach (var p in points) Obj("p", g.transform).transform.position = p;
        var path = g.AddComponent<Path>();
        path.lr = g.AddComponent<LineRenderer>();
        g.SetActive(true);
        return path;
    }

    [Fact]
    public void Detector_keeps_the_current_curve_on_the_snake_line_and_moves_on_at_each_turn()
    {
        var head = Obj("head").transform;
        head.position = new Vector3(0, 0, 1);
        var detector = Add<line_detector>("line_detector");
        detector.snake_head = head;
        // The first curve runs along z to the turn at (0, 0, 10); the second leads from (8, 0, 10)
        // back to that turn along x.
        var first = Curve(detector.transform, Vector3.zero, new Vector3(0, 0, 10));
        var next = Curve(detector.transform, new Vector3(8, 0, 10), new Vector3(0, 0, 10));
        EngineHost.Frame();
        var end = first.transform.GetChild(1);
        // The live curve's end point gets a sprite laid flat (90 on x) at scale 5.
        Assert.Equal("curly_circle", end.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new Vector3(90, 0, 0), end.eulerAngles);
        Assert.Equal(Vector3.one * 5, end.localScale);
        Assert.True(first.enabled);
        Assert.False(next.enabled);
        // The line has seven points, and the first one sits at the head.
        Assert.Equal(7, first.lr.positionCount);
        Assert.Equal(new Vector3(0, 0, 1), first.lr.GetPosition(0));

        head.position = new Vector3(0, 0, 6);
        EngineHost.Frame();
        Assert.Equal(new Vector3(0, 0, 6), first.lr.GetPosition(0));

        // The head now faces x at the turn point: the first curve is removed, the detector
        // switches to horizontal and the second curve goes live.
        head.eulerAngles = new Vector3(0, 90, 0);
        head.position = new Vector3(3, 0, 10);
        EngineHost.Frame();
        Assert.True(first == null);
        Assert.True(detector.is_horizontal);
        Assert.True(next.enabled);
        Assert.Equal(new Vector3(3, 0, 10), next.lr.GetPosition(6));   // the near point, its x on the head's
        Assert.NotNull(next.transform.GetChild(0).GetComponent<SpriteRenderer>());

        head.eulerAngles = Vector3.zero;   // the last curve goes and the detector idles
        EngineHost.Frames(2);
        Assert.Equal(0, detector.transform.childCount);
    }

    [Fact]
    public void Paths_rebuild_only_when_a_point_moves_and_both_curves_pass_their_ends()
    {
        Vector3 a = Vector3.zero, b = new Vector3(4, 0, 4), c = new Vector3(8, 0, 0);
        var smooth = Curve(null, a, b, c);
        // Smoothness s gives 2s + 1 points, so 5 here and 9 for the hermite. These are the
        // quadratic Bezier points with b as control at t = 0, 0.25, 0.5, 0.75 and 1; at t = 0.5,
        // 0.25a + 0.5b + 0.25c = (4, 0, 2).
        smooth.smoothness = 2;
        var hermite = Curve(null, a, b, c);
        hermite.smoothness = 4;
        hermite.is_hermite = true;
        EngineHost.Frame();
        var built = smooth.curve_array;
        Assert.Equal(new[] { a, new Vector3(2, 0, 1.5f), new Vector3(4, 0, 2), new Vector3(6, 0, 1.5f), c }, built);
        // The hermite array puts a at index 0 and b at 4, reaches c at 7 and repeats it at 8.
        Assert.Equal(9, hermite.curve_array.Length);
        Assert.Equal(a, hermite.curve_array[0]);
        Assert.Equal(b, hermite.curve_array[4]);
        Assert.Equal(c, hermite.curve_array[7]);
        Assert.Equal(c, hermite.curve_array[8]);
        Assert.Equal(9, hermite.lr.positionCount);

        EngineHost.Frame();
        // After a frame with no point moved, the array is the same object, so nothing was rebuilt.
        Assert.Same(built, smooth.curve_array);
        smooth.transform.GetChild(2).position = new Vector3(8, 0, 8);
        EngineHost.Frame();
        Assert.Equal(new Vector3(8, 0, 8), smooth.lr.GetPosition(4));
    }

    [Fact]
    public void Recursive_find_prefers_direct_children_then_searches_depth_first()
    {
        var root = Obj("root").transform;
        var deep = Obj("t", Obj("b", Obj("a", root).transform).transform).transform;
        // At first only a deep match exists, so the depth-first search finds it; once a direct
        // child of the same name is added, that one wins.
        Assert.Same(deep, root.FindChildByRecursive("t"));
        var direct = Obj("t", root).transform;
        Assert.Same(direct, root.FindChildByRecursive("t"));
        Assert.Null(root.FindChildByRecursive("none"));
    }
}
