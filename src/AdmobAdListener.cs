using Android.App;
using Android.Gms.Ads;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CalraNia
{
    // A simple AdListener class to set the layout to visible
    // when an ad has successfully loaded only.
    class AdmobAdListener : AdListener
    {
        Activity activity;
        public AdmobAdListener(Activity activity)
        {
            this.activity = activity;
        }

        public override void OnAdLoaded()
        {
            // Looks up the banner by id in the activity's current layout, so the listener must be
            // attached to an activity whose content view contains adView.
            activity.FindViewById<AdView>(Resource.Id.adView).Visibility = ViewStates.Visible;
            base.OnAdLoaded();
        }

    }
}
