/*
 * Fills the sliding menu with a book's chapters and turns a chapter click into loading that
 * chapter's hadiths into the activity's content list. The constructor keeps the activity, the
 * content list, the intro layout and the menu. OnActivityCreated binds the adapter and click
 * handler, and OnStart, when a chapter id was given, opens the menu and clicks that row itself. A
 * click hides the intro and queries the hadiths on a worker. Back on the UI thread, it adds a
 * secondary menu holding HadithItemsFragment and sets the content list's adapter.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using System.Collections.Generic;
using HadithCore;
using Android.Content;
using SlidingMenuSharp;
using System.Threading;


namespace CalraNia
{
	public class ChapterListFragment : Android.Support.V4.App.Fragment
	{
		ListView lview;
		ListView cview;
		LinearLayout lnr;
		MyTextView mtv;
		BookReader UIcontext;
		/// <summary>
		/// ChapterID is used as a row position in the chapter list and is cleared once used;
		/// ContentID is the content row to scroll to.
		/// </summary>
		string BookID, ChapterID, ContentID, ContentType;
		SlidingMenu slidingMenu;
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.listModeListFragment, null);
			lview = view.FindViewById<ListView>(Resource.Id.listview);
			mtv = view.FindViewById<MyTextView>(Resource.Id.tvtitle);
			return view;
		}

		public override void OnStart()
		{
			base.OnStart();
			// OnActivityCreated has bound the adapter and handler before OnStart runs, so the
			// simulated click reaches the handler. ChapterID "3" clicks row 3, the fourth chapter.
			// The handler toggles the menu again, so the two toggles leave it as it was.
			if (!string.IsNullOrEmpty(ChapterID))
			{
				slidingMenu.Toggle();
				lview.PerformItemClick(lview.GetChildAt(int.Parse(ChapterID)), int.Parse(ChapterID), lview.GetItemIdAtPosition(int.Parse(ChapterID)));
			}
		}

		public ChapterListFragment(BookReader uicontext, string contentType, string bookid, string chapterid, string contentid, ListView v, LinearLayout o_lnr, SlidingMenu sm)
		{
			BookID = bookid;
			ChapterID = chapterid;
			ContentID = contentid;
			cview = v;
			lnr = o_lnr;
			slidingMenu = sm;
			UIcontext = uicontext;
			ContentType = contentType;
		}

		public ChapterListFragment() { }

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			InitializeApp(Activity);
		}

		void InitializeApp(Context context)
		{
			Database db = new Database();
			mtv.Text = "Chapters";
			// The chapter query runs on the UI thread, unlike the hadith query in the click
			// handler.
			List<Chapter> dbChapters = db.GetQuery<Chapter>("SELECT * FROM CHAPTER WHERE BOOKID = ?;", BookID);
			lview.Adapter = new ChapterMenuListAdapter(Activity, dbChapters);

			lview.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs e) 
			{
				var adapter = (sender as ListView).Adapter as ChapterMenuListAdapter;
				Chapter clickedItem = adapter[e.Position];
				db = null;

				slidingMenu.Toggle();
				TextView tvtitle2 = UIcontext.FindViewById<TextView>(Resource.Id.tvtitle2);
				var hadithTitle = UIcontext.FindViewById<TextView>(Resource.Id.tvHadith);
				hadithTitle.Text = "";
				// Height 0 hides the intro layout that BookReaderView set to wrap its content.
				lnr.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0);
				tvtitle2.Text = "Loading...";
				cview.Adapter = null;
				ThreadPool.QueueUserWorkItem(new WaitCallback((object d) =>
				{
					string queryselecthadithfromdb = "SELECT HADITH.HadithText as Meaning, HADITH.HadithID as ContentID, " +
														"(select bookname from book where book.bookid = " + clickedItem.BookID.ToString() + ") as ContentName, " +
														"(select chaptername from chapter where chapter.chapterid = " + clickedItem.ChapterID.ToString() + " and chapter.bookid = " + clickedItem.BookID.ToString() + ") as ContentChapterName, " +
														"(select count(*) from favorite where favorite.favoriteid= hadith.favoriteid and favorite.type =1) as IsFavorite, " +
														"(select count(*) from pinned where pinned.pinid= hadith.favoriteid and pinned.type =1) as IsPinned, Hadith.favoriteid, " +
														"1 as ContentType, '' as ArabicText, '' as EnglishText FROM  hadith where (hadith.BookID= " + clickedItem.BookID.ToString() + "  AND hadith.ChapterID =" + clickedItem.ChapterID.ToString() + "); ";
					Database dbase = new Database();
					List<ContentItem> dbHadith = dbase.GetQuery<ContentItem>(queryselecthadithfromdb);
					Thread.Sleep(1000);
					UIcontext.RunOnUiThread(() =>
					{
						slidingMenu.Mode = MenuMode.LeftRight;

						slidingMenu.SetSecondaryMenu(Resource.Layout.hadithmenu);

						// Each click replaces the HadithItemsFragment with one for the newly
						// chosen chapter.
						UIcontext.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragmentHadithList, new HadithItemsFragment(ContentType, clickedItem.BookID.ToString(), clickedItem.ChapterID.ToString(), cview, slidingMenu)).Commit();
						tvtitle2.Text = "";
						lnr.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0);
						cview.Adapter = new ContentListAdapter(Activity, dbHadith, string.Empty, e.Position);
						dbase = null;
                        // When opened with a chapter id, ContentID is read as the row position to
                        // scroll to, so it must parse as an int. The chapter id is then used up,
                        // so a later start or chapter click neither repeats nor scrolls there.
                        if (!string.IsNullOrEmpty(ChapterID))
                        {
                            cview.SetSelection(int.Parse(ContentID));
                            ChapterID = null;
                        }
					});
				}));
			};
		}
	}
}
