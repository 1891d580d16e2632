// Stand-in for Google Mobile Ads (Android.Gms.Ads, pre-v20 API). A plain stand-in for the ad
// service: every request gets no ad, as when offline, so OnAdLoaded never fires and
// InterstitialAd.IsLoaded stays false.
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdRequest : Java.Lang.Object
    {
        AdRequest() { }
        public class Builder : Java.Lang.Object
        {
            public Builder AddTestDevice(string id) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize : Java.Lang.Object
    {
        public static AdSize SmartBanner { get; } = new AdSize();
        public static AdSize Banner { get; } = new AdSize();
    }

    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdFailedToLoad(int errorCode) { }
        public virtual void OnAdClosed() { }
    }

    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }
        public string AdUnitId { get; set; }
        public AdSize AdSize { get; set; }
        public AdListener AdListener { get; set; }
        /// <summary>No fill: the listener hears that the request failed.</summary>
        public void LoadAd(AdRequest request) => AdListener?.OnAdFailedToLoad(3);
        public void Pause() { }
        public void Resume() { }
        public void Destroy() { }
    }

    public class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context) { }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public bool IsLoaded => false;
        public void LoadAd(AdRequest request) => AdListener?.OnAdFailedToLoad(3);
        public void Show() { }
    }
}
