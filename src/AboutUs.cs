/*
 * Shows an about screen: an activity with no title bar whose whole content is the AboutUs layout.
 */
using Android.App;
using SlidingMenuSharp;
using Android.OS;
using HadithCore;
using Android.Views;
using Android.Content;
using Android.Widget;

namespace CalraNia
{
    [Activity(Label = "AboutUs")]
    public class AboutUs : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
			// Window features must be requested before SetContentView adds content, or Android
			// throws.
			RequestWindowFeature (WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.AboutUs);
        }
    }
}
