/*
 * Chooses whether HDR bloom is on, off or decided automatically, with Auto as 0.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto = 0,
        On = 1,
        Off = 2,
    } 
}
