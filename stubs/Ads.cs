// Stand-ins for the ad services: Unity Ads (UnityEngine.Advertisements), which AdsManager calls,
// and the Google Mobile Ads types that src/GoogleMobileAds names but doesn't hold. There is no ad
// service here: nothing is shown, and each call reports what it was asked to show.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => Debug.Log("Advertisement.Show " + placementId);

        public static class Banner
        {
            public static void Show(string placementId) => Debug.Log("Advertisement.Banner.Show " + placementId);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
