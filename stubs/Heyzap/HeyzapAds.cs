// Stands in for the Heyzap ads SDK (namespace Heyzap): no ad is ever available; fetches and shows report failure to the listeners.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public delegate void NetworkCallbackListener(string network, string callback);

        private static NetworkCallbackListener networkListener;

        public static void SetNetworkCallbackListener(NetworkCallbackListener listener)
        {
            networkListener = listener;
        }

        /// <summary>
        /// Does nothing here; the SDK's Start initializes it with the publisher id.
        /// </summary>
        public static void Start(string publisherId, int options)
        {
        }

        public static void ShowDebugLogs()
        {
        }

        public static void ShowMediationTestSuite()
        {
        }
    }

    public class HZShowOptions
    {
        public string Tag = "default";
    }

    public class HZIncentivizedShowOptions : HZShowOptions
    {
        public string IncentivizedInfo;
    }

    public class HZBannerShowOptions : HZShowOptions
    {
        public string Position = "bottom";
    }

    /// <summary>What every ad format shares; each format keeps its own listener.</summary>
    public class HZAdFormat<TFormat>
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        protected static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
        }

        public static bool IsAvailable(string tag)
        {
            return false;
        }

        public static void Fetch(string tag)
        {
            if (listener != null) listener("fetch_failed", tag);
        }

        public static void ShowWithOptions(HZShowOptions options)
        {
            if (listener != null) listener("failed", options != null ? options.Tag : "default");
        }
    }

    public class HZInterstitialAd : HZAdFormat<HZInterstitialAd>
    {
    }

    public class HZVideoAd : HZAdFormat<HZVideoAd>
    {
    }

    public class HZIncentivizedAd : HZAdFormat<HZIncentivizedAd>
    {
    }

    public class HZBannerAd : HZAdFormat<HZBannerAd>
    {
        /// <summary>
        /// Always false with an empty rect in this stub; the SDK gives true and the banner's size
        /// while a banner is shown.
        /// </summary>
        public static bool GetCurrentBannerDimensions(out Rect banner)
        {
            banner = new Rect();
            return false;
        }

        public static void Hide()
        {
        }

        public static void Destroy()
        {
        }
    }
}
