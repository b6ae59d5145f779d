// Stand-in for the Audience Network ad service (no server, no ad is drawn): LoadAd reports loaded through the
// DidLoad delegate when the placement id (the part after a test prefix's '#') is not empty, else an error through
// DidFailWithError; Show logs and counts the ad shown, and refuses a disposed ad (returns false, nothing shown);
// Close is the user closing it.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class RewardData
    {
        public string UserId;
        public string Currency;
    }

    public abstract class AdBase : IDisposable
    {
        /// <summary>Ads shown by this process, all kinds together.</summary>
        public static int shown_count;
        public readonly string placementId;
        public GameObject registered;
        public bool disposed;
        protected AdBase(string placement_id) { placementId = placement_id; }
        public void Register(GameObject owner) => registered = owner;
        public void Dispose() => disposed = true;
        protected void Load(Action loaded, Action<string> failed)
        {
            if (placementId.Substring(placementId.LastIndexOf('#') + 1).Length > 0) loaded?.Invoke();
            else failed?.Invoke("No fill: empty placement id");
        }
        protected bool Shown(string kind, Action impression)
        {
            if (disposed) return false;
            shown_count++;
            Debug.Log(kind + " shown: " + placementId);
            impression?.Invoke();
            return true;
        }
        public static implicit operator bool(AdBase ad) => ad != null && !ad.disposed;
    }

    public class InterstitialAd : AdBase
    {
        public FBInterstitialAdBridgeCallback InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick, interstitialAdDidClose;
        public FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;
        public InterstitialAd(string placement_id) : base(placement_id) { }
        public void LoadAd() => Load(() => InterstitialAdDidLoad?.Invoke(), e => InterstitialAdDidFailWithError?.Invoke(e));
        public bool Show() => Shown("Interstitial", () => InterstitialAdWillLogImpression?.Invoke());
        public void Close() => interstitialAdDidClose?.Invoke();
    }

    public class AdView : AdBase
    {
        public FBAdViewBridgeCallback AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
        public FBAdViewBridgeErrorCallback AdViewDidFailWithError;
        public readonly AdSize size;
        /// <summary>The y position the banner was shown at, in density-independent units.</summary>
        public double shown_at = -1;
        public AdView(string placement_id, AdSize size) : base(placement_id) { this.size = size; }
        public void LoadAd() => Load(() => AdViewDidLoad?.Invoke(), e => AdViewDidFailWithError?.Invoke(e));
        public bool Show(double y) => Shown("Banner", () => { shown_at = y; AdViewWillLogImpression?.Invoke(); });
    }

    public class RewardedVideoAd : AdBase
    {
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidLoad, RewardedVideoAdWillLogImpression, RewardedVideoAdDidClick,
            RewardedVideoAdDidClose, RewardedVideoAdDidSucceed, RewardedVideoAdDidFail;
        public FBRewardedVideoAdBridgeErrorCallback RewardedVideoAdDidFailWithError;
        public readonly RewardData rewardData;
        public RewardedVideoAd(string placement_id, RewardData reward_data) : base(placement_id) { rewardData = reward_data; }
        public void LoadAd() => Load(() => RewardedVideoAdDidLoad?.Invoke(), e => RewardedVideoAdDidFailWithError?.Invoke(e));
        public bool Show() => Shown("RewardedVideo", () => RewardedVideoAdWillLogImpression?.Invoke());
        public void Close() => RewardedVideoAdDidClose?.Invoke();
    }
}

namespace Utility
{
    public static class AdUtility
    {
        /// <summary>Screen pixels per density-independent unit of the device.</summary>
        public static double density = 1;
        public static double convert(double pixels) => pixels / density;
    }
}
