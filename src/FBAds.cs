/*
 * Loads and shows Audience Network banner, interstitial and rewarded video ads from a single
 * object that survives scene loads. Start requests each ad type whose placement id is set. Load
 * callbacks set ready flags, and the Show methods check them. A Show call displays the ad only
 * when it is ready, then clears the flag and requests the next ad; otherwise it disposes the ad
 * that is not ready and starts a new load. Load failures are only logged, so a failed ad stays
 * not ready until another load is requested.
 */
using AudienceNetwork;
using UnityEngine;

public class FBAds : MonoBehaviour
{
    /// <summary>
    /// Facebook Ads [Interstitial,Banner,RewardVideo]
    /// </summary>
    private InterstitialAd interstitialAd;
    private AdView adView;
    private RewardedVideoAd rewardedVideoAd;

    /// <summary>
    /// Set only by the interstitial load callback and cleared by ShowInterstitial; a load error
    /// leaves it false.
    /// </summary>
    private bool isInterstitialLoaded;
    private bool isRewardvideoLoaded;

    /// <summary>
    /// When set, every placement id gets a test-ad type prefix so that Audience Network serves test
    /// ads.
    /// </summary>
    public bool istest_ad;

    public string Bannerid, Interstitialid, Rewardvideoid;

    /// <summary>
    /// The single live instance; any later copy destroys itself in Awake.
    /// </summary>
    public static FBAds instance;

    private void Awake()
    {
        // Runs before the duplicate check, but the duplicate is then destroyed, so only the first
        // object persists.
        DontDestroyOnLoad(this);
       if (instance == null)
        {
           
            instance = this;
        }
        else Destroy(gameObject);
    }
    void Start()
    {
        // Equals is called on each id, so the ids must not be null; Unity serializes public string
        // fields as empty, not null.
        if (!Bannerid.Equals(string.Empty))
            LoadBanner();
        if (!Interstitialid.Equals(string.Empty))
            LoadInterstitial();
        if (!Rewardvideoid.Equals(string.Empty))
            LoadRewardedVideo();
    }


    public void LoadInterstitial()
    {
        // Create the interstitial unit with a placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your game.
        if (istest_ad == true)
        {
            // The prefix is added in front of the real id after a '#', so test mode still needs a
            // placement id.
            interstitialAd = new AudienceNetwork.InterstitialAd("IMG_16_9_APP_INSTALL#" + Interstitialid);
        }
        else
        {
            interstitialAd = new AudienceNetwork.InterstitialAd(Interstitialid);
        }


        // Set delegates for interstitial ad handling below
        interstitialAd.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        interstitialAd.InterstitialAdDidLoad = (delegate () {
            Debug.Log("Interstitial ad loaded.");
            isInterstitialLoaded = true;
        });
        interstitialAd.InterstitialAdDidFailWithError = (delegate (string error) {
            Debug.Log("Interstitial ad failed to load with error: " + error);
        });
        interstitialAd.InterstitialAdWillLogImpression = (delegate () {
            Debug.Log("Interstitial ad logged impression.");
        });
        interstitialAd.InterstitialAdDidClick = (delegate () {
            Debug.Log("Interstitial ad clicked.");
        });

        // When the user closes the interstitial, the closed ad is disposed, not the next one that
        // ShowInterstitial already requested; a new load starts only when no next one was requested.
        AudienceNetwork.InterstitialAd closed_ad = interstitialAd;
        interstitialAd.interstitialAdDidClose = (delegate () {
            Debug.Log("Interstitial ad did close.");
            if (closed_ad != null)
            {
                closed_ad.Dispose();
            }
            if (interstitialAd == closed_ad)
                LoadInterstitial();
        });
        // Initiate the request to load the ad.
        interstitialAd.LoadAd();
    }

    public void ShowInterstitial()
    {
        // A call made before the load callback fires disposes the pending ad and starts another
        // load; it does not wait and show the ad later.
        if (isInterstitialLoaded)
        {
            interstitialAd.Show();
            // Clearing the flag stops a second call from showing again before the next load
            // finishes.
            isInterstitialLoaded = false;
            LoadInterstitial();
        }
        else
        {
            if (interstitialAd != null)
                interstitialAd.Dispose();
            LoadInterstitial();
        }
    }

