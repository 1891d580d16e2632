/*
 * Hosts a tools screen that combines a bead counter, a timed switch of the ringer to vibrate,
 * playback of tajweed audio samples, a summary of the saved Quran bookmark and a scroll lock, with
 * banner and interstitial ads around them. OnCreate looks up the views once and wires each one to
 * a handler, passing the views that handler needs as lambda arguments instead of storing them in
 * fields. Counter state, the chosen silent interval, the saved scroll position, the audio player
 * and the ringer receiver live in instance fields shared between handlers. Bookmark data is read
 * from the database on a pool thread and written to the views through RunOnUiThread, and
 * cancelling the bookmark dialog triggers that read again. OnBackPressed and OnDestroy release the
 * ad view, receiver and player, which the handlers create lazily.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Util;
using Java.Util;
using Java.Lang;
using Android.Provider;
using template;
using Android.Speech;
using Java.IO;
using Android.Media;
using HadithCore;
using System.Collections.Generic;
using Android.Graphics;
using Android.Database;
using System.Threading;
using System.IO;
using System.Linq;
using Android.Gms.Ads;


namespace CalraNia
{
    [Activity(Label = "Tools")]
    class Tools : Activity, View.IOnTouchListener
    {
        /// <summary>
        /// Scratch value for converting the seek bar's minute count in GetInterval; only its hour
        /// and minute parts are kept.
        /// </summary>
        TimeSpan span;
        /// <summary>
        /// Silent interval that SwitchProfile adds to the current time; these defaults give 15
        /// minutes until the user first moves the seek bar.
        /// </summary>
        int minutes = 15, hours;
        /// <summary>
        /// Fetched on the first SwitchProfile call and reused afterwards.
        /// </summary>
        AudioManager audiomanager;
        int FixedTasbihCount;
        /// <summary>
        /// Taps in the current round; set back to 0 when a round completes or on reset.
        /// </summary>
        int CurrentTasbihBead;
        string StringInterval = string.Empty;
        /// <summary>
        /// Taps per round, cycled by BeadSwitcher between 33, 99 and 10000000.
        /// </summary>
        int TasbihLength = 33;
        int beadSelector;
        /// <summary>
        /// Completed rounds since the last reset.
        /// </summary>
        int TotalTasbih;
        Vibrator vibrator;
        /// <summary>
        /// Copied from the first bookmarked row by UpdateUI, on a pool thread.
        /// </summary>
        int ParaID,SurahID,AyahID;
        /// <summary>
        /// Scroll offsets captured when the lock is switched on; LockScrollHandler returns to them
        /// while the lock button's tag is "1".
        /// </summary>
        int ScrollViewX = 0, ScrollViewY = 0;
        Rect rct;
        /// <summary>
        /// Read from the starting intent's "notify" extra, false when absent.
        /// </summary>
        bool notify;
        MediaPlayer player;
        /// <summary>
        /// Created and registered by the first SwitchProfile call; a non-null value means OnDestroy
        /// must unregister it.
        /// </summary>
        OnRingerModeChangeReciever receiver;
        protected AdView mAdView;
        /// <summary>
        /// Created only when MyGlobals.ShowInterstitial is true during OnCreate, so it stays null
        /// otherwise.
        /// </summary>
        protected InterstitialAd mInterstitialAd;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            notify = this.Intent.GetBooleanExtra("notify", false);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.tools);

            // The banner starts loading at once; OnPause, OnResume and OnDestroy pass the activity
            // lifecycle on to this view.
            mAdView = FindViewById<AdView>(Resource.Id.adView4);
            mAdView.AdListener = new AdmobAdListener(this);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);

            // The interstitial is only loaded here; OnBackPressed decides when to show it.
            if (MyGlobals.ShowInterstitial)
            {
                mInterstitialAd = new InterstitialAd(this);
                mInterstitialAd.AdUnitId = GetString(Resource.String.interstitialAdUnitIdTmp);
                AdRequest interstitialRequest = new AdRequest.Builder().Build();
                mInterstitialAd.LoadAd(interstitialRequest);
            }

            this.vibrator = (Vibrator)GetSystemService(Context.VibratorService);

            SeekBar intervalBar = FindViewById<SeekBar>(Resource.Id.seekBar4);
            MyTextView interval = FindViewById<MyTextView>(Resource.Id.textview2);
            LinearLayout silentModeButton = FindViewById<LinearLayout>(Resource.Id.linearLayout16);
            MyTextView TasbihButton = FindViewById<MyTextView>(Resource.Id.button3);

            ScrollView scrollView = FindViewById<ScrollView>(Resource.Id.scrollView1);
            ImageView lockbutton = FindViewById<ImageView>(Resource.Id.imageView8);

            // Every scroll change goes through LockScrollHandler, which undoes it while the lock
            // button's tag is "1"; clicking the button toggles that tag.
            scrollView.ScrollChange += (sender, e) => LockScrollHandler(sender, e, lockbutton);
            lockbutton.Click += (sender, e) => LockScroll(sender, e, scrollView);

            LinearLayout beadSwitcher = FindViewById<LinearLayout>(Resource.Id.linearLayout17);
            MyTextView beadselectorText = FindViewById<MyTextView>(Resource.Id.textview4);
            // Each tap on the bead switcher advances the round length shown in textview4.
            beadSwitcher.Click += (sender, e) => BeadSwitcher(beadselectorText);

            DisplayMetrics displayMetrics = this.ApplicationContext.Resources.DisplayMetrics;
            // Button text sizes are converted once from dip to pixels: 33 dip at rest and 28 dip
            // while pressed, so on a screen with density 2 they become 66 and 56 px.
            float pxup = TypedValue.ApplyDimension(ComplexUnitType.Dip, 33, displayMetrics);
            float pxdown = TypedValue.ApplyDimension(ComplexUnitType.Dip, 28, displayMetrics);

            MyTextView TasbihCountTV = FindViewById<MyTextView>(Resource.Id.textView7);
            MyTextView TotalBeadsTV = FindViewById<MyTextView>(Resource.Id.textView8);

            MyTextView resetButton = FindViewById<MyTextView>(Resource.Id.button8);
            // A long press clears the counter, while a short click only shows a hint that a long
            // press is needed.
            resetButton.LongClick += (sender, e) => ResetTasbih(TasbihButton, beadselectorText, TasbihCountTV, TotalBeadsTV);
            resetButton.Click += new EventHandler(Reset_Click);
            // The counter works on raw touch events rather than clicks, so it can show a pressed
            // look on Down and count on Up.
            TasbihButton.Touch += (sender, e) => CirclePressed(sender, e, TasbihButton, TasbihCountTV, TotalBeadsTV, pxup, pxdown);

            // All thirty tajweed buttons share one handler, which reads what to show and play from
            // the clicked button's tag.
            FindViewById<MyTextView>(Resource.Id.b1).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b2).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b3).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b4).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b5).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b6).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b7).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b8).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b9).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b10).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b11).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b12).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b13).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b14).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b15).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b16).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b17).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b18).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b19).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b20).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b21).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b22).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b23).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b24).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b25).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b26).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b27).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b28).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b29).Click += (sender, e) => TajweedButtonClicked(sender, e);
            FindViewById<MyTextView>(Resource.Id.b30).Click += (sender, e) => TajweedButtonClicked(sender, e);

            silentModeButton.Click += (sender, e) => SwitchProfile();
            // The seek bar sets the interval that the silent-mode button uses later.
            intervalBar.ProgressChanged += (sender, e) => GetInterval(sender, e, interval);



            MyTextView ayah = FindViewById<MyTextView>(Resource.Id.textView3);
            MyTextView paraname = FindViewById<MyTextView>(Resource.Id.textView5);
            MyTextView surahname = FindViewById<MyTextView>(Resource.Id.textView6);

            // Any of the three bookmark labels opens the para picker dialog.
            ayah.Click += (sender, e) => BookMarkUpdater(sender, e, 2);
            paraname.Click += (sender, e) => BookMarkUpdater(sender, e, 2);
            surahname.Click += (sender, e) => BookMarkUpdater(sender, e, 2);

            // Fills the bookmark labels and progress bars once at start; the fill finishes
            // asynchronously.
            UpdateUI();
        }

        private void Reset_Click(object sender, EventArgs e)
        {
            MyToast.Show(this, "Press long to reset Tasbih", ToastLength.Short);
        }

        /// <summary>
        /// The lock button's Tag must be set, because calling ToString on a null Tag throws. While
        /// locked, each scroll event scrolls the view straight back to the saved offsets.
        /// </summary>
        private void LockScrollHandler(object sender, Android.Views.View.ScrollChangeEventArgs e, ImageView iv)
        {
            if (iv.Tag.ToString() == "1")
            {
                ((ScrollView)sender).ScrollTo(ScrollViewX, ScrollViewY);
            }
        }
        /// <summary>
        /// Toggles the lock: a tag of "0" switches it on and records the current offsets, and any
        /// other tag value switches it off. Unlocking keeps the old offsets, and the next lock
        /// overwrites them.
        /// </summary>
        private void LockScroll(object sender, EventArgs e, ScrollView s)
        {
            if (((ImageView)sender).Tag.ToString() == "0")
            {
                ((ImageView)sender).Tag = "1";
                ((ImageView)sender).SetImageResource(Resource.Drawable.il);
                ScrollViewX = s.ScrollX;
                ScrollViewY = s.ScrollY;

            }
            else
            {
                ((ImageView)sender).Tag = "0";
                ((ImageView)sender).SetImageResource(Resource.Drawable.iu);
            }
        }
        /// <summary>
        /// Highlights the clicked button and plays its sample. The tag must have the form
        /// file|label|label with at least three parts: for a tag "x.mp3|A|B", textView31 shows A,
        /// textView32 shows B and x.mp3 is opened from the personal folder. The splitting happens
        /// outside the try block, so a tag with fewer parts throws out of the click handler.
        /// </summary>
        private void TajweedButtonClicked(object sender, EventArgs e)
        {
            // All thirty buttons are reset to the unfilled shape first, so only the clicked one
            // ends up filled.
            FindViewById<MyTextView>(Resource.Id.b1).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b2).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b3).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b4).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b5).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b6).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b7).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b8).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b9).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b10).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b11).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b12).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b13).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b14).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b15).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b16).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b17).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b18).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b19).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b20).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b21).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b22).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b23).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b24).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b25).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b26).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b27).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b28).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b29).SetBackgroundResource(Resource.Drawable.roundshapetajweed);
            FindViewById<MyTextView>(Resource.Id.b30).SetBackgroundResource(Resource.Drawable.roundshapetajweed);

            ((MyTextView)sender).SetBackgroundResource(Resource.Drawable.roundshapefilledtajweed);
            FindViewById<MyTextView>(Resource.Id.textView31).Text = ((MyTextView)sender).Tag.ToString().Split("|")[1];
            FindViewById<MyTextView>(Resource.Id.textView32).Text = ((MyTextView)sender).Tag.ToString().Split("|")[2];

            // The sample file is looked up by the name in the tag's first part, inside the app's
            // personal folder.
            string LocalPath = System.IO.Path.Combine(System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.Personal), ((MyTextView)sender).Tag.ToString().Split("|")[0]);
            try
            {
                // One player is kept for the screen. A reused player is stopped and reset first,
                // since SetDataSource needs it back in the idle state. Stop throws on a player
                // that is idle or failed, and reset is still needed then.
                if (player == null)
                {
                    player = new MediaPlayer();
                }
                else
                {
                    try { player.Stop(); } catch (System.Exception) { }
                    player.Reset();
                }
                // The stream only lends its descriptor to SetDataSource and is closed before
                // Prepare.
                var fis = new Java.IO.FileInputStream(new Java.IO.File(LocalPath));

                player.SetDataSource(fis.FD);
                fis.Close();
                // Prepare runs synchronously on the UI thread; a missing file or unplayable data
                // throws here or above and is caught below, leaving the player unstarted.
                player.Prepare();
                player.Start();
                // On completion the player is only stopped; the next click brings it back to idle
                // with its Stop and Reset.
                player.Completion += (sender1, e1) => player.Stop();
            }
            catch (System.Exception exp)
            {
                // Failures are only written to the console; nothing is shown to the user.
                System.Console.Out.WriteLine(exp.StackTrace);
            }
        }
        private void TajweedButtonTouched(object sender, View.TouchEventArgs e)
        {
            MyToast.Show(this, ((LinearLayout)sender).Tag.ToString(), ToastLength.Short);
        }
        /// <summary>
        /// Shows a cancellable dialog that lists paras with their bookmark flags. Only LabelID 2
        /// builds a query, and every call in this class passes 2. The query lists each para once:
        /// the left join on bookmark = 1 finds a match when any row of that para is bookmarked, and
        /// ifnull turns no match into 0, so a para with no bookmarked ayah still appears, flagged
        /// 0.
        /// </summary>
        public void BookMarkUpdater(object sender, EventArgs e, int LabelID)
        {
            Dialog dialog = new Dialog(this);
            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            dialog.SetContentView(Resource.Layout.dialog2);
            dialog.SetCancelable(true);
            dialog.SetCanceledOnTouchOutside(true);
            ListView paraList = dialog.FindViewById<ListView>(Resource.Id.listview2);

            string query = string.Empty;
            Database db = new Database();
            if (LabelID == 2)
            {
                query = @"select distinct q1.paraid as paraid,q1.ParaNameEnglish as ParaNameEnglish, " +
                "q1.ParaNameArabic as ParaNameArabic, ifnull(q2.bookmark, 0) as bookmark FROM QuranBookmark as q1 " +
                "left join QuranBookmark q2 on q1.paraid = q2.paraid and q2.bookmark = 1;";
            }
            List<Para> MarkedPara = db.GetQuery<Para>(query);
            paraList.Adapter = new QuranBookMarkAdapter_1(dialog, MarkedPara, 0);

            // Cancelling the dialog, whether by back or by a touch outside it, refreshes the
            // bookmark summary through UpdateUI.
            dialog.CancelEvent += Dialog_CancelEvent;
            dialog.Show();
        }
        private void Dialog_CancelEvent(object sender, EventArgs e)
        {
            this.UpdateUI();
        }
        /// <summary>
        /// Reads the bookmarked ayah and refreshes the summary. The query returns each row with
        /// bookmark = 1, along with the highest ayah number in its surah and the highest in-para
        /// number in its para as totals, and only the first row is used. The database work runs on
        /// a pool thread and every view change is posted back with RunOnUiThread, since views may
        /// only be touched on the UI thread.
        /// </summary>
        public void UpdateUI()
        {
            string query = "select q1.ParaID as ParaID, q1.SurahID as SurahID, q1.AyahID as AyahID,q1.AyahIdArabic as AyahIdArabic," +
                " q1.SurahNameEnglish as SurahNameEnglish,q1.SurahNameArabic as SurahNameArabic,q1.ParaNameEnglish as ParaNameEnglish," +
                " q1.ParaNameArabic as ParaNameArabic, q1.globalayahid globalayahid, q1.inparaayahid as inparaayahid, " +
                "(select max(ayahid) from QuranBookmark where Surahid= q1.surahid) as TotalAyahInSurah, " +
                "(select max(inparaayahid) from QuranBookmark where paraid= q1.paraid) as TotalAyahInPara from QuranBookmark as q1 where q1.bookmark =1;";

            ThreadPool.QueueUserWorkItem(o =>
            {
                Database db = new Database();
                List<AyahDetails> MarkedAyah = db.GetQuery<AyahDetails>(query);
                //if no Bookmarks
                if (MarkedAyah.Count == 0)
                {
                    // With no bookmark, all three labels are emptied and every bar is set to 0 of
                    // 0.
                    RunOnUiThread(() =>
                    {
                        FindViewById<MyTextView>(Resource.Id.textView3).Text = "";
                        FindViewById<MyTextView>(Resource.Id.textView5).Text = "";
                        FindViewById<MyTextView>(Resource.Id.textView6).Text = "";
                        FindViewById<ProgressBar>(Resource.Id.progressBar1).Max = 0;
                        FindViewById<ProgressBar>(Resource.Id.progressBar2).Max = 0;
                        FindViewById<ProgressBar>(Resource.Id.progressBar3).Max = 0;
                        FindViewById<ProgressBar>(Resource.Id.progressBar1).Progress = 0;
                        FindViewById<ProgressBar>(Resource.Id.progressBar2).Progress = 0;
                        FindViewById<ProgressBar>(Resource.Id.progressBar3).Progress = 0;
                    });
                }
                //if there is a bookmark
                else
                {
                    // These fields are written from the pool thread, not the UI thread.
                    ParaID = MarkedAyah[0].ParaID;
                    SurahID = MarkedAyah[0].SurahID;
                    AyahID = MarkedAyah[0].AyahID;


                    RunOnUiThread(() =>
                    {

                        // Only textView3 is rewritten here, with the para, the surah and the
                        // Arabic ayah number joined by arrows; textView5 and textView6 keep
                        // whatever they held.
                        FindViewById<MyTextView>(Resource.Id.textView3).Text = MarkedAyah[0].ParaNameArabic + " ◂ " + MarkedAyah[0].SurahNameArabic + " ◂ ﴿" + MarkedAyah[0].AyahIdArabic + "﴾";
                        // The first bar measures the global ayah number against a fixed 6236, the
                        // second the in-para number against the para's highest, and the third the
                        // ayah number against the surah's highest; a global number of 3118 fills
                        // the first bar halfway.
                        FindViewById<ProgressBar>(Resource.Id.progressBar1).Max = 6236;
                        FindViewById<ProgressBar>(Resource.Id.progressBar2).Max = MarkedAyah[0].TotalAyahInPara;
                        FindViewById<ProgressBar>(Resource.Id.progressBar3).Max = MarkedAyah[0].TotalAyahInSurah;
                        FindViewById<ProgressBar>(Resource.Id.progressBar1).Progress = MarkedAyah[0].GlobalAyahID;
                        FindViewById<ProgressBar>(Resource.Id.progressBar2).Progress = MarkedAyah[0].InParaAyahID;
                        FindViewById<ProgressBar>(Resource.Id.progressBar3).Progress = MarkedAyah[0].AyahID;
                    });
                }
                db = null;
            });
        }

        /// <summary>
        /// Clears the counts and labels and shows Start again, but keeps the chosen round length.
        /// </summary>
        public void ResetTasbih(MyTextView tasbihButton, MyTextView beadselectorText, MyTextView tasbihCountTV, MyTextView totalBeadsTV)
        {
            tasbihButton.Text = "Start";
            CurrentTasbihBead = 0;
            TotalTasbih = 0;
            tasbihCountTV.Text = "0";
            totalBeadsTV.Text = "0";
        }

        /// <summary>
        /// Cycles the label and round length 33 → 99 → ## → 33, where ## means 10000000 taps per
        /// round. Any other label text leaves both unchanged. The current round is not reset: after
        /// switching from 99 to 33 at bead 50, counting continues and the round closes at 66, the
        /// next multiple of 33.
        /// </summary>
        public void BeadSwitcher(MyTextView tv)
        {
            if (tv.Text == "33")
            {
                tv.Text = "99";
                TasbihLength = 99;
            }
            else if (tv.Text == "99")
            {
                tv.Text = "##";
                TasbihLength = 10000000;
            }
            else if (tv.Text == "##")
            {
                tv.Text = "33";
                TasbihLength = 33;
            }
        }
        /// <summary>
        /// Gives feedback when the finger goes down and counts a bead when it comes up. Other
        /// actions such as Move or Cancel are ignored, so a Down without a following Up counts
        /// nothing.
        /// </summary>
        public void CirclePressed(object sender, View.TouchEventArgs e, MyTextView TasbihButton, MyTextView TasbihCountTV, MyTextView TotalBeadsTV, float pxup, float pxdown)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                TasbihButton.Background = (Resources.GetDrawable(Resource.Drawable.circleshapepressedPurple));
                TasbihButton.SetTextSize(ComplexUnitType.Px, pxdown);

                // A 15 ms pulse marks the press.
                this.vibrator.Vibrate(15);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                TasbihButton.Background = (Resources.GetDrawable(Resource.Drawable.circleshapePurple));
                TasbihButton.SetTextSize(ComplexUnitType.Px, pxup);
                // With a length of 33, the 33rd tap gives 33 % 33 == 0: the round count goes up by
                // one, the bead count returns to 0, the button shows Start and a longer 500 ms
                // pulse marks the round. Taps 1 to 32 only get a 15 ms pulse.
                CurrentTasbihBead = CurrentTasbihBead + 1;
                TasbihButton.Text = CurrentTasbihBead.ToString();


                if (CurrentTasbihBead % TasbihLength == 0)
                {
                    TotalTasbih = TotalTasbih + 1;
                    TasbihCountTV.Text = TotalTasbih.ToString();
                    CurrentTasbihBead = 0;
                    TasbihButton.Text = "Start";

                    this.vibrator.Vibrate(500);
                }
                else
                {
                    this.vibrator.Vibrate(15);
                }

                // The running total lives only in the label's text and is parsed back on each tap,
                // so that label must always hold an integer; it counts every tap across rounds.
                TotalBeadsTV.Text = (int.Parse(TotalBeadsTV.Text) + 1).ToString();
            }
        }

        /// <summary>
        /// Switches the ringer to vibrate and schedules alarms at the end of the chosen interval,
        /// starting only from normal mode. The end time is now plus hours and minutes, and Calendar
        /// normalises overflow, so 14:50 plus 15 minutes sets minute 65 and becomes 15:05. Two
        /// alarms with request codes 888 and 777 are set for that same time through Intializer, one
        /// before the ringer change and one after it.
        /// </summary>
        public void SwitchProfile()
        {
            if (audiomanager == null)
            {
                audiomanager = (AudioManager)GetSystemService(Context.AudioService);
            }
            // Vibrate and silent both count as not normal, so the switch is refused in either and
            // no alarm is set.
            if (audiomanager.RingerMode != RingerMode.Normal)
            {
                MyToast.Show(this, "Phone is already silent, can't switch", ToastLength.Short);
            }
            else
            {


                Intializer i = new Intializer();
                Calendar c = Calendar.Instance;
                c.Set(CalendarField.HourOfDay, c.Get(CalendarField.HourOfDay) + hours);
                c.Set(CalendarField.Minute, c.Get(CalendarField.Minute) + minutes);
                c.Set(CalendarField.Second, c.Get(CalendarField.Second));

                i.SetProfileSwitchAlarm_new(this, c, 888);
                audiomanager.RingerMode = RingerMode.Vibrate;
                i.SetProfileSwitchAlarm_new(this, c, 777);
                FindViewById<MyTextView>(Resource.Id.textView22);
                // With the default interval and an untouched seek bar, the message reads "Silent
                // mode activated for 15 minutes".
                MyToast.Show(this, "Silent mode activated for" + (hours != 0 ? " " + hours + " hour" : "")
                    + (minutes != 0 ? " " + minutes + " minutes" : ""), ToastLength.Short);

            }
            // One receiver for ringer and interruption-filter changes is registered by the first
            // call, including when the phone was already silent, and unregistered in OnDestroy.
            if (receiver == null)
            {
                receiver = new OnRingerModeChangeReciever();
                IntentFilter filter = new IntentFilter();
                filter.AddAction("android.media.RINGER_MODE_CHANGED");
                filter.AddAction("android.app.action.INTERRUPTION_FILTER_CHANGED");
                RegisterReceiver(receiver, filter);
            }
        }

        /// <summary>
        /// Turns the seek bar position, read as minutes, into hours and minutes for SwitchProfile
        /// and the label, ignoring changes not made by the user. For progress 75 the span is 1:15,
        /// so hours = 1, minutes = 15 and the label reads "Silent for: 1 Hour 15 Minutes"; progress
        /// 60 gives "Silent for: 1 Hour", and progress 0 leaves both at 0.
        /// </summary>
        public void GetInterval(object sender, SeekBar.ProgressChangedEventArgs e, MyTextView tv1)
        {
            if (e.FromUser)
            {
                span = TimeSpan.FromMinutes(e.Progress);
                hours = span.Hours;
                minutes = span.Minutes;

                if (hours != 0)
                {
                    StringInterval = hours + " Hour";
                }
                else
                {
                    StringInterval = "";
                }

                if (minutes != 0)
                {
                    // A space separates the parts only when an hour part is already present.
                    StringInterval = StringInterval + (StringInterval.Length > 0 ? " " : "") + minutes + " Minutes";
                }

                tv1.Text = string.Format("Silent for: " + StringInterval);


            }
        }

        /// <summary>
        /// Touch listener that stops a parent container from taking over a gesture: Down asks the
        /// parent not to intercept, and Up lets it intercept again. The event is then passed on to
        /// the view's own handling and reported as consumed.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    {
                        v.Parent.RequestDisallowInterceptTouchEvent(true);
                        break;
                    }
                case MotionEventActions.Up:
                    {
                        v.Parent.RequestDisallowInterceptTouchEvent(false);
                        break;
                    }
            }
            v.OnTouchEvent(e);
            return true;
        }

        /// <summary>
        /// The ad view is paused before the base call here and resumed after it in OnResume.
        /// </summary>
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
        /// <summary>
        /// Each resource is released only if it was created; the receiver exists only after
        /// SwitchProfile has run.
        /// </summary>
        protected override void OnDestroy()
        {
            if (mAdView != null)
            {
                mAdView.Destroy();
            }
            if (receiver != null)
            {
                UnregisterReceiver(receiver);
            }
            // The sample player is released here too when the screen goes without a back press.
            if (player != null)
            {
                player.Release();
                player = null;
            }
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            // The first back press while an interstitial is loaded shows the ad instead of
            // leaving; clearing the global flag lets later back presses leave normally.
            if (MyGlobals.ShowInterstitial && mInterstitialAd.IsLoaded)
            {
                mInterstitialAd.Show();
                MyGlobals.ShowInterstitial = false;
                return;
            }
            // The player is disposed before leaving, so OnDestroy then finds it null and does not
            // release it a second time.
            if (player != null)
            {
                player.Dispose();
                player = null;
            }

            // Both branches call the base handler, so the notify extra does not change how the
            // screen closes.
            if (notify)
            {
                base.OnBackPressed();
                return;
            }
            else
            {
                base.OnBackPressed();
            }
        }
    }
}
