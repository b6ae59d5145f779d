/*
 * Checks the FBAds ad holder: one instance kept across scene loads, ads loaded at start and shown
 * on call, the failure path for empty placement ids, the test-id prefixes, and disposal on close,
 * replacement and destroy. Ads builds each holder on an inactive object so the ids are set before
 * its scripts wake. Ad reads the holder's private ad fields through reflection. The constructor
 * clears the static instance, the shown counter and the density, since statics outlive each test.
 */
using System.Reflection;
using AudienceNetwork;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    /// <summary>
    /// GetField gives null for a misspelt name, so the GetValue call then throws instead of
    /// returning null.
    /// </summary>
    static T Ad<T>(FBAds ads, string field) =>
        (T)typeof(FBAds).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ads);

    /// <summary>
    /// The ids and test flag go in while the object is inactive, and activation comes last, so the
    /// component wakes with them in place.
    /// </summary>
    static FBAds Ads(string banner, string inter, string reward, bool test = false)
    {
        var g = new GameObject("FBAds");
        g.SetActive(false);
        var a = g.AddComponent<FBAds>();
        a.Bannerid = banner; a.Interstitialid = inter; a.Rewardvideoid = reward; a.istest_ad = test;
        g.SetActive(true);
        return a;
    }

    public AdsTests() { FBAds.instance = null; AdBase.shown_count = 0; Utility.AdUtility.density = 1; }

    [Fact]
    public void One_kept_instance_loads_its_ads_at_start_and_shows_them_on_call()
    {
        EngineHost.SetScenes("Home", "levels");
        // Density 2 halves the expected banner offset, 1920 / 2 - 50 = 910; it is put back to 1
        // right after, so later steps see the default.
        Utility.AdUtility.density = 2;
        var ads = Ads("banner", "inter", "video");
        EngineHost.Frame();
        var banner = Ad<AdView>(ads, "adView");
        Assert.Equal("banner", banner.placementId);
        Assert.Equal(1920 / 2 - 50, banner.shown_at);  // along the bottom edge
        Utility.AdUtility.density = 1;
        Assert.Equal(1, AdBase.shown_count);

        FBAds second = null;
        // When Home loads, the builder makes a second holder; the test expects that one gone (null
        // by Unity's destroyed-object check) and the first still the static instance.
        EngineHost.SceneBuilder = name => { if (name == "Home") second = Ads("b2", "i2", "v2"); };
        Application.LoadLevel("levels");
        EngineHost.Frame();
        Application.LoadLevel("Home");  // the home scene holds its own FBAds again
        EngineHost.Frames(2);
        Assert.True(ads != null && second == null);
        Assert.Same(ads, FBAds.instance);

        // A show raises the shared counter by one and swaps in a fresh interstitial with the same
        // placement id, so the ad shown and the ad kept ready are different objects.
        int shown = AdBase.shown_count;
        var first = Ad<InterstitialAd>(ads, "interstitialAd");
        FBAds.instance.ShowInterstitial();
        Assert.Equal(shown + 1, AdBase.shown_count);
        var next = Ad<InterstitialAd>(ads, "interstitialAd");
        Assert.NotSame(first, next);
        Assert.Equal("inter", next.placementId);
        first.Close();  // the user closes the shown ad: it goes, the next one stays ready
        Assert.True(first.disposed && !next.disposed);
        Assert.Same(next, Ad<InterstitialAd>(ads, "interstitialAd"));
        var video = Ad<RewardedVideoAd>(ads, "rewardedVideoAd");
        FBAds.instance.ShowRewardedVideo();
        video.Close();  // the user closes it; the next one is still shown
        FBAds.instance.ShowRewardedVideo();
        // Three shows in all: one interstitial and two rewarded videos.
        Assert.Equal(shown + 3, AdBase.shown_count);
        Assert.Equal("video", Ad<RewardedVideoAd>(ads, "rewardedVideoAd").placementId);
    }

    [Fact]
    public void Shows_before_a_load_only_load_test_ids_get_the_prefix_and_close_disposes()
    {
        // With empty ids, neither banner nor interstitial exists after the first frame, neither
        // show counts, and the failure and not-loaded lines go to the log.
        var ads = Ads("", "", "");
        EngineHost.Frame();
        Assert.Null(Ad<AdView>(ads, "adView"));
        Assert.Null(Ad<InterstitialAd>(ads, "interstitialAd"));
        ads.ShowInterstitial();
        ads.ShowRewardedVideo();
        Assert.Equal(0, AdBase.shown_count);
        Assert.Contains("Interstitial ad failed to load with error: No fill: empty placement id", EngineHost.Log);
        Assert.Contains("Ad not loaded. Click load to request an ad.", EngineHost.Log);
        ads.Interstitialid = "i";  // a load that succeeds makes the next show work
        ads.ShowInterstitial();
        // Two calls, but only one is counted.
        ads.ShowInterstitial();
        Assert.Equal(1, AdBase.shown_count);
        Object.DestroyImmediate(ads.gameObject);
        // Cleared by hand, as the constructor does, before a second holder is built in the same
        // test.
        FBAds.instance = null;

        // The test flag prefixes the banner and interstitial ids with one format tag and the video
        // id with another, and the video carries reward data for USER_ID.
        ads = Ads("b", "i", "v", true);
        EngineHost.Frame();
        var inter = Ad<InterstitialAd>(ads, "interstitialAd");
        var video = Ad<RewardedVideoAd>(ads, "rewardedVideoAd");
        Assert.Equal("IMG_16_9_APP_INSTALL#b", Ad<AdView>(ads, "adView").placementId);
        Assert.Equal("IMG_16_9_APP_INSTALL#i", inter.placementId);
        Assert.Equal("VID_HD_16_9_15S_APP_INSTALL#v", video.placementId);
        Assert.Equal("USER_ID", video.rewardData.UserId);

        inter.Close();  // disposes and loads the next
        Assert.True(inter.disposed);
        var reloaded = Ad<InterstitialAd>(ads, "interstitialAd");
        Assert.False(reloaded.disposed);
        video.Close();
        Assert.True(video.disposed);
        var banner = Ad<AdView>(ads, "adView");
        ads.LoadBanner();  // a new banner replaces the old one
        Assert.True(banner.disposed);

        // Destroy takes effect at the end of the frame; after it, the ready interstitial is
        // disposed but the current banner is not.
        Object.Destroy(ads.gameObject);
        EngineHost.Frame();
        Assert.True(reloaded.disposed);
        Assert.False(Ad<AdView>(ads, "adView").disposed);
    }
}
