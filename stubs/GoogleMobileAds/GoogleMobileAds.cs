// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): nothing is fetched or drawn; a
// banner answers OnAdLoaded on the next frame, shows/hides/destroys are printed and recorded in
// AdState, an interstitial is ready as soon as it is loaded and can be shown once, until destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class AdState
    {
        public static bool BannerVisible { get; set; }
        public static bool BannerLoaded { get; set; }
        public static int InterstitialsShown { get; set; }
        public static readonly List<string> Log = new List<string>();
        internal static BannerView Current;

        public static void Reset()
        {
            BannerVisible = false;
            BannerLoaded = false;
            InterstitialsShown = 0;
            Log.Clear();
            Current = null;
        }

        internal static void Print(string line)
        {
            Log.Add(line);
            Debug.Log(line);
        }
    }

    public sealed class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        AdSize() { }
    }

    public enum AdPosition { Top }

    public class AdRequest
    {
        AdRequest() { }

        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        bool destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdState.Current = this;
            AdState.BannerLoaded = false;
            AdState.BannerVisible = false;
        }

        public event EventHandler<EventArgs> OnAdLoaded;

        public void LoadAd(AdRequest request)
        {
            // A load never fails here and uses no network: OnAdLoaded fires on the next host
            // frame, whereas the plugin fetches an ad and can raise its failure event instead.
            StandIn.Host.Later(() =>
            {
                if (destroyed || AdState.Current != this) return;
                AdState.BannerLoaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Show() => SetVisible(true, "AdMob banner shown");

        public void Hide() => SetVisible(false, "AdMob banner hidden");

        public void Destroy()
        {
            if (destroyed) return;
            SetVisible(false, "AdMob banner destroyed");
            destroyed = true;
            if (AdState.Current == this)
            {
                AdState.Current = null;
                AdState.BannerLoaded = false;
            }
        }

        void SetVisible(bool visible, string line)
        {
            if (destroyed) return;
            if (AdState.Current == this) AdState.BannerVisible = visible;
            AdState.Print(line);
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        /// <summary>
        /// Loading is instant and cannot fail, so IsLoaded is true at once; the plugin fetches the
        /// ad asynchronously.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Destroy() => loaded = false;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            AdState.InterstitialsShown++;
            AdState.Print("AdMob interstitial shown");
        }
    }
}
