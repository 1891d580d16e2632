/*
 * Hosts one reading screen, which IntiatizeReader picks from the launching intent's extras: a book
 * or extra collection with its chapter menu, a keyword search, the starred list, a single notified
 * hadith, or the choice of books to search. Each view sets its titles on the UI thread and runs
 * its database work on a thread-pool worker through a fresh Database. The worker then posts the
 * result back with RunOnUiThread. Only the book view builds the sliding menu, and it hands the
 * menu, the content list and the intro layout to a chapter fragment that drives later loading.
 * Banner and interstitial ads are set up after the view and follow the activity's pause, resume,
 * destroy and back-press steps.
 */
using System;
using System.Collections.Generic;
using SlidingMenuSharp;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Threading;
using HadithCore;
using Android.Text;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Net;
using Java.Lang;
using Uri = Android.Net.Uri;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Gms.Ads;
namespace CalraNia
{
	[Activity(Label = "BookReader")]
	public class BookReader : FragmentActivity
	{
		/// <summary>
		/// Created only in BookReaderView and passed to the chapter fragments, which toggle it and
		/// add a secondary menu to it.
		/// </summary>
		SlidingMenu _menu;
        AdView _bannerad;
        /// <summary>
        /// Set by every view method except BookReaderView; OnBackPressed tests it first, so the ||
        /// stops before reading a _menu those views never created.
        /// </summary>
        bool NotBookView;
        /// <summary>
        /// Copied from the intent's notify extra; it chooses the notify ad unit ids for both the
        /// banner and the interstitial.
        /// </summary>
        bool notify;
        bool FirstAd= true;

        protected AdView mAdView;
        /// <summary>
        /// Created and loaded only when MyGlobals.ShowInterstitial is set during IntiatizeReader,
        /// and shown on a later back press.
        /// </summary>
        protected InterstitialAd mInterstitialAd;

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			_menu.BehindWidth = _menu.Width;
			base.OnConfigurationChanged(newConfig);
		}