    public void LoadBanner()
    {
        // Disposes the previous banner first, so repeated calls keep only one banner.
        if (adView)
        {
            adView.Dispose();
        }
        // Create a banner's ad view with a unique placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your game.
        if (istest_ad == true)
        {
            adView = new AudienceNetwork.AdView("IMG_16_9_APP_INSTALL#" + Bannerid, AdSize.BANNER_HEIGHT_50);
        }
        else
        {
            adView = new AudienceNetwork.AdView(Bannerid, AdSize.BANNER_HEIGHT_50);

        }


        // Set delegates for banner ad handling below
        adView.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        adView.AdViewDidLoad = (delegate () {
            Debug.Log("Banner loaded.");
            // The screen height is converted with AdUtility.convert, and subtracting the 50-unit
            // banner height places the banner along the bottom edge.
            double height = Utility.AdUtility.convert(Screen.height);
            adView.Show(height - 50);
        });
        adView.AdViewDidFailWithError = (delegate (string error) {
            Debug.Log("Banner failed to load with error: " + error);
        });
        adView.AdViewWillLogImpression = (delegate () {
            Debug.Log("Banner logged impression.");
        });
        adView.AdViewDidClick = (delegate () {
            Debug.Log("Banner clicked.");
        });
        // Initiate the request to load the ad.
        adView.LoadAd();
    }

    public void LoadRewardedVideo()
    {
        // The same fixed user and currency strings are sent with every rewarded request.
        string userId = "USER_ID";
        string rewardId = "REWARD_ID";
        AudienceNetwork.RewardData rewardData = new AudienceNetwork.RewardData();
        rewardData.UserId = userId;
        rewardData.Currency = rewardId;

        if (istest_ad == true)
        {
            // Create the rewarded video unit with a placement ID (generate your own on the Facebook app settings).
            // Use different ID for each ad placement in your game.
            rewardedVideoAd = new AudienceNetwork.RewardedVideoAd("VID_HD_16_9_15S_APP_INSTALL#" + Rewardvideoid, rewardData);
        }
        else
        {
            // Create the rewarded video unit with a placement ID (generate your own on the Facebook app settings).
            // Use different ID for each ad placement in your game.
            rewardedVideoAd = new AudienceNetwork.RewardedVideoAd(Rewardvideoid, rewardData);
        }

        // Set delegates for rewarded video ad handling below
        rewardedVideoAd.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        rewardedVideoAd.RewardedVideoAdDidLoad = (delegate () {
            Debug.Log("RewardedVideo ad loaded.");
            isRewardvideoLoaded = true;
        });
        rewardedVideoAd.RewardedVideoAdDidFailWithError = (delegate (string error) {
            Debug.Log("RewardedVideo ad failed to load with error: " + error);
        });
        rewardedVideoAd.RewardedVideoAdWillLogImpression = (delegate () {
            Debug.Log("RewardedVideo ad logged impression.");
        });
        rewardedVideoAd.RewardedVideoAdDidClick = (delegate () {
            Debug.Log("RewardedVideo ad clicked.");
        });
        // Closing disposes the closed ad, not the next one that ShowRewardedVideo already requested;
        // it does not start a new load.
        AudienceNetwork.RewardedVideoAd closed_ad = rewardedVideoAd;
        rewardedVideoAd.RewardedVideoAdDidClose = (delegate () {
            Debug.Log("Rewarded video ad did close.");
            if (closed_ad != null)
            {
                closed_ad.Dispose();
            }
        });

        // For S2S validation you need to register the following two callback
        rewardedVideoAd.RewardedVideoAdDidSucceed = (delegate () {
            // The server validation results are only logged; nothing in this class acts on them.
            Debug.Log("Rewarded video ad validated by server");
        });
        rewardedVideoAd.RewardedVideoAdDidFail = (delegate () {
            Debug.Log("Rewarded video ad not validated, or no response from server");
        });

        // Initiate the request to load the ad.
        rewardedVideoAd.LoadAd();
    }

    public void ShowRewardedVideo()
    {
        // Works like interstitials: a ready ad is shown, the flag is cleared and the next ad is
        // requested. Otherwise the pending ad is disposed and a load starts, and the caller has to
        // call again later.
        if (isRewardvideoLoaded)
        {
            rewardedVideoAd.Show();
            isRewardvideoLoaded = false;
            LoadRewardedVideo();
        }
        else
        {
            if (rewardedVideoAd != null)
                rewardedVideoAd.Dispose();
            LoadRewardedVideo();
            Debug.Log("Ad not loaded. Click load to request an ad.");
        }
    }

    void OnDestroy()
    {
        // Only the interstitial is disposed here; the banner and the rewarded video are not
        // touched.
        if (interstitialAd != null)
        {
            interstitialAd.Dispose();
        }

        Debug.Log("InterstitialAdTest was destroyed!");
    }
}
