// A stand-in for the rest of the Google Mobile Ads plug-in: only the members AdNetwork calls. No ad
// service is reachable here, so an interstitial never loads and says why.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded
        {
            add { }
            remove { }
        }

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd ()
        {
            OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "No ad service is reachable." });
        }

        public void Show ()
        {
        }
    }
}
