/*
 * Shows the prayer-settings list and handles the location-permission result. OnCreate picks the
 * titles and descriptions by Android version and passes the same version flag to
 * PrayerSettingAdapter. When location access is denied, OnRequestPermissionsResult shows a message
 * dialog; closing it either asks again or opens the app's system settings page.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;

namespace CalraNia
{
    [Activity(Label = "PrayerSettings")]
    public class PrayerSettings : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.PrayerSettings);
            string[] titles;
            string[] descriptions;
            // On SDK 26 and above, the list drops the final "Prayer Alarm" entry and uses a
            // different first title, so both arrays have 12 items there and 13 below.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 26)
            {
                titles = new string[] {"Enable Prayer Times", "Location", "Calculation Method", "Asr Juristic", "Higher Latitudes",
               "Daylight Saving", "Sunraise Duration", "Magrib Minutes", "Awabin Minutes", "Tahajud Juristic","Manual Correction","Time Format" };
                descriptions = new string[] {"You can easily enable or disable prayer times calculation in this app", "Set location for which prayer time is to be calculated",
                "Set method for prayer time calculation", "You can set method for Asr calculation", "Select high latitude method", "You can set daylight saving according to the timezone of your city",
                "You can set duration of sunraise zawal time", "You can set minutes after sunset, magrib time starts", "You can set minutes after magrib, awabin time starts", "You can set adjust time of tahajud prayer", "You can easily adjust prayer times by few minutes if needed","You can choose specific time format" };
            }
            else
            {
                titles = new string[] {"On/Off Prayer Times", "Location", "Calculation Method", "Asr Juristic", "Higher Latitudes",
               "Daylight Saving", "Sunraise Duration", "Magrib Minutes", "Awabin Minutes", "Tahajud Juristic","Manual Correction","Time Format","Prayer Alarm"  };
                descriptions = new string[] {"You can easily enable or disable prayer times calculation in this app", "Set location for which prayer time is to be calculated",
                "Set method for prayer time calculation", "You can set method for Asr calculation", "Select high latitude method", "You can set daylight saving according to the timezone of your city",
                "You can set duration of sunraise zawal time", "You can set minutes after sunset, magrib time starts", "You can set minutes after magrib, awabin time starts", "You can set adjust time of tahajud prayer", "You can easily adjust prayer times by few minutes if needed","You can choose specific time format",
                "You can easily enable or disable alarm for each individual prayer"};
            }
            FindViewById<MyTextView>(Resource.Id.Title).Text = "Prayer Settings";
            ListView prayerSettingList = FindViewById<ListView>(Resource.Id.Prayer);
            // Titles and descriptions are matched by index, so the two arrays must stay the same
            // length and order.
            prayerSettingList.Adapter = new PrayerSettingAdapter(this, titles, descriptions, (int)Android.OS.Build.VERSION.SdkInt >= 26);
        }
        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }
        /// <summary>
        /// Request code 5 matches the code used by RequestPermissions below; other codes are
        /// ignored.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            bool Continue = false;
            // Only the first grant result is checked, and this runs only when that result is a
            // denial.
            if (requestCode == 5 && grantResults.Length > 0 && grantResults[0] == Permission.Denied)
            {
                Dialog dialog = new Dialog(this);
                dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
                dialog.SetContentView(Resource.Layout.MessageDesign);
                dialog.SetCancelable(true);
                dialog.SetCanceledOnTouchOutside(true);
                var message = dialog.FindViewById<MyTextView>(Resource.Id.Message);
                // When Android still allows a rationale, the dialog explains the need and closing
                // it asks again; when it returns false (for example after the user chose not to be
                // asked again), Continue is set and closing sends the user to settings.
                if (ShouldShowRequestPermissionRationale(Android.Manifest.Permission.AccessFineLocation))
                {
                    message.Text =  "Access to location is required to calculate paryer time for your location, Please provide the access.";
                }
                else
                {
                    Continue = true;
                    message.Text = "Access to location is required to calculate acurate paryer time for your location, You can anytime provide access to location via phone setting screen. Go to Setting > Apps > "+ GetString(Resource.String.app_name) + " > Permissions";
                }
                // The dialog is cancelable and closes on an outside touch, so back or a tap
                // outside fires CancelEvent and runs the follow-up action.
                dialog.CancelEvent += (object sender, System.EventArgs e) =>
                {
                    if (!Continue)
                {
                    RequestPermissions(
                                    new string[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation },
                                    5);
                }
                else
                {
                    var intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
                    // A "package" URI with this app's package name makes the settings intent open
                    // this app's details page.
                    var uri = Android.Net.Uri.FromParts("package", ApplicationContext.PackageName, null);
                    intent.SetData(uri);
                    StartActivity(intent);
                }
            
                };
                dialog.Show();
            }
        }
    }
}
