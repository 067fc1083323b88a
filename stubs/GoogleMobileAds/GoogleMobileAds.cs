// Stand-in for the Google Mobile Ads plugin and its ad network: BannerView and InterstitialAd work
// through AdNetworkClient, which answers each load on a later frame and prints what the player
// would see. No purchase ever completes.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class AdEvents : IAdListener
    {
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        void IAdListener.FireAdLoaded() => AdLoaded?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdFailedToLoad(string message) => AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
        void IAdListener.FireAdOpened() => AdOpened?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdClosing() => AdClosing?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdClosed() => AdClosed?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdLeftApplication() => AdLeftApplication?.Invoke(this, EventArgs.Empty);
    }

    public class BannerView : AdEvents
    {
        readonly IGoogleMobileAdsBannerClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new AdNetworkClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) => client.LoadAd(request);
    }

    public class InterstitialAd : AdEvents
    {
        readonly IGoogleMobileAdsInterstitialClient client;

        public InterstitialAd(string adUnitId)
        {
            client = new AdNetworkClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) => client.LoadAd(request);
        public bool IsLoaded() => client.IsLoaded();
        public void Show() => client.ShowInterstitial();
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal class AdNetworkClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        readonly IAdListener listener;
        string adUnitId;
        AdPosition? position;
        bool loaded;

        public AdNetworkClient(IAdListener listener) => this.listener = listener;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => AdNetwork.Answer(() =>
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                listener.FireAdFailedToLoad("no ad unit id");
                return;
            }
            loaded = true;
            if (position != null) ShowBannerView();
            listener.FireAdLoaded();
        });

        public void ShowBannerView() => Console.WriteLine("Ad: banner shown at " + position);
        /// <summary>
        /// Hiding and destroying do nothing in this stub, whereas the plugin takes the banner off
        /// the screen.
        /// </summary>
        public void HideBannerView() { }
        public void DestroyBannerView() { }
        public bool IsLoaded() => loaded;

        public void ShowInterstitial()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Ad: interstitial shown");
        }

        public void DestroyInterstitial() { }
        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) { }
    }

    // The network's answers arrive through a kept object's Update, never inside LoadAd.
    internal class AdNetwork : MonoBehaviour
    {
        static List<Action> answers = new List<Action>();
        static AdNetwork runner;

        internal static void Answer(Action answer)
        {
            if (runner == null)
            {
                var go = new GameObject("Ad network");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<AdNetwork>();
            }
            answers.Add(answer);
        }

        void Update()
        {
            var due = answers;
            answers = new List<Action>();
            due.ForEach(a => a());
        }
    }
}
