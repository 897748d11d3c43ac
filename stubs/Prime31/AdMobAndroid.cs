// Stand-in for the Prime31 AdMob Android plug-in, written for this project: records banner state and one interstitial.
using System;

namespace Prime31
{
    public enum AdMobAdPlacement { TopLeft }

    public enum AdMobAndroidAd { phone320x50 }

    public static class AdMobAndroid
    {
        internal static bool bannerShown;
        internal static bool interstitialReady;
        static bool bannerCreated;

        public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { bannerCreated = true; bannerShown = true; }

        public static void hideBanner(bool shouldHide) { bannerShown = bannerCreated && !shouldHide; }

        /// <summary>
        /// Here the interstitial is ready at once, whereas the real plug-in loads it over the
        /// network and reports ready later.
        /// </summary>
        public static void requestInterstital(string interstitialUnitId) { interstitialReady = true; }

        public static bool isInterstitalReady() => interstitialReady;

        public static void displayInterstital()
        {
            if (!interstitialReady) return;
            interstitialReady = false;
            UnityEngine.Engine.Out.WriteLine("interstitial ad shown");
        }

        internal static void Reset() { bannerShown = false; bannerCreated = false; interstitialReady = false; }
    }
}
