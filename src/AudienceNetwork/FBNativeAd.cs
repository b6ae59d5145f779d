/*
 * Sorts native ads into full and banner kinds and declares their event callbacks. The internal
 * callbacks carry an integer unique id, and the public ones carry at most an error text.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal enum NativeAdType
    {
        NativeAd,
        NativeBannerAd
    }

    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    
    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);
}
