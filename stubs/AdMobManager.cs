// Stand-in for the ad service (no ads are fetched or shown): keeps the banner and interstitial
// state, counts what was shown and prints each call.
using UnityEngine;

namespace AllInOneWordGame
{
    public class AdMobManager : Singleton<AdMobManager>
    {
        public bool isBannerLoaded, isBannerVisible, isInterstitialLoaded;
        public int interstitialsShown;

        public void Start()
        {
            Debug.Log("AdMob: Start");
        }

        public void RequestBanner()
        {
            isBannerLoaded = true;
            isBannerVisible = true;
            Debug.Log("AdMob: RequestBanner");
        }

        public void HideBanner()
        {
            isBannerVisible = false;
            Debug.Log("AdMob: HideBanner");
        }

        public void RequestInterstitial()
        {
            isInterstitialLoaded = true;
            Debug.Log("AdMob: RequestInterstitial");
        }

        /// <summary>
        /// Shows one only when one is loaded.
        /// </summary>
        public void ShowInterstitial()
        {
            if (isInterstitialLoaded)
            {
                isInterstitialLoaded = false;
                interstitialsShown++;
            }
            Debug.Log("AdMob: ShowInterstitial (shown " + interstitialsShown + ")");
        }
    }
}
