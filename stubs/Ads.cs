// Stand-ins for the ad services, AdMob (GoogleMobileAds.Api) and StartApp: no ad is fetched. A load
// always succeeds; a shown ad is written as a line, and the viewer closes it at once.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
#pragma warning disable CS0067 // no ad here fails to load or leaves the game
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore CS0067
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Console.WriteLine("AdMob ad shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        // Releases the native ad, of which there is none here.
        public void Destroy() { }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public interface AdEventListener
        {
            void onReceiveAd();
        }

        public interface AdDisplayListener
        {
            void adDisplayed();
            void adHidden();
        }

        public static void init() { }

        public static void loadAd(AdEventListener listener)
        {
            listener.onReceiveAd();
        }

        public static void showAd(AdDisplayListener listener)
        {
            Console.WriteLine("StartApp ad shown");
            listener.adDisplayed();
            listener.adHidden();
        }
    }
}
