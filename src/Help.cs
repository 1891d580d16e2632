/*
 * Shows the help screen with a banner ad, switching to a prayer-help variant when the launching
 * intent carries an int extra "Type" equal to 1. That value hides the llHelp section, replaces
 * both header texts and picks the prayer ad unit. Any other value, or a missing extra read as 0,
 * keeps the layout and uses the popup ad unit. The ad view built in OnCreate is then paused,
 * resumed and destroyed along with the activity.
 */
using Android.Content;
using Android.Gms.Ads;
using Android.Provider;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;


namespace CalraNia
{
    [Android.App.ActivityAttribute(Label = "Help")]
    public class Help : Android.App.Activity
    {

        protected AdView mAdView;
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.help);
            int Type = Intent.GetIntExtra("Type",0);
           
            if (Type ==1)
            {
                 FindViewById<LinearLayout>(Resource.Id.llHelp).Visibility = ViewStates.Gone;
                 FindViewById<MyTextView>(Resource.Id.tvHeader).Text = "Prayer Help";
                FindViewById<MyTextView>(Resource.Id.tvStateHeading).Text = "Quick fixes for some common prayer times issues";
            }

            // Any exception while building or loading the ad is swallowed, so the help content
            // still shows; if the AdView constructor throws, mAdView stays null, which the null
            // checks in the lifecycle methods below allow for.
            try
            {
                mAdView = new AdView(this);
                mAdView.Id = Resource.Id.adMobView;
                mAdView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                mAdView.AdSize = AdSize.SmartBanner;
                mAdView.AdUnitId = Type== 1 ? GetString(Resource.String.PrayerHelp_admobID) : GetString(Resource.String.Popup_admobID);
                // A failure to attach the ad to FrameAd is ignored on its own, so the listener is
                // still set and the ad is still requested.
                try
                {
                    ((ViewGroup)FindViewById<LinearLayout>(Resource.Id.FrameAd)).AddView(mAdView);
                }
                catch
                {
                }
                mAdView.AdListener = new AdmobAdListener(this);
                AdRequest adRequest = new AdRequest.Builder().Build();
                mAdView.LoadAd(adRequest);
                
            }
            catch (System.Exception)
            {
            }
        }

        protected override void OnPause()
        {
            if (mAdView != null)
            {
                mAdView.Pause();
            }
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (mAdView != null)
            {
                mAdView.Resume();
            }
        }

        protected override void OnDestroy()
        {
            if (mAdView != null)
            {
                mAdView.Destroy();
            }
            base.OnDestroy();

        }
    }
}
