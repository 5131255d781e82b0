/*
 * Shows ads from AdMob, Heyzap and Unity Ads through one shared instance. The private constructor
 * starts the SDKs and preloads a hidden AdMob banner and an AdMob interstitial. The interstitial
 * is rebuilt whenever it closes or fails to load. The game load, level failed, level complete and
 * quit methods each try one network first and fall back to the others. A flag or counter for each
 * of those methods rotates which network leads on the next call.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class AdsManager
{
    private BannerView bannerView;
    //google admob
    public const string AdmobBannerID = "YOUR_ADMOB_BANNER_ID";
    //initializing Interstitial Ads
    private InterstitialAd interstitial;
    public const string AdmobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
    //heyzap
    public const string HeyzapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";
    //unity ads
    public const string UnityGameID = "YOUR_UNITY_GAME_ID";
    //ad counters variables
    private int levelCompleteCounter = 0;
    /// <summary>
    /// Each flag picks which network a show method tries first. It is inverted at the end of every
    /// call, so successive calls alternate even when no ad was shown.
    /// </summary>
    private bool admobLevelLoad = true;
    private bool levelFailedUnity = true;
    private bool pauseUnity = true;
    private bool quitHeyzap = true;


    /// <summary>
    /// Runs once, from the static field initializer below. Heyzap is started only outside the Unity
    /// editor, while Unity Ads is initialized everywhere with test mode off. The banner and
    /// interstitial requests come last so both ad objects exist before any show method runs.
    /// </summary>
    private AdsManager()
    {
        //google
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");


        //heyzap
        if (!Application.isEditor)
        {
            Heyzap.HeyzapAds.Start(HeyzapPublisherID, 0);
        }

        //unity
        Advertisement.Initialize(UnityGameID,false);
        this.RequestBanner();
        this.RequestInterstitial();
    }
    //creating an instance of ad manager
    private static AdsManager _manager = new AdsManager();
    public static AdsManager defaultManager
    {
        get { if (_manager == null) { _manager = new AdsManager(); } return _manager; }
    }

    void RequestBanner()
    {
        // Create a smart banner at the top of the screen.
        bannerView = new BannerView(AdmobBannerID, AdSize.SmartBanner, AdPosition.Top);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
        // The banner is loaded hidden and stays off screen until ShowBanner is called.
        bannerView.Hide();
    }
    public void ShowBanner()
    {
        bannerView.Show();
    }
    public void HideBanner()
    {
        bannerView.Hide();
    }



    /// <summary>
    /// Builds a fresh interstitial and subscribes both handlers before loading, so the close or
    /// failure of this exact object triggers the next request.
    /// </summary>
    void RequestInterstitial()
    {
        // Create an interstitial.
        interstitial = new InterstitialAd(AdmobInterstitialID);
        // Register for ad events.
        interstitial.OnAdClosed += HandleOnAdClosed;
        // A load failure requests a replacement, as closing does.
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        
        // Load an interstitial ad.
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

   

  
    /// <summary>
    /// An interstitial is not reused after closing. The handlers are detached first so the
    /// destroyed object no longer refers to this manager's methods, then a new one is built and
    /// loaded.
    /// </summary>
    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        // Unsubscribe from events.  
        interstitial.OnAdClosed -= HandleOnAdClosed;
        interstitial.OnAdFailedToLoad -= HandleOnAdFailedToLoad;
        // Destroy the old Ad object.
        interstitial.Destroy();
        // Request a new ad.
        this.RequestInterstitial();
    }

    // Handle admob errors
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Unsubscribe from events.
        interstitial.OnAdClosed -= HandleOnAdClosed;
        // This is the same teardown as on close, so a failed load is retried at once with a new
        // object rather than left unloaded.
        interstitial.OnAdFailedToLoad -= HandleOnAdFailedToLoad;
        // Destroy the old Ad object.
        interstitial.Destroy();
        // Request a new ad.
        this.RequestInterstitial();
    }

   //ad availability
    public bool rewardedAdAvailable()
    {
        // Reports whether the AdMob interstitial held here is loaded; no separate rewarded ad
        // object is consulted.
        return this.interstitial != null && this.interstitial.IsLoaded();
    }
    public bool rewardedVideoAvailable()
    {
        return Advertisement.IsReady("rewardedVideo");
    }


    //Game load Ad
   public void ShowGameLoadAd()
    {
        // With the flag true, AdMob goes first and Unity Ads is the fallback; with it false, the
        // order is reversed. At most one ad is shown per call.
        if (admobLevelLoad)//admob
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
            else //unity
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
        else //unity
    if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        // Flipped unconditionally, so the first call leads with AdMob, the second with Unity, the
        // third with AdMob again, and so on.
        admobLevelLoad = !admobLevelLoad;
    }

    //Level failed Ad
    public void ShowLevelFailedAd()
    {
        /*Switches between unity and admob ads*/
        if ( levelFailedUnity)//unity first
        {
            // Uses the opposite starting order to the game load ad: Unity Ads first when the flag
            // is true, AdMob first when it is false.
            if (Advertisement.IsReady())//unity
            {
                Advertisement.Show();//unity
            }
            else if (this.interstitial.IsLoaded())//admob
            {
                this.interstitial.Show();
            }

        }
        else//admob 
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        //else unity
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        levelFailedUnity = !levelFailedUnity;
    }

    

    //Level Complete Ad
    public void ShowLevelCompleteAd()
    {
        // The counter cycles through 0, 1 and 2 and picks the leading network: Unity Ads, then
        // Heyzap, then AdMob, each falling back to the other two.
        if (levelCompleteCounter == 0)//unity has this
        {
            if (Advertisement.IsReady())//unity
            {
                Advertisement.Show();
            }
            else if (Heyzap.HZInterstitialAd.IsAvailable())//heyzap
            {
                Heyzap.HZInterstitialAd.Show();
            }
            else if (this.interstitial.IsLoaded())//admob
            {
                this.interstitial.Show();
            }
        }
        else if (levelCompleteCounter == 1)//heyzap
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())//heyzap
            {
                Heyzap.HZInterstitialAd.Show();
            }
            else if (this.interstitial.IsLoaded())//admob
            {
                this.interstitial.Show();
            }
            else if (Advertisement.IsReady())//unity
            {
                Advertisement.Show();
            }
        }
        else if (levelCompleteCounter == 2)//admob
        {
            if (this.interstitial.IsLoaded())//admob
            {
                this.interstitial.Show();
            }
            else if (Heyzap.HZInterstitialAd.IsAvailable())//heyzap
            {
                Heyzap.HZInterstitialAd.Show();
            }
            else if (Advertisement.IsReady())//unity
            {
                Advertisement.Show();
            }
        }
        // Incremented after showing and wrapped back to 0 once it passes 2, so the fourth call
        // behaves like the first.
        levelCompleteCounter++;
        if (levelCompleteCounter > 2)
        {
            levelCompleteCounter = 0;
        }

    }

    //Level Pause Ad
    public void ShowPauseAd()
    {

        // Shows the rewardedVideo placement with no result callback, so finishing it here grants
        // no coins.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo");
        }

    }
    //Show admob interstitial ad
    public void ShowAdmobInterstitialAd()
    {
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
    }
    //showquit ad
    public void ShowQuitAd()
    {
        // Heyzap leads with Unity Ads as fallback when the flag is true, and Unity leads with
        // Heyzap as fallback when it is false. AdMob is never tried here.
        if (quitHeyzap)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.Show();
            }
            else
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
        else
              if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        quitHeyzap = !quitHeyzap;
    }

    //show unity rewarded ad
    public void ShowUnityRewardedVideo()
    {
        // The callback is attached before the readiness check. If the placement is not ready,
        // nothing is shown and the callback never runs.
        ShowOptions Rewardedoptions = new ShowOptions();
        Rewardedoptions.resultCallback = AdCallbackhandler;
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", Rewardedoptions);
        }
    }

    //show heyzap
    public void Show_heyzap()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
    }
    //show unity ad
    public void Show_unity()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }
    //callbackhandler

    private void AdCallbackhandler(ShowResult result)
    {
        // Finished adds 500 to the stored Coins value and saves at once. PlayerPrefs.GetInt
        // returns 0 for a missing key, so the first reward sets it to 500. Skipped and Failed only
        // log.
        switch (result)
        {
            case ShowResult.Finished:
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 500);
                PlayerPrefs.Save();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }
    
}
