/*
 * Searches a transform's hierarchy depth-first for a child with the given name, checking direct
 * children before descending into each child's subtree.
 */
using UnityEngine;

public static class TransformExtension
{
    public static Transform FindChildByRecursive(this Transform aParent, string aName)
    {
        var result = aParent.Find(aName);
        if (result != null)
            return result;
        foreach (Transform child in aParent)
        {
            result = child.FindChildByRecursive(aName);
            if (result != null)
                return result;
        }
        return null;
    }
}
