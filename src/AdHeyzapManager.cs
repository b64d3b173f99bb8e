using UnityEngine;
using Heyzap;	// need this!


public enum TypeShowAdGold
{
    HEYZAP,
    COMMON
}

public enum AdType {
    Interstitial,
    Video,
    Incentivized,
    Banner
}
public enum AdTypeCallBack {
    Audio_starting,
    Audio_finished,

    Show,
    Hide,
    Click,
    Failed,
    Available,
    Fetch_failed,
    Can_not_Show_video,

    failed,
    show,
    hide,
    click,

    Incentivized_result_complete,
    Incentivized_result_incomplete
}
public enum CallBackType
{
    //Banner 
    failed,
    show,
    hide,
    click,

    //Video
    video_show_failed,
    video_hide,

    //Incentivized Ad 
    incentivized_result_complete,
    incentivized_result_incomplete,
    incentivized_show_failed,
    incentivized_hide
}
/// <summary>
/// Static wrapper around the Heyzap SDK: starts it, registers one listener per ad format, and
/// fetches, shows and checks ads by type and tag.
/// </summary>
public class AdHeyzapManager : MonoBehaviour
{
    public static string IDKEY_HEYZAP = "YOUR_HEYZAP_PUBLISHER_ID";
    /// <summary>
    /// Only one incentivized callback is kept; each successful incentivized show replaces the one
    /// before it.
    /// </summary>
    public static CallBackEndOneVideoAds callBackIIncentivizedAd;

    #region Heyzap for Android
    /// <summary>
    /// Start Heyzap
    /// </summary>
    public static void StartHeyzap()
    {
        //callback status when call API of HeyZAp
        HeyzapAds.NetworkCallbackListener networkListener = new Heyzap.HeyzapAds.NetworkCallbackListener(NetworkCallback);
        // The network listener is set before HeyzapAds.Start so network events raised during
        // start-up are logged too.
        HeyzapAds.SetNetworkCallbackListener(networkListener);


        // StartHeyzap must run before FetchAd, ShowAd or GetAvalibleAd, since the display
        // listeners are registered here.
        HeyzapAds.Start(IDKEY_HEYZAP, HeyzapAds.FLAG_NO_OPTIONS);

        //SetDisplayListener --> listen the result of showing banner Ads
        HZBannerAd.AdDisplayListener bannerListerner = new HZBannerAd.AdDisplayListener(BannerListerner);
        HZBannerAd.SetDisplayListener(bannerListerner);

        //SetDisplayListener --> listen the result of call Sucess/Show/Fail of interstitial Ads
        HZInterstitialAd.AdDisplayListener interstitialListener = new HZInterstitialAd.AdDisplayListener(InterstitialListerner);
        HZInterstitialAd.SetDisplayListener(interstitialListener);

        //set listene for result ad
        setListenerHZIncentivizedAd();

        //SetDisplayListener --> listen the result of call Sucess/Show/Fail of video Ads
        HZVideoAd.AdDisplayListener videoListener = new HZVideoAd.AdDisplayListener(VideoListerner);
        HZVideoAd.SetDisplayListener(videoListener);

        Heyzap.HeyzapAds.ShowDebugLogs();
    }

    /// <summary>
    /// Load Ads if Ad Dont have
    /// </summary>
    /// <param name="tag">Name of Tag cua Heyzap</param>
    /// <param name="type">Type cua Ad</param>
    public static void FetchAd(AdType type, string tag = "default")
    {
        Debug.Log("Fetching " + type.ToString() + " with tag: " + tag);
        // Banner has no case here, so fetching a banner does nothing; a banner is loaded when
        // shown.
        switch (type)
        {
            case AdType.Interstitial:
                // Fetch only when nothing is cached for this tag, so repeated calls do not start
                // duplicate requests.
                if (!HZInterstitialAd.IsAvailable(tag))
                {
                    HZInterstitialAd.Fetch(tag);
                }
                break;

            case AdType.Video:
                if (!HZVideoAd.IsAvailable(tag))
                {
                    HZVideoAd.Fetch(tag);
                }
                break;

            case AdType.Incentivized:
                if (!HZIncentivizedAd.IsAvailable(tag))
                {
                    HZIncentivizedAd.Fetch(tag);
                }
                break;
        }
    }

    /// <summary>
    /// Show Ad Heyzap, each type will have different options.
    /// </summary>
    /// <param name="type">Type  --> Interstitial/Video/Incentivized/Banner</param>
    /// <param name="tag">Name of Tag in HeyZApp</param>
    public static void ShowAd(AdType type, CallBackEndOneVideoAds callBackNoShow, CallBackEndOneVideoAds callBackEnd = null, string tag = "default")
    {
        //default option of Ad
        HZShowOptions showOptions = new HZShowOptions();
        showOptions.Tag = tag;

        //Incentivized--> get gold for user 
        HZIncentivizedShowOptions incentivizedOptions = new HZIncentivizedShowOptions();
        incentivizedOptions.Tag = tag;
        incentivizedOptions.IncentivizedInfo = "test app incentivized info!";
        
        HZBannerShowOptions bannerShowOptions = new HZBannerShowOptions();
        bannerShowOptions.Tag = tag;
        bannerShowOptions.Position = "top";

        Debug.Log("Showing " + type.ToString() + " with tag: " + tag);
        // For interstitial and video, an unavailable ad is skipped silently and neither callback
        // runs; only the incentivized case reports failure through callBackNoShow.
        switch (type)
        {
            case AdType.Interstitial:
                if (HZInterstitialAd.IsAvailable(tag))
                {
                    HZInterstitialAd.ShowWithOptions(showOptions);
                }
                break;

            case AdType.Video:
                if (HZVideoAd.IsAvailable(tag))
                {
                    HZVideoAd.ShowWithOptions(showOptions);
                }
                break;

            case AdType.Incentivized:
                if (HZIncentivizedAd.IsAvailable(tag))
                {
                    HZIncentivizedAd.ShowWithOptions(incentivizedOptions);
                    // Set after ShowWithOptions; this relies on the SDK reporting results
                    // asynchronously, after this assignment.
                    callBackIIncentivizedAd = callBackEnd;
                }
                else
                {
                    if (callBackNoShow != null)
                    {
                        // callBackEnd is not stored in this branch, so a caller that needs the
                        // outcome should handle Can_not_Show_video here.
                        callBackNoShow.Invoke(AdTypeCallBack.Can_not_Show_video, tag);
                    }
                }
                break;
            case AdType.Banner:
                // Banners are shown without an availability check, positioned at the top of the
                // screen.
                HZBannerAd.ShowWithOptions(bannerShowOptions);
                break;
        }
    }

