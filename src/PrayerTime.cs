/*
 * Shows the prayer times for one day in a screen with a left sliding date menu, a banner ad and an
 * optional interstitial. OnCreate records today's date twice: once as the shown date in the g_
 * fields and once as a fixed reference in the l_ fields. It then builds the menu around a
 * DateListFragment. SetFetchDate changes the shown date, and IntiatizePrayer reads settings and
 * recomputes the list for it; OnResume calls IntiatizePrayer, so the screen is refreshed each time
 * it returns. The share button renders the computed list into a PNG and sends it, and the sound
 * button walks the user through system notification and background-run settings.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using HadithCore;
using Java.IO;
using Java.Text;
using Java.Util;
using SlidingMenuSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Timers;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Widget;
namespace CalraNia
{
    [Activity(Label = "PrayerTime")]
    public class PrayerTime : FragmentActivity
    {
        private bool arabic = true;
        private AdView _bannerad;
        private SlidingMenu _menu;
        private bool FirstAd = true;
        /// <summary>
        /// The date whose prayers are shown. SetFetchDate and RefreshPrayer_Click change it, and
        /// the worker thread in IntiatizePrayer reads it.
        /// </summary>
        private string g_datestring = string.Empty;
        private int g_dd = 0;
        private int g_mm = 0;
        private int g_yyyy = 0;
        /// <summary>
        /// Today's date, set once in OnCreate and not changed afterwards. RefreshPrayer_Click
        /// copies it back into the g_ fields, and IntiatizePrayer compares the two date strings to
        /// decide whether the refresh icon is shown.
        /// </summary>
        private string l_datestring = string.Empty;
        private int l_dd = 0;
        private int l_mm = 0;
        private int l_yyyy = 0;
        /// <summary>
        /// Location name read from the settings table by IntiatizePrayer. It is shown above the
        /// date in the list header and in the shared image.
        /// </summary>
        private string LocName = string.Empty;
        protected AdView mAdView = null;
        protected InterstitialAd mInterstitialAd = null;
        /// <summary>
        /// Set from the "notify" intent extra; it selects the alternate banner and interstitial ad
        /// unit IDs.
        /// </summary>
        private bool notify = false;
        /// <summary>
        /// Prayer list for the shown date, written by the worker thread in IntiatizePrayer. It
        /// stays null until the first computation finishes, and SharePrayer_Click treats null as
        /// disabled prayer times.
        /// </summary>
        private List<Prayer> pList = null;

        protected override void OnCreate(Bundle bundle)
        {
            // The date menu fragment is not restored from saved state: it holds this activity's
            // views and menu, so it is built anew below.
            base.OnCreate(null);
            notify = Intent.GetBooleanExtra("notify", false);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.prayertime);
            // All formatters use the US locale, so day and month names are English and the numeric
            // fields come out as ASCII digits that int.Parse accepts.
            DateFormat dateFormat = new SimpleDateFormat("EEEE MMMM dd yyyy", Locale.Us);
            DateFormat dateFormatYear = new SimpleDateFormat("yyyy", Locale.Us);
            DateFormat dateFormatMonth = new SimpleDateFormat("MM", Locale.Us);
            DateFormat dateFormatDay = new SimpleDateFormat("dd", Locale.Us);
            Calendar cal = Calendar.GetInstance(Java.Util.Locale.Default);
            // Each field is formatted on its own and parsed back to an int, so a two-digit month
            // such as "03" becomes 3.
            g_yyyy = int.Parse(dateFormatYear.Format(cal.Time));
            g_mm = int.Parse(dateFormatMonth.Format(cal.Time));
            g_dd = int.Parse(dateFormatDay.Format(cal.Time));
            g_datestring = dateFormat.Format(cal.Time);
            l_yyyy = g_yyyy;
            l_mm = g_mm;
            l_dd = g_dd;
            l_datestring = g_datestring;

            ImageView prayershare = FindViewById<ImageView>(Resource.Id.prayershare);
            ImageView prayerrefresh = FindViewById<ImageView>(Resource.Id.prayerrefresh);
            ImageView prayerset = FindViewById<ImageView>(Resource.Id.prayerset);
            ImageView prayersound = FindViewById<ImageView>(Resource.Id.prayersound);
            ImageView prayerhelp = FindViewById<ImageView>(Resource.Id.prayerhelp);

            prayershare.Click += SharePrayer_Click;
            prayerrefresh.Click += RefreshPrayer_Click;
            prayerset.Click += SetPrayer_Click;
            prayersound.Click += SetPrayerSound_Click;
            prayerhelp.Click += ShowPrayerHelp_Click;
            // Below API 26 the sound button is removed, so SetPrayerSound_Click only runs on API
            // 26 and above.
            if ((int)Build.VERSION.SdkInt < 26)
            {
                prayersound.Visibility = ViewStates.Gone;
            }
            _menu = new SlidingMenu(this)
            {
                BehindOffsetRes = Resource.Dimension.prayCFs,
                TouchModeAbove = TouchMode.Fullscreen,
                ShadowDrawable = null,
                FadeEnabled = false,
                BehindScrollScale = 1.0f
            };
            ListView lv1 = FindViewById<ListView>(Resource.Id.lv1);
            _menu.Mode = MenuMode.Left;
            // Menu width is 80 dp converted to pixels and rounded to the nearest whole pixel. At
            // density 2.0 this gives 160 + 0.5 = 160.5, which truncates to 160.
            _menu.BehindWidth = (int)(80 * Resources.DisplayMetrics.Density + 0.5f);
            _menu.AttachToActivity(this, SlideStyle.Content);
            _menu.SetMenu(Resource.Layout.prayermenu);
            // The fragment receives this activity, the list view and the menu. RefreshPrayer_Click
            // replaces it with a fresh instance in the same way.
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.parent1, new DateListFragment(this, lv1, _menu))
                .Commit();

            try
            {
                // Any failure while setting up ads is caught at the end of this block, so the
                // screen still works without ads.
                mAdView = new AdView(this);
                mAdView.Id = Resource.Id.ad1;
                mAdView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                mAdView.AdSize = AdSize.SmartBanner;
                // Launches with the notify extra use the alternate banner unit; a null ID falls
                // back to the default unit.
                if (notify)
                {
                    mAdView.AdUnitId = GetString(Resource.String.banner_ad_unit_2u);
                }
                else
                {
                    mAdView.AdUnitId = GetString(Resource.String.banner_ad_unit_2);
                }
                if (mAdView.AdUnitId == null)
                {
                    mAdView.AdUnitId = GetString(Resource.String.banner_ad_unit_2);
                }
                // A failure to add the banner to the layout is ignored, and the ad request below
                // still runs.
                try
                {
                    FindViewById<LinearLayout>(Resource.Id.adlayout2).AddView(this.mAdView);
                }
                catch { }
                mAdView.AdListener = new AdmobAdListener(this);
                AdRequest adRequest = new AdRequest.Builder().Build();
                mAdView.LoadAd(adRequest);
                // The interstitial is created only while MyGlobals.ShowInterstitial is set.
                // OnBackPressed checks that flag and that mInterstitialAd exists before using it.
                if (MyGlobals.ShowInterstitial)
                {
                    mInterstitialAd = new InterstitialAd(this);
                    if (notify)
                    {
                        mInterstitialAd.AdUnitId = GetString(Resource.String.interstitial_ad_unit_2u);
                    }
                    else
                    {
                        mInterstitialAd.AdUnitId = GetString(Resource.String.interstitial_ad_unit_2);
                    }
                    if (mInterstitialAd.AdUnitId == null)
                    {
                        mInterstitialAd.AdUnitId = GetString(Resource.String.interstitial_ad_unit_2);
                    }
                    AdRequest adRequest2 = new AdRequest.Builder().Build();
                    mInterstitialAd.LoadAd(adRequest2);
                }
            }
            catch (Exception ex)
            {

            }

        }
        private void ShowPrayerHelp_Click(object sender, EventArgs e)
        {
            Intent i = new Intent(this, typeof(Help));
            i.PutExtra("Type", 1);
            StartActivity(i);
        }

        /// <summary>
        /// Chains system settings screens through request codes. A result for 2001 shows a reminder
        /// for the listed manufacturers and opens that manufacturer's autostart screen. For one of
        /// them the request code is 2003, and that result then opens its battery-saving screen with
        /// code 2004. Codes 2002 and 2004 have no case here, so those results end the chain.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == 2001)
            {
                string manufacturer = Build.Manufacturer.ToLower();
                // The manufacturer is compared in lower case, so these literals must stay lower
                // case.
                if (manufacturer == "xiaomi" || manufacturer == "oppo" || manufacturer == "vivo" ||
                                manufacturer == "letv" || manufacturer == "honor" || manufacturer == "oneplus")
                    MyToast.Show(this, "To recieve prayer alerts on correct time, make sure Autostart/Auto-launch is turned ON",
                    ToastLength.Long);
                
                if (manufacturer == "xiaomi")
                {
                    Intent intent = new Intent();
                    intent.SetComponent(new ComponentName("com.miui.securitycenter",
                     "com.miui.permcenter.autostart.AutoStartManagementActivity"));
                    StartActivityForResult(intent, 2003);
                    return;
                }


                if (manufacturer == "oppo")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.coloros.safecenter", "com.coloros.safecenter.permission.startup.StartupAppListActivity")), 2002);
                else if (manufacturer == "vivo")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.vivo.permissionmanager", "com.vivo.permissionmanager.activity.BgStartUpManagerActivity")), 2002);
                else if (manufacturer == "letv")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.letv.android.letvsafe", "com.letv.android.letvsafe.AutobootManageActivity")), 2002);
                else if (manufacturer == "honor")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.huawei.systemmanager", "com.huawei.systemmanager.optimize.process.ProtectActivity")), 2002);
                else if (manufacturer == "oneplus")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.oneplus.security", "com.oneplus.security.chainlaunch.view.ChainLaunchAppListActivity")), 2002);

            }
            // Reached when the autostart screen started with 2003 closes. The package name and
            // label extras tell the battery screen which app to show.
            if (requestCode == 2003)
            {
                MyToast.Show(this, "To recieve prayer alerts on correct time, make sure battery saving is turned OFF",
                   ToastLength.Long);
                Intent intent1 = new Intent();
                intent1.SetComponent(new ComponentName("com.miui.powerkeeper",
              "com.miui.powerkeeper.ui.HiddenAppsConfigActivity"));
                intent1.PutExtra("package_name", this.PackageName);
                intent1.PutExtra("package_label", "Islam.do");

                StartActivityForResult(intent1, 2004);
                return;
            }
        }

        private void SetPrayerSound_Clickx(object sender, EventArgs e)
        {
            MyToast.Show(this, "1To recieve prayer alerts on correct time, make sure all notification toggles (sound, vibration, lock screen, floating) are turned ON",
                ToastLength.Long);
            var intent = new Intent("android.settings.APP_NOTIFICATION_SETTINGS");
            intent.AddFlags(ActivityFlags.NewTask);
            intent.PutExtra("android.provider.extra.APP_PACKAGE", ApplicationContext.PackageName);
            StartActivityForResult(intent, 2001);
            Intent i = new Intent(this, typeof(Transparent));
            i.PutExtra("type", "Transparent");
            StartActivity(i);
            MyToast.Show(Application.ApplicationContext, "2To recieve prayer alerts on correct time, make sure all notification toggles (sound, vibration, lock screen, floating) are turned ON",
            ToastLength.Long);
        }

        /// <summary>
        /// Shows one toast listing the three steps, then opens the system notification settings for
        /// this package, followed by the manufacturer's own screens. All of them use request code
        /// 876, which OnActivityResult does not handle, so nothing runs when they close. Any
        /// exception, such as a component missing on the device, is swallowed. Because the
        /// notification settings are started first, a failure there also skips the manufacturer
        /// screens.
        /// </summary>
        private void SetPrayerSound_Click(object sender, EventArgs e)
        {
            MyToast.Show(this, "To recieve prayer alerts on correct time, make sure:\n\n1. Autostart/Auto-launch is turned ON\n2. Battery saving is turned OFF\n3. All notification toggles are turned ON\n",
                ToastLength.Long);

            try
            {
                var intent = new Intent("android.settings.APP_NOTIFICATION_SETTINGS");
                intent.PutExtra("android.provider.extra.APP_PACKAGE", ApplicationContext.PackageName);
                StartActivity(intent);

                string manufacturer = Build.Manufacturer.ToLower();
                // Two screens are started back to back. The one started last normally lands on
                // top, so the user sees the autostart screen first and the battery screen after
                // going back.
                if (manufacturer == "xiaomi")
                {
                    Intent intent1 = new Intent();
                    intent1.SetComponent(new ComponentName("com.miui.powerkeeper",
                  "com.miui.powerkeeper.ui.HiddenAppsConfigActivity"));
                    intent1.PutExtra("package_name", this.PackageName);
                    intent1.PutExtra("package_label", "Islam.do");

                    StartActivityForResult(intent1, 876);
                    Intent intentxi = new Intent();
                    intentxi.SetComponent(new ComponentName("com.miui.securitycenter",
                     "com.miui.permcenter.autostart.AutoStartManagementActivity"));
                    StartActivityForResult(intentxi, 876);
                    return;
                }


                if (manufacturer == "oppo")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.coloros.safecenter", "com.coloros.safecenter.permission.startup.StartupAppListActivity")), 876);
                else if (manufacturer == "vivo")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.vivo.permissionmanager", "com.vivo.permissionmanager.activity.BgStartUpManagerActivity")), 876);
                else if (manufacturer == "letv")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.letv.android.letvsafe", "com.letv.android.letvsafe.AutobootManageActivity")), 876);
                else if (manufacturer == "honor")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.huawei.systemmanager", "com.huawei.systemmanager.optimize.process.ProtectActivity")), 876);
                else if (manufacturer == "oneplus")
                    StartActivityForResult(new Intent().SetComponent(new ComponentName
                    ("com.oneplus.security", "com.oneplus.security.chainlaunch.view.ChainLaunchAppListActivity")), 876);
            }
            catch { }
        }

        private void SetPrayer_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(PrayerSettings));
        }

        /// <summary>
        /// Returns to today's date: it clears the adapter, copies the l_ fields into the g_ fields,
        /// rebuilds the date menu fragment and then recomputes. IntiatizePrayer then hides the
        /// refresh icon, because the two date strings match again.
        /// </summary>
        private void RefreshPrayer_Click(object sender, EventArgs e)
        {
            ListView lv1 = FindViewById<ListView>(Resource.Id.lv1);
            lv1.Adapter = null;
            g_yyyy = l_yyyy;
            g_mm = l_mm;
            g_dd = l_dd;
            g_datestring = l_datestring;
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.parent1, new DateListFragment(this, lv1, _menu))
                .Commit();
            IntiatizePrayer();

        }

        /// <summary>
        /// Draws the view into a new ARGB_8888 bitmap of its current size. The view must already be
        /// laid out, because Bitmap.CreateBitmap rejects a width or height of zero.
        /// </summary>
        public Bitmap createViewBitmap(View v)
        {
            var returnedBitmap = Bitmap.CreateBitmap(v.Width, v.Height,
                Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(returnedBitmap);
            v.Draw(canvas);
            return returnedBitmap;
        }

        /// <summary>
        /// Builds a dialog holding the location, the shown date and pList through
        /// PrayerListTempAdapter, only to lay that content out for capture. The show event cancels
        /// the dialog at once, and the cancel handler turns it into an image. Without a computed
        /// list a toast is shown instead.
        /// </summary>
        private void SharePrayer_Click(object sender, EventArgs e)
        {
            if (pList != null)
            {
                Dialog shareDialog = new Dialog(this);
                shareDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
                shareDialog.SetContentView(Resource.Layout.prayerlisttemp);
                shareDialog.SetCancelable(true);
                shareDialog.SetCanceledOnTouchOutside(true);
                shareDialog.FindViewById<TextView>(Resource.Id.prayDate).TextFormatted = Html.FromHtml(LocName.Trim() + "<br/>" + g_datestring);

                ListView lv2 = shareDialog.FindViewById<ListView>(Resource.Id.prayList);


                lv2.Adapter = new PrayerListTempAdapter(this, pList, 0);
                shareDialog.ShowEvent += Dialog_ShowEvent;
                shareDialog.CancelEvent += Dialog_CancelEvent;

                shareDialog.Show();
                shareDialog.Window.SetLayout(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
            }
            else
            {
                MyToast.Show(this, "Prayer times are disabled",
                    ToastLength.Short);
            }
        }

        /// <summary>
        /// Cancelling here raises CancelEvent, which captures and shares the dialog's content.
        /// </summary>
        private void Dialog_ShowEvent(object sender, EventArgs e)
        {
            ((Dialog)sender).Cancel();
        }

        /// <summary>
        /// Captures the layout with id adlayout2 found inside the dialog, not the activity's banner
        /// container. It saves that layout as a PNG in the Pictures folder and offers it through a
        /// send intent.
        /// </summary>
        private void Dialog_CancelEvent(object sender, EventArgs e)
        {
            LinearLayout layoutToExport = ((Dialog)sender).FindViewById<LinearLayout>(Resource.Id.adlayout2);
            Bitmap bitmap = createViewBitmap(layoutToExport);
            this.RunOnUiThread(() =>
            {
            });
            if (bitmap != null)
            {
                // Any failure while saving or sharing is ignored, and nothing is shown to the
                // user.
                try
                {
                    // The file name is IMG_ plus the current Unix time in milliseconds, so each
                    // share gets a new name.
                    string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures) + '/' + "IMG_" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString() + ".png";

                    // Every file matching IMG_*.png in that folder is deleted first, so only the
                    // newest image remains. The new file does not exist yet, so the loop does not
                    // touch it.
                    foreach (var file in Directory.EnumerateFiles(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures), "IMG_*.png"))
                    {
                        System.IO.File.Delete(file);
                    }


                    using (var stream = new FileStream(path, FileMode.Create))
                    {
                        // PNG is lossless, so the quality value of 100 does not change the output.
                        bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                    }

                    ImageView prayershare = FindViewById<ImageView>(Resource.Id.prayershare);
                    String text = "Get App at http://get-app.example";
                    // The action given to the constructor is replaced by ActionSend on the next
                    // line.
                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetAction(Intent.ActionSend);
                    intent.PutExtra(Intent.ExtraText, text);
                    Java.IO.File photoFile = new Java.IO.File(path);
                    // The authority must match a FileProvider declared under this package name
                    // plus ".provider", and the file must lie in a path that provider exposes.
                    // Otherwise GetUriForFile throws and the catch below ends the share.
                    Android.Net.Uri photoURI = FileProvider.GetUriForFile(this,
                    ApplicationContext.PackageName + ".provider", photoFile);

                    intent.SetDataAndType(photoURI, "image/png");
                    intent.PutExtra(Intent.ExtraStream, photoURI);
                    intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
                    // Grants read access to the content URI so the receiving app can open the
                    // image.
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);
      
                    this.StartActivity(intent);
                }
                catch (System.Exception ec)
                {

                }
            }
        }

        private void ln56_Click(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// Only stores a new shown date; the list changes after the next IntiatizePrayer call.
        /// </summary>
        public void SetFetchDate(int yyyy, int mm, int dd, string datestring)
        {
            g_yyyy = yyyy;
            g_mm = mm;
            g_dd = dd;
            g_datestring = datestring;
        }



        /// <summary>
        /// Refreshes the screen for the g_ date. It reads the location name and the show flag from
        /// the database, then takes one of three paths. A flag of 0 shows the disabled notice and
        /// returns. A flag of 1 with both coordinates equal to 9.9999999e+07 shows the location
        /// notice. Otherwise the notice is hidden and the prayers are computed on a thread-pool
        /// thread.
        /// </summary>
        public void IntiatizePrayer()
        {
            // The refresh icon is visible only while a date other than today is shown.
            if (g_datestring != l_datestring)
            {
                FindViewById<ImageView>(Resource.Id.prayerrefresh).Visibility = ViewStates.Visible;
            }
            else
            {
                FindViewById<ImageView>(Resource.Id.prayerrefresh).Visibility = ViewStates.Gone;
            }
            FindViewById<TextView>(Resource.Id.mytitle).Text = "My Prayer";
            FindViewById<TextView>(Resource.Id.tv5).Text = "Loading...";

            TextView tv3 = FindViewById<TextView>(Resource.Id.tv3);
            // Removing before adding keeps exactly one handler across OnResume and refresh calls.
            tv3.Click -= tv3_Click;
            tv3.Click += tv3_Click;

            LinearLayout prayerlayout = FindViewById<LinearLayout>(Resource.Id.prayerlayout);

            ImageView prayerqj = FindViewById<ImageView>(Resource.Id.prayerqj);
            // Same remove-then-add pattern as tv3, so repeated calls leave one quick-jump handler.
            prayerqj.Click -= QuickJumpButton_Click;
            prayerqj.Click += QuickJumpButton_Click;
            string Sql = "SELECT VALUE FROM PRAYSETTINGS WHERE ID = 52;";
            Database DB = new Database();
            LocName = DB.GetStringQuery(Sql);


            // The flag is stored in MyGlobals rather than a local, so its latest value stays
            // readable outside this method.
            MyGlobals.ShowPrayerTimes = DB.GetIntQuery("select value from Prayer where id =14;");
            DB = null;
            if (MyGlobals.ShowPrayerTimes == 0)
            {
                prayerlayout.Visibility = ViewStates.Visible;
                FindViewById<MyTextView>(Resource.Id.prayerlayout1).Text = "Prayer Times are disabled";
                FindViewById<MyTextView>(Resource.Id.prayerlayout2).Text = "Click here jump to prayer settings";
                return;
            }
            else if (MyGlobals.ShowPrayerTimes == 1 & MyGlobals.Latitude == 9.9999999e+07 & MyGlobals.Longitude == 9.9999999e+07)
            {
                prayerlayout.Visibility = ViewStates.Visible;
                FindViewById<MyTextView>(Resource.Id.prayerlayout1).Text = "Location not set";
                FindViewById<MyTextView>(Resource.Id.prayerlayout2).Text = "Click here jump to prayer settings";
                FindViewById<TextView>(Resource.Id.tv5).Text = "";

            }
            else
            {
                prayerlayout.Visibility = ViewStates.Gone;
                FindViewById<MyTextView>(Resource.Id.prayerlayout1).Text = "Prayer Setting";
                FindViewById<MyTextView>(Resource.Id.prayerlayout2).Text = "";
                FindViewById<TextView>(Resource.Id.tv5).Text = "";

                // Only the calculation runs off the UI thread; views are touched only inside
                // RunOnUiThread.
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (object d)
                {
                    // The g_ date is read when the work item runs, so a date change made before
                    // then is the one computed.
                    PrayTimesV2 pt = new Intializer().GetPrayer(g_yyyy, g_mm, g_dd);
                    pList = pt.GetPrayerList(g_yyyy, g_mm, g_dd);
                    this.RunOnUiThread(() =>
                    {
                        FindViewById<TextView>(Resource.Id.tv5).Text = "";

                        FindViewById<ListView>(Resource.Id.lv1).Adapter = new PrayerListAdapter(this, pList, 0);

                        // With no location name the header shows only the date. Otherwise it shows
                        // the name and the date on two lines through HTML.
                        if (string.IsNullOrEmpty(LocName))
                            tv3.Text = g_datestring;
                        else
                            tv3.TextFormatted = Html.FromHtml(LocName.Trim() + "<br/>" + g_datestring);
                    });
                }), null);

            }

        }



        /// <summary>
        /// Opens the prayer settings screen from the notice. OnResume then reloads this screen when
        /// the settings screen closes.
        /// </summary>
        private void QuickJumpButton_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(PrayerSettings));
        }
        /// <summary>
        /// Tapping the header date opens the sliding date menu.
        /// </summary>
        private void tv3_Click(object sender, EventArgs e)
        {
            _menu.ShowMenu();
        }
        /// <summary>
        /// Pauses the banner before the activity pauses; mAdView is null only if its construction
        /// threw in OnCreate.
        /// </summary>
        protected override void OnPause()
        {
            if (mAdView != null) mAdView.Pause();

            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Reloads settings and prayer times each time the screen comes back, such as after
            // PrayerSettings closes, before resuming the banner.
            IntiatizePrayer();

            if (mAdView != null)
            {
                mAdView.Resume();
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        protected override void OnDestroy()
        {
            // Releases the banner before the activity is destroyed.
            if (mAdView != null) mAdView.Destroy();
            base.OnDestroy();
        }
        /// <summary>
        /// A back press first closes an open date menu. Only when the menu is already closed does
        /// it move on to the interstitial or leave the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            if (_menu.IsMenuShowing)
            {
                _menu.ShowContent(true);
            }
            else
            {
                // mInterstitialAd is null when the flag was clear in OnCreate or the ad setup
                // threw before creating it. Clearing the flag after showing limits the
                // interstitial to one per time the flag is set, and after that the back press
                // closes the screen.
                if (MyGlobals.ShowInterstitial && mInterstitialAd != null && mInterstitialAd.IsLoaded)
                {
                    mInterstitialAd.Show();
                    MyGlobals.ShowInterstitial = false;
                }
                else
                {
                    if (notify)
                    {
                        base.OnBackPressed();
                    }
                    else
                    {
                        base.OnBackPressed();
                    }
                }
            }
        }
    }
}
