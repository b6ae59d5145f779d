// Test helpers: a fresh engine per test and small builders for the objects a scene would hold.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest() { EngineHost.Reset(); }

    protected static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        var g = new GameObject(name, components);
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }
    protected static T Add<T>(string name, Transform parent = null) where T : Component => Obj(name, parent).AddComponent<T>();
}
