/*
 * Runs the app's main screen: a random prayer-related hadith, a prayer-time panel with a live
 * countdown, two side menus, a toggled search panel and icons that open other screens. OnCreate
 * builds the views and menus and reads the MyGlobals.ShowPrayerTimes flag. OnResume calls
 * SetCurrentPrayer, which fills the panel and starts a one-second System.Threading.Timer. Each
 * tick, TimeLeftDecrement counts the shared ExtendedMills and Mills fields down on the UI thread
 * and calls SetCurrentPrayer again once either reaches zero. OnPause, OnDestroy and every refresh
 * dispose the previous timer, so at most one ticker writes those fields at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V4.App;
using SlidingMenuSharp;
using System.Threading;
using Android.Media;
using Android.Locations;
using System.Timers;
using Android.Graphics;
using HadithCore;
using Java.Text;
using Java.Util;
using Android.Graphics.Drawables;
using Android.Content.PM;
using Android.Text;
using Android.Graphics.Drawables.Shapes;
using Android.Text.Method;
using Android.Net;
using Android.Text.Style;

namespace CalraNia
{
    /// <summary>
    /// The Name attribute fixes the Java class name, so other components can refer to this activity
    /// by that exact name.
    /// </summary>
    [Activity(Label = "CalraNia", Name = "calrania.Activity1")]
    public class Activity1 : FragmentActivity
    {
        private int count = 1;
        private static readonly int DailyHadith = 1000;
        string ExtendedTickerTime = string.Empty;
        string TickerTime = string.Empty;
        SlidingMenu _menu;
        System.Timers.Timer TimeLeftTimer;
        /// <summary>
        /// Milliseconds left until the Calendar in slot 8 of the GetCurrentPrayer result; it drives
        /// the visible countdown.
        /// </summary>
        long ExtendedMills;
        /// <summary>
        /// Milliseconds left until the Calendar in slot 7 of the GetCurrentPrayer result; it is
        /// only used to decide when to refresh.
        /// </summary>
        long Mills;
        Java.Util.Date EndTime;

        /// <summary>
        /// The single live countdown timer; it is null while no countdown runs, and every place
        /// that replaces it disposes the old instance first.
        /// </summary>
        System.Threading.Timer timer;


        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            // Sets the menu's behind width from its current width before the base handler runs, so
            // the sliding panes match the new orientation's size.
            _menu.BehindWidth = _menu.Width;
            base.OnConfigurationChanged(newConfig);

        }
		public void SetDailyHadithAlarm() {
			var alarm = new NotificationAlertReciever ();
			// Hands the scheduling to NotificationAlertReciever with fixed arguments.
			alarm.SetAlarm (this, 22, 33, 0, 1);
		}
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The no-title feature must be requested before SetContentView, because Android
            // rejects feature requests once content has been added.
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
                if(!MyGlobals.Setting)
                ThreadPool.QueueUserWorkItem(d => new Intializer().start(Resources.DisplayMetrics.Density,this));
                SetContentView(Resource.Layout.Main);
            LinearLayout HadithLayout = FindViewById<LinearLayout>(Resource.Id.HadithLayout);
            LinearLayout DailyHadithLayout = FindViewById<LinearLayout>(Resource.Id.DailyHadithLayout);
            MyTextView Hadith = FindViewById<MyTextView>(Resource.Id.Hadith);
            // A scrolling movement method lets a long hadith scroll inside its own text view.
            Hadith.MovementMethod = new ScrollingMovementMethod();
            // The outer box, the daily box and the text itself all open the prayer-time screen, so
            // a tap anywhere on the panel works.
            HadithLayout.Click += MainPrayerBox_Click;
             DailyHadithLayout.Click += MainPrayerBox_Click;
            Hadith.Click += MainPrayerBox_Click;

            // Picks one random hadith whose text contains "prayer" to show as the daily hadith.
            string query = "SELECT HADITH.HadithText FROM  hadith where HADITH.HadithText like '%prayer%'ORDER BY RANDOM() COLLATE NOCASE LIMIT 1;";
            Database DB1 = new Database();
            string dailyHadith = DB1.GetStringQuery(query);

            // Prayer table row 14 holds the show-prayer-times flag; SetCurrentPrayer shows the
            // panel only when it equals 1.
            MyGlobals.ShowPrayerTimes = DB1.GetIntQuery("select value from Prayer where id =14;");
            Hadith.Text = dailyHadith;


            _menu = new SlidingMenu(this);
            _menu.BehindOffsetRes = Resource.Dimension.actionbar_compat_height;
            _menu.TouchModeAbove = TouchMode.Fullscreen;
            // LeftRight mode gives the menu two panes: the book list on the left and the extra
            // list as the secondary menu.
            _menu.Mode = MenuMode.LeftRight;
            _menu.ShadowDrawable = null;
            _menu.FadeEnabled = false;
            _menu.BehindScrollScale = 0.6f;
            // Attaching with SlideStyle.Content slides only the content area, not the whole
            // window.
            _menu.AttachToActivity(this, SlideStyle.Content);
            _menu.SetMenu(Resource.Layout.BookList);

            SupportFragmentManager.BeginTransaction()
              .Replace(Resource.Id.bookListContainer, new BookListFragment()).Commit();

            _menu.SetSecondaryMenu(Resource.Layout.ExtraList);
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.extraListContainer, new ExtraListFragment()).Commit();

            Android.Support.V4.App.FragmentManager SlideContentFragmentManager = SupportFragmentManager;
            Android.Support.V4.App.FragmentTransaction transaction = SlideContentFragmentManager.BeginTransaction();
            // The search fragment comes from the layout and starts hidden; AddShowHideListener and
            // OnBackPressed toggle it later.
            Android.Support.V4.App.Fragment SlideContentFragment = SlideContentFragmentManager.FindFragmentById(Resource.Id.fragmentSearch);
            transaction.Hide(SlideContentFragment);
            transaction.Commit();

            // Passes the search fragment to the toggle bar's listener, which flips it between
            // shown and hidden on each tap.
            AddShowHideListener(Resource.Id.layout_up_toggle, SlideContentFragmentManager.FindFragmentById(Resource.Id.fragmentSearch));
            ImageView star = FindViewById<ImageView>(Resource.Id.bookmark_icon);
            ImageView quranicon = FindViewById<ImageView>(Resource.Id.quranicon);
            ImageView searchicon = FindViewById<ImageView>(Resource.Id.search_icon);
            ImageView extraicon = FindViewById<ImageView>(Resource.Id.action_icon);

            star.Click += (object sender, EventArgs e) =>
            {
                Intent i = new Intent(this, typeof(BookReader));
                // The "Star" extra tells BookReader to open in bookmark mode rather than at a
                // book.
                i.PutExtra("Star", true);
                StartActivity(i);
            };
            quranicon.Click += (object sender, EventArgs e) =>
            {
                StartActivity(typeof(Setting));
            };
          
            searchicon.Click += (object sender, EventArgs e) =>
            {
                Intent i = new Intent(this, typeof(Pin));
                StartActivity(i);
            };
            extraicon.Click += (object sender, EventArgs e) =>
            {
                Intent i = new Intent(this, typeof(Tools));
                StartActivity(i);
            };

        }


        /// <summary>
        /// Declared async void so it can await the location lookups; callers continue before those
        /// awaits finish, and the method calls itself again after updating the location.
        /// </summary>
        private async void SetCurrentPrayer()
        {
            Database DB = new Database();
           
            // PraySettings rows 22 and 23 hold the saved latitude and longitude; both are copied
            // into MyGlobals before any prayer times are computed.
            MyGlobals.Latitude = DB.GetDoubleQuery("select value from PraySettings where id =22;");
            MyGlobals.Longitude= DB.GetDoubleQuery("select value from PraySettings where id =23;");

            if(MyGlobals.ShowPrayerTimes==1)
            {
                // When both coordinates equal 99999999, the prayer panel is hidden and no timer
                // starts.
                if (MyGlobals.Latitude == 99999999 & MyGlobals.Longitude == 99999999)
                {
                    this.FindViewById<LinearLayout>(Resource.Id.HadithLayout).Visibility = ViewStates.Gone;
                }
                else
                {
                    this.FindViewById<LinearLayout>(Resource.Id.HadithLayout).Visibility = ViewStates.Visible;
                    // The year, month and day are formatted separately with the US locale and
                    // parsed to ints, which keeps the digits Western for int.Parse whatever the
                    // device language.
                    DateFormat dateFormat0 = new SimpleDateFormat("yyyy", Java.Util.Locale.Us);
                    DateFormat dateFormat1 = new SimpleDateFormat("MM", Java.Util.Locale.Us);
                    DateFormat dateFormat2 = new SimpleDateFormat("dd", Java.Util.Locale.Us);
                    DateFormat dateFormat3 = new SimpleDateFormat("hh:mm aa", Java.Util.Locale.Us);
                    Calendar Instance = Java.Util.Calendar.GetInstance(Java.Util.Locale.Default);

                    TimerCallback timerDelegate = new TimerCallback(TimeLeftDecrement);
                if (timer != null)
                    timer.Dispose();
                // The old timer is disposed before a new one is made, so a repeat call never
                // leaves two tickers running; the first tick comes one second after start, then
                // one per second.
                timer = new System.Threading.Timer(timerDelegate, null, 1000, 1000);
                    try
                    {
                        PrayTimesV2 prayTimesV = new Intializer().GetPrayer(0, 0, 0);
                        object[] CurrentPrayer = prayTimesV.GetCurrentPrayer(int.Parse(dateFormat0.Format(Instance.Time)), int.Parse(dateFormat1.Format(Instance.Time)), int.Parse(dateFormat2.Format(Instance.Time)));

                        // Slots 3 to 6 of the result hold the prayer name, today's date, the Hijri
                        // date and the English prayer label.
                        this.FindViewById<MyTextView>(Resource.Id.TodayDate).Text = CurrentPrayer[4].ToString();
                        this.FindViewById<MyTextView>(Resource.Id.CurrentPrayer).Text = CurrentPrayer[3].ToString();
                        this.FindViewById<MyTextView>(Resource.Id.PrayerTimeEnglish).Text = CurrentPrayer[6].ToString().ToUpper();
                        this.FindViewById<MyTextView>(Resource.Id.HijriDate).Text = CurrentPrayer[5].ToString();
                        ExtendedMills = ((Java.Util.Calendar)CurrentPrayer[8]).Time.Time - Java.Util.Calendar.Instance.Time.Time;
                        if (CurrentPrayer[1] != CurrentPrayer[2])
                        {
                            Mills = ((Java.Util.Calendar)CurrentPrayer[7]).Time.Time - Java.Util.Calendar.Instance.Time.Time;
                        }
                        // Shows ExtendedMills as unpadded hours:minutes:seconds; for example
                        // 3,725,000 ms gives 3725000/3600000 = 1, 62 % 60 = 2 and 3725 % 60 = 5,
                        // so "1:2:5".
                        this.FindViewById<MyTextView>(Resource.Id.TimeLeft).Text = (ExtendedMills / (1000 * 60 * 60)) + ":" + (ExtendedMills / (1000 * 60) % 60) + ":" + (ExtendedMills / (1000) % 60);
                    }
                    catch (Exception e)
                    {

                    // If any step fails, every field shows a dash and the timer is stopped, so the
                    // countdown never ticks on stale values.
                    this.FindViewById<MyTextView>(Resource.Id.TodayDate).Text = "-";
                    this.FindViewById<MyTextView>(Resource.Id.CurrentPrayer).Text = "-";
                    this.FindViewById<MyTextView>(Resource.Id.PrayerTimeEnglish).Text = "-";
                    this.FindViewById<MyTextView>(Resource.Id.HijriDate).Text= "-" ;
                    this.FindViewById<MyTextView>(Resource.Id.TimeLeft).Text =  "-";
                    if (timer != null)
                            {
                                timer.Dispose();
                                timer = null;
                            }
                        }
                    Database DB1 = new Database();
                    // When PraySettings row 52 is blank, the place name is looked up from the
                    // saved coordinates and the stored location data is updated.
                    if (string.IsNullOrEmpty(DB1.GetStringQuery("SELECT VALUE FROM PRAYSETTINGS WHERE ID = 52;").Trim()))
                    {
                        LProvider LOC = new LProvider(this, 1);
                        MyLocation location = await LOC.GetName(MyGlobals.Latitude, MyGlobals.Longitude);
                        if (location != null)
                        {
                            // The result of GetMCW is stored only when one comes back; the
                            // location parameters are updated either way.
                            List<string[]> mcws = await LOC.GetMCW(location);
                            if (mcws != null)
                                LOC.UpdateMCW(mcws);
                            LOC.UpdateLocationParameters(location);
                            var intializer = new Intializer();
                            intializer.SetNextAlarm(this, 666);
                            // After the location data and the next alarm are updated, the method
                            // calls itself again so the panel shows the updated values.
                            SetCurrentPrayer();
                        }
                        // The provider is disposed whether or not a location was found.
                        LOC.Dispose();
                        LOC = null;
                        location = null;
                    }
                }
            }
            else
            {
                this.FindViewById<LinearLayout>(Resource.Id.HadithLayout).Visibility = ViewStates.Gone;
            }
               
        }
        /// <summary>
        /// Runs on the timer's thread-pool thread, so all field and view updates go through
        /// RunOnUiThread.
        /// </summary>
        private void TimeLeftDecrement(Object state)
        {
            RunOnUiThread(() => {
                ExtendedTickerTime = string.Empty;
                TickerTime = string.Empty;
                // Both countdowns lose exactly 1000 ms per tick, matching the timer's one-second
                // period.
                ExtendedMills = ExtendedMills - 1000;
                Mills = Mills - 1000;
                var TimeLeft = this.FindViewById<MyTextView>(Resource.Id.TimeLeft);
                ExtendedTickerTime = (ExtendedMills / (1000 * 60 * 60)) + ":" + (ExtendedMills / (1000 * 60) % 60) + ":" + (ExtendedMills / (1000) % 60);
                TickerTime = (Mills / (1000 * 60 * 60)) + ":" + (Mills / (1000 * 60) % 60) + ":" + (Mills / (1000) % 60);
                // Stops and refreshes when either countdown shows "0:0:0" or any negative part;
                // for example -500 ms formats as "0:0:0" and -1500 ms as "0:0:-1", which contains
                // "-".
                if (ExtendedTickerTime == "0:0:0" | ExtendedTickerTime.Contains("-") | TickerTime == "0:0:0" | TickerTime.Contains("-"))
                {
                    if (timer != null)
                    {
                        timer.Dispose();
                        timer = null;
                    }
                    SetCurrentPrayer();
                }
                else
                TimeLeft.Text = ExtendedTickerTime;
            });
        }
        private void TimeLeftTimer_Elapsed(object sender, ElapsedEventArgs e)
        {  
        }
        private void MainPrayerBox_Click(object sender, EventArgs e)
            {
                Intent PrayerTime = new Intent(this, typeof(PrayerTime));
                StartActivity(PrayerTime);
            }

        /// <summary>
        /// The fragment is captured once, so each tap toggles that same instance.
        /// </summary>
        private void AddShowHideListener(int handlerId, Android.Support.V4.App.Fragment fragment)
        {
            LinearLayout LinkContainer = FindViewById<LinearLayout>(handlerId);
            ImageView LinkArrow = LinkContainer.FindViewById<ImageView>(Resource.Id.layout_add_account_icon_arrow);
            LinkContainer.Click += (object sender, EventArgs e) =>
            {
                Android.Support.V4.App.FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
                transaction.SetCustomAnimations(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
                // Showing the panel sets the down-arrow icon and hiding it sets the up-arrow icon,
                // so the arrow always reflects the panel's state.
                if (fragment.IsHidden)
                {
                    transaction.Show(fragment);
                    LinkArrow.SetImageResource(Resource.Drawable.go_down);
                }
                else
                {
                    transaction.Hide(fragment);
                    LinkArrow.SetImageResource(Resource.Drawable.go_up);
                }
                transaction.Commit();
            };
        }



        public override void OnBackPressed()
        {
            // An open side menu is closed first, so back never leaves the activity while a menu is
            // showing.
            if (_menu.IsMenuShowing)
            {
                _menu.ShowContent(true);
            }
            else
            {
                // MyGlobals.FooterHidden is set by FirstFragment.OnHiddenChanged; while it is
                // false, back hides the search panel instead of leaving.
                if (MyGlobals.FooterHidden)
                {
                    // While MyGlobals.ShowRater is true, the first back press shows the rating
                    // dialog instead of closing the app.
                    if (MyGlobals.ShowRater)
                    {
                        Android.App.Dialog d = new Android.App.Dialog(this);
                        d.RequestWindowFeature((int)WindowFeatures.NoTitle);
                        d.SetContentView(Resource.Layout.Rater);
                        // The dialog can't be cancelled or dismissed by an outside touch, so it
                        // closes only through one of its two buttons.
                        d.SetCancelable(false);
                        d.SetCanceledOnTouchOutside(false);
                        d.Show();

                        LinearLayout Rate = d.FindViewById<LinearLayout>(Resource.Id.rate);
                        LinearLayout Later = d.FindViewById<LinearLayout>(Resource.Id.not_now);
                        Rate.Click += (object sender, EventArgs e) =>
                        {
                            Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.calrania"));
                            StartActivity(intent);
                            Database Database = new Database();
                            // Settings row 20 is set to 1 only after Rate is tapped, so the choice
                            // is stored in the database.
                            Database.ExecuteQuery("update settings set value = 1 where id =20;");                           
                            MyGlobals.ShowRater = false;
                            d.Cancel();
                        };
                        Later.Click += (object sender, EventArgs e) =>
                          {
                              d.Cancel();
                              // "Not now" clears only the in-memory flag, so the dialog does not
                              // return this session but nothing is stored.
                              MyGlobals.ShowRater = false;

                          };
                    }
                    else
                    {
                        base.OnBackPressed();
                    }
                }
                else
                {
                    Android.Support.V4.App.FragmentManager SlideContentFragmentManager = SupportFragmentManager;
                    Android.Support.V4.App.FragmentTransaction transaction = SlideContentFragmentManager.BeginTransaction();
                    Android.Support.V4.App.Fragment SlideContentFragment = SlideContentFragmentManager.FindFragmentById(Resource.Id.fragmentSearch);
                    transaction.Hide(SlideContentFragment);
                    transaction.Commit();
                    MyGlobals.FooterHidden = false;
                }
            }
        }

        protected override void OnPause()
        {
            // Stopping the timer while paused keeps ticks from updating the views in the
            // background.
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
            base.OnPause();
        }
        protected override void OnResume()
        {
            try
            {
                // Any old timer is disposed before SetCurrentPrayer starts a fresh one with values
                // computed from the current time.
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
                base.OnResume();
                // Exceptions thrown while resuming or refreshing are caught and ignored, so a
                // failed refresh does not crash the screen.
                SetCurrentPrayer();
            }
            catch (Exception e)
            {

            }
        }
        protected override void OnRestart()
        {
            base.OnRestart();
        }

        protected override void OnDestroy()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
            base.OnDestroy();
        }
    }
}