		void BookReaderView()
		{
			// The same extras serve both content types. ContentNameID is a book id for the Book
			// intro or an extra id for the Extra intro. For ChapterListFragment, ContentChapterID
			// is the chapter row to open, and PinPosition becomes the content row it scrolls to.
			string ContentNameID = Intent.GetStringExtra("ContentNameID");
			string ContentChapterID = Intent.GetStringExtra("ContentChapterID");
			string ContentName = Intent.GetStringExtra("ContentName");
			string PinPosition = Intent.GetStringExtra("PinPosition");
			string ContentType = Intent.GetStringExtra("ContentType");
			LinearLayout scrollableLayout = FindViewById<LinearLayout>(Resource.Id.linearLayout);
			// Wrap-content height lets the intro show; ChapterListFragment sets this layout's
			// height to 0 when a chapter is clicked, so the intro gives way to the hadith list.
			scrollableLayout.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			TextView tvtitle1 = FindViewById<TextView>(Resource.Id.tvtitle1);
			TextView tvtitle2 = FindViewById<TextView>(Resource.Id.tvtitle2);
			tvtitle1.Text = ContentName;
			ListView cview = FindViewById<ListView>(Resource.Id.hadithlist);
			cview.OnItemClickListener = null;
			_menu = new SlidingMenu(this);
			_menu.BehindOffsetRes = Resource.Dimension.slidingmenu_offset;
            // Fullscreen touch mode lets a swipe anywhere over the content open the menu.
            _menu.TouchModeAbove = TouchMode.Fullscreen;
            _menu.ShadowDrawable = null;
			_menu.FadeEnabled = false;
            _menu.BehindScrollScale = 1.0f;
			_menu.AttachToActivity(this, SlideStyle.Content);
			_menu.SetMenu(Resource.Layout.menu);
			// Content type "2" selects the extra-collection fragment and intro; any other value,
			// null included, takes the book path.
			if (ContentType == "2")
			{
				tvtitle1.Text = ContentName;
				SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragmenttitle, new ExtraChapterListFragment(this, ContentType, ContentNameID, ContentName, ContentChapterID, PinPosition, cview, scrollableLayout, _menu)).Commit();
				// The intro query runs off the UI thread; only the text assignment is posted back,
				// because views may be touched only from the UI thread.
				ThreadPool.QueueUserWorkItem(new WaitCallback((object d) =>
				{
					Database db = new Database();
					string Intro = db.GetStringQuery("Select ExtraIntro from Extra where extraid = ?;", ContentNameID);
					RunOnUiThread(() =>
					{
                        FindViewById<MyTextView>(Resource.Id.tvHadith).TextFormatted = Html.FromHtml(Intro);
					});
					db = null;
				}));
			}
			else
			{
				tvtitle1.Text = ContentName;
				SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragmenttitle, new ChapterListFragment(this, ContentType, ContentNameID, ContentChapterID, PinPosition, cview, scrollableLayout, _menu)).Commit();
				ThreadPool.QueueUserWorkItem(new WaitCallback((object d) =>
				{
					Database db = new Database();
					string Intro = db.GetStringQuery("Select BookIntro from Book where bookId = ?;", ContentNameID);
					RunOnUiThread(() =>
					{
						FindViewById<MyTextView>(Resource.Id.tvHadith).TextFormatted = Html.FromHtml(Intro);
					});
					db = null;
				}));
			}
		}

        void PinView()
        {
        }

        void SearchView(string keyword)
		{
			// The title shows the keyword as typed; the worker below trims the captured variable,
			// so the adapter and the fallback search both see the trimmed text.
			FindViewById<TextView>(Resource.Id.tvtitle1).Text = ":" + keyword + ":";
			TextView tvtitle2 = FindViewById<TextView>(Resource.Id.tvtitle2);
			tvtitle2.Text = "Loading...";
            NotBookView = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback((object d) =>
			{
                keyword = keyword.Trim();
                // Splitting on single spaces turns runs of spaces into empty words, which never
                // win the length test. The strict > keeps the first of equally long words: "mercy
                // of god" yields "mercy" (5).
                string[] words = keyword.Trim().Split(' ');
                int longestkeywordlen = 0;
                string longestkeyword = string.Empty;
                foreach (string word in words)
                {
                    if (word.Length > longestkeywordlen)
                    {
                        longestkeywordlen = word.Length;
                        longestkeyword = word;
                    }
                }

                // Hadith_S holds a full-text copy of the matching HADITH rows; the fill's SELECT *
                // copies columns by position, so HADITH's columns must line up with these five.
                string createSearchTable = "CREATE VIRTUAL TABLE Hadith_S USING FTS4( BookID     INTEGER, ChapterID  INTEGER, HadithID   INTEGER,HadithText VARCHAR( 140 ), FavoriteID INTEGER         PRIMARY KEY AUTOINCREMENT);";

                // The LIKE on the longest word narrows the copy to rows containing it, and the
                // MATCH on the whole keyword then runs over only those rows.
                string fillSearchTable = "INSERT OR IGNORE INTO Hadith_S SELECT * FROM HADITH WHERE HADITHTEXT like ? ;";

                string dropSearchTable = "DROP TABLE Hadith_S;";

                // Column aliases match ContentItem's member names, which the query maps by name.
                // Only books whose settings row has value 1 are searched, and shorter texts come
                // first.
                string queryselecthadithfromdb = "SELECT HADITH.HadithText  as Meaning, HADITH.HadithID  as ContentID, " +
                            "(select bookname from book where book.bookid = hadith.BookID) as ContentName, " +
                            "(select chaptername from chapter where chapter.chapterid = hadith.ChapterID and chapter.bookid = hadith.BookID) as ContentChapterName, " +
                            "(select count(*) from favorite where favorite.favoriteid= hadith.favoriteid) as IsFavorite, Hadith.favoriteid,1 as ContentType, '' as ArabicText, '' as EnglishText " +
                            "FROM  Hadith_S AS hadith where HADITH.HadithText match ? and hadith.bookid IN (Select id from settings where hadith.BookID = settings.id and settings.value =1) COLLATE NOCASE ORDER BY LENGTH(HADITH.HadithText) ASC ;";


                string queryselecthadithcountfromdb = "Select count(*) from Hadith_S as hadith where HadithText match ? and hadith.bookid IN (Select id from settings where hadith.BookID = settings.id and settings.value =1) COLLATE NOCASE;";


                // The fallback treats the whole keyword as one substring rather than as separate
                // terms, and returns matches in random order.
                string queryselecthadithfromdb_backup = "SELECT HADITH.HadithText  as Meaning, HADITH.HadithID  as ContentID, " +
                                                "(select bookname from book where book.bookid = hadith.BookID) as ContentName, " +
                                                "(select chaptername from chapter where chapter.chapterid = hadith.ChapterID and chapter.bookid = hadith.BookID) as ContentChapterName, " +
                                                "(select count(*) from favorite where favorite.favoriteid= hadith.favoriteid) as IsFavorite, Hadith.favoriteid,1 as ContentType, '' as ArabicText, '' as EnglishText " +
                                                "FROM  hadith where HADITH.HadithText like ? and hadith.bookid IN (Select id from settings where hadith.BookID = settings.id and settings.value =1) ORDER BY RANDOM() COLLATE NOCASE;";

                string queryselecthadithcountfromdb_backup = "Select count(*) from hadith where HadithText like ? and hadith.bookid IN (Select id from settings where hadith.BookID = settings.id and settings.value =1) COLLATE NOCASE;";


                Database db = new Database();
                List<ContentItem> ResultHadith = null;
				string HadithCount = string.Empty;

                try
                {
                    // A search cut short earlier may have left the table behind.
                    db.ExecuteQuery("DROP TABLE IF EXISTS Hadith_S;");
                    // Create, fill, query, count and drop must run in this order; each is a
                    // separate connection, and the table stays in the database file between them.
                    db.ExecuteQuery(createSearchTable);
                    db.ExecuteQuery(fillSearchTable, "%" + longestkeyword.Trim() + "%");
                    ResultHadith = db.GetQuery<ContentItem>(queryselecthadithfromdb, keyword.Trim());
                    HadithCount = db.GetIntQuery(queryselecthadithcountfromdb, keyword.Trim()).ToString();
                    db.ExecuteQuery(dropSearchTable);
                }
                catch
                {
                    // Whether or not the table was made and can be dropped, the plain search
                    // stands in for the full-text one that failed.
                    try
                    {
                        db.ExecuteQuery(dropSearchTable);
                    }
                    catch
                    {
                    }
                    // Reached on any exception from the full-text steps; the exception itself is
                    // discarded.
                    ResultHadith = db.GetQuery<ContentItem>(queryselecthadithfromdb_backup, "%" + keyword + "%");
                    HadithCount = db.GetIntQuery(queryselecthadithcountfromdb_backup, "%" + keyword + "%").ToString();
                }

                db = null;
                RunOnUiThread(() =>
				{
					FindViewById<ListView>(Resource.Id.hadithlist).Adapter = new ContentListAdapter(this, ResultHadith, keyword, 777777);
					ResultHadith = null;
					// A count of 0, from no match or from a missing database file where
					// GetIntQuery returns 0, gives the no-match message.
					if (HadithCount == "0")
					{
						tvtitle2.Text = "No Hadith mattched your keyword, 0 records found";
					}
					else
					{
						tvtitle2.Text = " is contained in " + HadithCount + " Hadith's";
					}
				});
			}));
		}

		void StarView()
		{
			FindViewById<TextView>(Resource.Id.tvtitle1).Text = "My Favorite";
			TextView tvloading = FindViewById<TextView>(Resource.Id.tvloading);
			tvloading.Text = "Loading...";
            NotBookView = true;

            ThreadPool.QueueUserWorkItem(new WaitCallback((object d) =>
			{
                // UNION pairs columns by position, so both SELECTs keep the same nine columns in
                // the same order. Hadith rows carry ContentType 1 with empty Arabic and English
                // text; extra content rows carry 2. UNION also drops rows that are identical in
                // every column.
                string queryselecthadithfromdbasjson = "SELECT '' as ArabicText, '' as EnglishText,HADITH.HadithText as Meaning,HADITH.HadithID as ContentID, " +
                                                "(select bookname from book where book.bookid = hadith.BookID) as ContentName, " +
                                                "(select chaptername from chapter where chapter.chapterid = hadith.ChapterID and chapter.bookid = hadith.BookID) as ContentChapterName, " +
                                                "(select count(*) from favorite where favorite.favoriteid= hadith.favoriteid) as IsFavorite, Hadith.favoriteid as FavoriteID, 1 as ContentType " +
                                                "FROM  hadith, favorite where hadith.favoriteid = favorite.favoriteid and TYPE =1 " +
                                                "UNION SELECT EXTRACONTENT.arabictext,EXTRACONTENT.englishtext, EXTRACONTENT.meaning, EXTRACONTENT.ContentID, " +
                                                "(SELECT EXTRA.extraname from EXTRA where EXTRA.extraid = EXTRACONTENT.extraid) as ContentName, " +
                                                "(SELECT EXTRACHAPTER.extrachaptername from EXTRACHAPTER where EXTRACHAPTER.extrachapterid= EXTRACONTENT.extrachapterid and EXTRACHAPTER.extraid = EXTRACONTENT.extraid) as ContentChapterName, " +
                                                "(select count(*) from favorite where favorite.favoriteid= EXTRACONTENT.favoriteid  and favorite.type =2) as IsFavorite, EXTRACONTENT.favoriteID as FavoriteID," +
                                                " 2 as ContentType FROM EXTRACONTENT,favorite WHERE EXTRACONTENT.favoriteID = favorite.favoriteid and Type =2 ;";
                // Counts every favorite row of either type, so the total includes starred extra
                // content as well as hadiths.
                string queryselecthadithcountfromdb = "Select count(*) from favorite;";

                Database db = new Database();
				List<ContentItem> ResultHadith = db.GetQuery<ContentItem>(queryselecthadithfromdbasjson);
				string HadithCount = db.GetIntQuery(queryselecthadithcountfromdb).ToString();
				db = null;
				RunOnUiThread(() =>
				{
					tvloading.Text = "";
					FindViewById<ListView>(Resource.Id.hadithlist).Adapter = new ContentListAdapter(this, ResultHadith, string.Empty, 777777);
					ResultHadith = null;
					TextView tvtitle2 = FindViewById<TextView>(Resource.Id.tvtitle2);
					if (HadithCount == "0")
					{
						tvtitle2.Text = "No Hadith starred right now.";
					}
					else
					{
						tvtitle2.Text = "Total of " + HadithCount + " Hadith's starred";
					}
				});
			}));
		}

		void NotifyView(string nArabicText, string nContentChapterName, int nContentID, string nContentName, string nContentType, string nEnglishText, int nFavoriteID, int nIsFavorite, string nMeaning)
		{
			// The single item is built from the intent values alone, with no database lookup.
			List<ContentItem> ResultHadith = new List<ContentItem>();
			ContentItem item = new ContentItem();
			item.ArabicText = nArabicText;
			item.ContentChapterName = nContentChapterName;
			item.ContentID = nContentID;
			item.ContentName = nContentName;
			item.ContentType = nContentType;
			item.EnglishText = nEnglishText;
			item.FavoriteID = nFavoriteID;
			item.IsFavorite = nIsFavorite;
			item.Meaning = nMeaning;
			ResultHadith.Add(item);

			FindViewById<TextView>(Resource.Id.tvtitle1).Text = "Daily Hadith";
			TextView tvloading = FindViewById<TextView>(Resource.Id.tvloading);
			tvloading.Text = "Loading...";
            NotBookView = true;

            ThreadPool.QueueUserWorkItem(new WaitCallback((object d) =>
			{
				// The one-item list appears only after Intializer.start returns on the worker
				// thread.
				new Intializer().start(Resources.DisplayMetrics.Density, this);
				RunOnUiThread(() =>
				{
                    tvloading.Text = "";
					FindViewById<ListView>(Resource.Id.hadithlist).Adapter = new ContentListAdapter(this, ResultHadith, string.Empty, 777777);
					ResultHadith = null;
				});
			}));
		}

		void SearchSettingView()
		{
			FindViewById<TextView>(Resource.Id.tvtitle1).Text = "Search in";
			TextView tvloading = FindViewById<TextView>(Resource.Id.tvloading);
			tvloading.Text = "Loading...";
            NotBookView = true;

            ThreadPool.QueueUserWorkItem(new WaitCallback((object d) =>
			{
				// WHERE BOOKID keeps rows whose BookID is non-zero and not null, since SQLite
				// evaluates the bare column as a truth test.
				string queryselectbooksfromdb = "SELECT * FROM Book WHERE BOOKID;";
				Database db = new Database();
				List<Book> dbBooks = db.GetQuery<Book>(queryselectbooksfromdb);
				db = null;
				RunOnUiThread(() =>
				{
					tvloading.Text = "";
					ListView bookList = FindViewById<ListView>(Resource.Id.hadithlist);
					bookList.Divider = new ColorDrawable(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.background)));

					// Divider height is in pixels, so this draws a one-pixel line in the
					// background colour.
					bookList.DividerHeight = 1;
					bookList.Adapter = new SearchBookListAdapter(this, dbBooks);
					dbBooks = null;
					FindViewById<TextView>(Resource.Id.tvtitle2).Text = "Select books to searched for keyword";
				});
			}));
		}

		void IntiatizeReader()
		{
			// Window features must be requested before SetContentView adds content, or Android
			// throws.
			RequestWindowFeature(WindowFeatures.NoTitle);
			SetContentView(Resource.Layout.readerview);

			string keyword = Intent.GetStringExtra("keyword");
			bool Star = Intent.GetBooleanExtra("Star", false);
			notify = Intent.GetBooleanExtra("notify", false);
			bool SearchSet = Intent.GetBooleanExtra("SearchSet", false);
			bool shareMainactivty = Intent.GetBooleanExtra("MainShare", false);


			string extraid = Intent.GetStringExtra("extraid");

			// Exactly one of keyword, Star, notify, SearchSet or extraid picks the view, and none
			// at all opens the book view. With two or more set, no branch matches and only the ads
			// are set up. Each blank test reduces to IsNullOrWhiteSpace, which already covers null
			// and empty.
			if ((string.IsNullOrEmpty(keyword) || string.IsNullOrWhiteSpace(keyword)) && !Star && !notify && !SearchSet && ((string.IsNullOrEmpty(extraid) || string.IsNullOrWhiteSpace(extraid))))
			{
				BookReaderView();
			}
			else if ((!string.IsNullOrEmpty(keyword) && !string.IsNullOrWhiteSpace(keyword)) && !Star && !notify && !SearchSet && ((string.IsNullOrEmpty(extraid) || string.IsNullOrWhiteSpace(extraid))))
			{
				SearchView(keyword);
			}
			else if ((string.IsNullOrEmpty(keyword) || string.IsNullOrWhiteSpace(keyword)) && Star && !notify && !SearchSet && ((string.IsNullOrEmpty(extraid) || string.IsNullOrWhiteSpace(extraid))))
			{
				StarView();
			}
			else if ((string.IsNullOrEmpty(keyword) || string.IsNullOrWhiteSpace(keyword)) && !Star && notify && !SearchSet && ((string.IsNullOrEmpty(extraid) || string.IsNullOrWhiteSpace(extraid))))
			{
				// Missing int extras default to 1 for nContentID and 0 for the two favorite
				// fields.
				string nArabicText = Intent.GetStringExtra("nArabicText");
				string nContentChapterName = Intent.GetStringExtra("nContentChapterName");
				int nContentID = Intent.GetIntExtra("nContentID", 1);
				string nContentName = Intent.GetStringExtra("nContentName");
				string nContentType = Intent.GetStringExtra("nContentType");
				string nEnglishText = Intent.GetStringExtra("nEnglishText");
				int nFavoriteID = Intent.GetIntExtra("nFavoriteID", 0);
				int nIsFavorite = Intent.GetIntExtra("nIsFavorite", 0);
				string nMeaning = Intent.GetStringExtra("nMeaning");

				NotifyView(nArabicText, nContentChapterName, nContentID, nContentName, nContentType, nEnglishText, nFavoriteID, nIsFavorite, nMeaning);
			}
			else if ((string.IsNullOrEmpty(keyword) || string.IsNullOrWhiteSpace(keyword)) && !Star && !notify && SearchSet && ((string.IsNullOrEmpty(extraid) || string.IsNullOrWhiteSpace(extraid))))
			{
				SearchSettingView();
			}
			else if ((string.IsNullOrEmpty(keyword) || string.IsNullOrWhiteSpace(keyword)) && !Star && !notify && !SearchSet && (!string.IsNullOrEmpty(extraid) || !string.IsNullOrWhiteSpace(extraid)))
			{
				// A non-blank extraid also opens the book view, which reads its ids from the other
				// extras; a whitespace-only extraid is caught by the first branch.
				BookReaderView();
			}

			// Ad setup runs after whichever view was chosen; any exception here is swallowed, so
			// the reader still shows without ads.
			try
			{
				mAdView = new AdView(this);
				mAdView.Id = Resource.Id.adView;
				mAdView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
				mAdView.AdSize = AdSize.SmartBanner;
				// A null unit id from the notify string falls back to the default banner unit.
				mAdView.AdUnitId = notify ? GetString(Resource.String.banner_ad_unit_notify) : GetString(Resource.String.banner_ad_unit);
				if (mAdView.AdUnitId == null)
				{
					mAdView.AdUnitId = GetString(Resource.String.banner_ad_unit);
				}
                // If the rlAds layout is missing or the add fails, the error is ignored, and the
                // banner still gets its listener and request.
                try
                {
                    var adLayout = FindViewById<LinearLayout>(Resource.Id.rlAds);
                    ((ViewGroup)adLayout).AddView(mAdView);
                }
                catch
                {
                }
                mAdView.AdListener = new AdmobAdListener(this);

				AdRequest adRequest = new AdRequest.Builder().Build();
				mAdView.LoadAd(adRequest);

				// The interstitial is loaded now only when the global flag is set; OnBackPressed
				// shows it once it has finished loading.
				if (MyGlobals.ShowInterstitial)
				{
					mInterstitialAd = new InterstitialAd(this);
					mInterstitialAd.AdUnitId = notify ? GetString(Resource.String.banner_ad_unit_notify_f) : GetString(Resource.String.banner_ad_unit_f);
					if (mInterstitialAd.AdUnitId == null)
					{
						mInterstitialAd.AdUnitId = GetString(Resource.String.banner_ad_unit_f);
					}
					AdRequest interstitialRequest = new AdRequest.Builder().Build();
					mInterstitialAd.LoadAd(interstitialRequest);
				}
			}
			catch (System.Exception)
			{
			}
		}

		protected override void OnCreate(Bundle bundle)
		{
			// No fragment is restored from saved state: each holds this activity's views and
			// menu, so IntiatizeReader builds them anew.
			base.OnCreate(null);
			IntiatizeReader();
		}

		protected override void OnPause()
		{
			// mAdView stays null when the guarded ad setup threw before creating it.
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

		public override void OnBackPressed()
		{
			// Back leaves the activity or shows the ad, unless the book view's menu is open; then
			// it only closes the menu.
			if (NotBookView || !(_menu.IsMenuShowing))
			{
				// mInterstitialAd is null when the ad setup in IntiatizeReader threw before
				// creating it, so it is checked as well as the flag.
				if (MyGlobals.ShowInterstitial && mInterstitialAd != null && mInterstitialAd.IsLoaded)
				{
					mInterstitialAd.Show();
					// Showing the ad does not call the base, so the activity stays open. Clearing
					// the shared flag makes the next back press leave, and a later IntiatizeReader
					// skips loading another interstitial.
					MyGlobals.ShowInterstitial = false;
				}
				else if(notify)
				{
					// Both remaining branches call the base and leave the activity.
					base.OnBackPressed();
				}
				else
				{
					base.OnBackPressed();
				}
				
			}
			else
			{
				_menu.ShowContent(true);
			}
		}
	}
}
