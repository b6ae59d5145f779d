/*
 * Styles of lens flare: ghosting, anamorphic streaks, or both combined.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum LensflareStyle34
    {
        Ghosting = 0,
        Anamorphic = 1,
        Combined = 2, 
    }
}
