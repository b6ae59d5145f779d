/*
 * Callback shapes for interstitial ad events: the internal ones take the ad's integer unique id,
 * and the public ones take nothing or just an error message.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
}
