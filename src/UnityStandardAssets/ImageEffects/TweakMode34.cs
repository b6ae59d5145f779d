/*
 * Switches between the basic and complex tweak modes, numbered 0 and 1.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }
}