    /// <summary>
    /// Check whether an Ad is available from Heyzap
    /// </summary>
    /// <param name="type">Interstitial, video or Incentivized</param>
    /// <param name="tag">Name of Tag of Heyzap</param>
    /// <returns>If Avalible, it will return true, not wil be false</returns>
    public static bool GetAvalibleAd(AdType type, string tag = "default")
    {
        Debug.Log("Avalible " + type.ToString() + " with tag: " + tag);
        switch (type)
        {
            case AdType.Interstitial:
                return HZInterstitialAd.IsAvailable(tag);
            case AdType.Video:
                return HZVideoAd.IsAvailable(tag);
            case AdType.Incentivized:
                return HZIncentivizedAd.IsAvailable(tag);
            // Banner availability is not queried, so this type always returns false.
            case AdType.Banner:
                break;
        }
        return false;
    }

    #region BANNER
    public static void HideBanner()
    {
        Debug.Log("Hiding Banner");
        HZBannerAd.Hide();
    }
    public static void DestroyBanner()
    {
        Debug.Log("Destroying Banner");
        HZBannerAd.Destroy();
    }
    #endregion

    #endregion

    #region Ad mediation TEST--> Check version setup, No need
    public static void ShowMediationTest()
    {
        Debug.Log("Showing mediation test suite");
        HeyzapAds.ShowMediationTestSuite();
    }
    #endregion

    #region Callback for Heyzap
    /// <summary>
    /// Result of Incentivized AD.
    /// Var callBackIIncentivizedAd is a delegate function, for call back function must static, choose Incentivized Ad to show, get result...
    /// </summary>
    private static void setListenerHZIncentivizedAd()
    {
        // Maps the SDK's state strings to AdTypeCallBack values; unmatched strings are dropped,
        // and nothing runs while no incentivized callback has been set.
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (callBackIIncentivizedAd != null)
            {
                // Only one state string can match per call, so at most one callback fires.
                if (adState.Equals("incentivized_result_complete"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Incentivized_result_complete, adTag);
                }
                if (adState.Equals("incentivized_result_incomplete"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Incentivized_result_incomplete, adTag);
                }
                if (adState.Equals("show"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Show, adTag);
                }
                if (adState.Equals("hide"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Hide, adTag);
                }
                if (adState.Equals("click"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Click, adTag);
                }
                if (adState.Equals("failed"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Failed, adTag);
                }
                if (adState.Equals("available"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Available, adTag);
                }
                if (adState.Equals("fetch_failed"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Fetch_failed, adTag);
                }
                if (adState.Equals("audio_starting"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Audio_starting, adTag);
                }
                if (adState.Equals("audio_finished"))
                {
                    callBackIIncentivizedAd(AdTypeCallBack.Audio_finished, adTag);
                }
            }
        };
        HZIncentivizedAd.SetDisplayListener(listener);
    }

    /// <summary>
    /// Log the algorithm for server manager Ad from Heyzap
    /// </summary>
    /// <param name="network"></param>
    /// <param name="callback"></param>
    private static void NetworkCallback(string network, string callback)
    {
        Debug.Log("[" + network + "]: " + callback);
    }

    /// <summary>
    /// Result for showing status ad 
    /// </summary>
    /// <param name="adState"></param>
    /// <param name="adTag"></param>
    static void BannerListerner(string adState, string adTag)
    {
        Debug.Log("BANNER: " + adState + " Tag : " + adTag);
        // Dimensions are read only once the banner reports "loaded".
        if (adState == "loaded")
        {
            Rect currentBannerDimensions;
            currentBannerDimensions = new Rect();
            HZBannerAd.GetCurrentBannerDimensions(out currentBannerDimensions);
            Debug.Log(string.Format("    (x,y): ({0},{1}) - WxH: {2}x{3}",
                currentBannerDimensions.x,
                currentBannerDimensions.y,
                currentBannerDimensions.width,
                currentBannerDimensions.height));
        }
    }
    /// <summary>
    /// Result for showing status ad 
    /// </summary>
    /// <param name="adState"></param>
    /// <param name="adTag"></param>
    static void InterstitialListerner(string adState, string adTag)
    {
        Debug.Log("INTERSTITIAL: " + adState + " Tag : " + adTag);
    }

    /// <summary>
    /// Result for showing status ad 
    /// </summary>
    /// <param name="adState"></param>
    /// <param name="adTag"></param>
    static void VideoListerner(string adState, string adTag)
    {
        Debug.Log("VIDEO: " + adState + " Tag : " + adTag);
    }
    #endregion

}
