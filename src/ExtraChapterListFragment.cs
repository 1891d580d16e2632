/*
 * Lists the chapters of one Extra entry in the sliding menu. When a chapter is picked, it loads
 * that chapter's content rows off the UI thread and shows them in the main list. The host
 * BookReader, the content list, a layout collapsed during loading and the menu all come in through
 * the constructor. If a chapter id is given, OnStart clicks that row itself, so the same handler
 * opens it and the content list then scrolls to the given content id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Json;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using System.Net.Http;
using Android.Locations;
using Android.OS;
using Android.Webkit;
using Android.Support.V4.App;
using Android.Database.Sqlite;
using Android.Database;
using Android.Runtime;
using Java.IO;
using SQLite;
using HadithCore;
using SlidingMenuSharp;

namespace CalraNia
{
	public class ExtraChapterListFragment :Android.Support.V4.App.Fragment
	{
		ListView lview;
		ListView cview;
		LinearLayout lnr;
		MyTextView mtv;
		string ExtraID;
		string ExtraName;
		string ChapterID;
		string ContentID;
		BookReader UIcontext;
		string ContentType;
		SlidingMenu slidingMenu;
		/// <summary>
		/// Only stores its arguments; contentid is read just when chapterid is set.
		/// </summary>
		public ExtraChapterListFragment (BookReader uicontext,string contentType,string extraid,string extraname,string chapterid,string contentid,ListView v,LinearLayout o_lnr,SlidingMenu sm)
		{
			ExtraID=extraid;
			ExtraName=extraname;
			ChapterID=chapterid;
			ContentID=contentid;
			cview = v;
			lnr=o_lnr;
			slidingMenu=sm;
			UIcontext =uicontext;
			ContentType = contentType;
		}
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate (Resource.Layout.Quran, null);
			lview = view.FindViewById<ListView> (Resource.Id.iBook);
			mtv = view.FindViewById<MyTextView> (Resource.Id.myTextView1);
			return view;
		}
		public override void OnStart ()
		{
			base.OnStart ();
			// Runs after OnActivityCreated has attached the click handler, so the simulated click
			// loads the chapter; ChapterID is read as a list position and must be numeric.
			if (!string.IsNullOrEmpty (ChapterID)) {
				slidingMenu.Toggle ();
				lview.PerformItemClick (lview.GetChildAt (int.Parse (ChapterID)), int.Parse (ChapterID), lview.GetItemIdAtPosition (int.Parse (ChapterID)));
			}
		}
		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
			InitializeApp (Activity);
		}
		void InitializeApp(Context context)
		{

			Database db = new Database ();
			mtv.Text = "Contents";
			int extraId;
			// An ExtraID that does not parse leaves extraId at 0, and the query then asks for
			// extra id 0.
			int.TryParse (ExtraID, out extraId);
			String extraSql = "SELECT * FROM EXTRACHAPTER WHERE EXTRAID ="+extraId+";";
			List<ExtraChapter> chapters = db.GetQuery<ExtraChapter> (extraSql);
			lview.Adapter = new ExtraChapterMenuListAdapter (Activity,chapters);
			if (!string.IsNullOrEmpty (ChapterID)) {
				lview.SetSelection (int.Parse (ChapterID));
			}

			lview.ItemClick+= (object sender, AdapterView.ItemClickEventArgs e) => {
				var adapter = (sender as ListView).Adapter as ExtraChapterMenuListAdapter;
				// This row's ExtraID and ExtraChapterID drive the content query and the fragment
				// that replaces the menu list.
				ExtraChapter extrachapter=adapter[e.Position];
				db=null;
				slidingMenu.Toggle();
				TextView loadingText = UIcontext.FindViewById<TextView>(Resource.Id.time3);
				UIcontext.FindViewById<TextView>(Resource.Id.tview).Text="";
				// -1 is match-parent width and 0 is zero height, so lnr collapses while content
				// loads.
				lnr.LayoutParameters=new LinearLayout.LayoutParams(-1,0);
				loadingText.Text="Loading...";
				cview.Adapter=null;
				string query=string.Empty;
				// The query and database read run on a pool thread; every view change is posted
				// back through RunOnUiThread.
				ThreadPool.QueueUserWorkItem (new WaitCallback ((object d) => {
					// For extras 28 and 29, each row's chapter name comes from extrasubchapter,
					// matched by the row's content id; for the others it is the chapter's name
					// from EXTRACHAPTER. Both queries count favorite and pinned rows of type 2 for
					// the row's favorite id, and both tag every row with content type 2.
					if(extrachapter.ExtraID ==28 ||extrachapter.ExtraID ==29 )
					{
						query = "SELECT EXTRACONTENT.arabictext,EXTRACONTENT.englishtext, EXTRACONTENT.meaning, EXTRACONTENT.contentid, (SELECT EXTRA.extraname from EXTRA where EXTRA.extraid in( "+extrachapter.ExtraID.ToString()+")) as ContentName, (select extrasubchaptertext from extrasubchapter where extrasubchapter.extraid = EXTRACONTENT.extraid and extrasubchapter.extrachapterid in( EXTRACONTENT.extrachapterid) and extrasubchapter.ExtraContentId in (EXTRACONTENT.contentid )) as ContentChapterName, (select count(*) from favorite where favorite.favoriteid= EXTRACONTENT.favoriteid  and favorite.type =2) as IsFavorite, (select count(*) from pinned where pinned.pinid= EXTRACONTENT.favoriteid and pinned.type =2) as IsPinned, EXTRACONTENT.favoriteID, 2 as ContentType FROM EXTRACONTENT WHERE EXTRACONTENT.extraid in( "+extrachapter.ExtraID.ToString()+") AND EXTRACONTENT.extrachapterid in("+extrachapter.ExtraChapterID.ToString()+"); ";
					}
					else
					{
						query = "SELECT EXTRACONTENT.arabictext,EXTRACONTENT.englishtext, EXTRACONTENT.meaning, EXTRACONTENT.contentid, (SELECT EXTRA.extraname from EXTRA where EXTRA.extraid in( "+extrachapter.ExtraID.ToString()+")) as ContentName, (SELECT EXTRACHAPTER.extrachaptername from EXTRACHAPTER where EXTRACHAPTER.extrachapterid in( EXTRACONTENT.extrachapterid ) and EXTRACHAPTER.extraid in( "+extrachapter.ExtraID.ToString()+")) as ContentChapterName,(select count(*) from favorite where favorite.favoriteid= EXTRACONTENT.favoriteid  and favorite.type =2) as IsFavorite, (select count(*) from pinned where pinned.pinid= EXTRACONTENT.favoriteid and pinned.type =2) as IsPinned, EXTRACONTENT.favoriteID, 2 as ContentType FROM EXTRACONTENT WHERE EXTRACONTENT.extraid in( "+extrachapter.ExtraID.ToString()+") AND EXTRACONTENT.extrachapterid in("+extrachapter.ExtraChapterID.ToString()+"); ";
					}
					Database db2 = new Database();
					List <ContentItem> dbExtra =db2.GetQuery<ContentItem> (query);
					Thread.Sleep (1000);
					UIcontext.RunOnUiThread (() => {
						// The menu gains a right-hand panel, and lvbooks is replaced by a
						// HadithItemsFragment for the same extra and chapter, built with the
						// ContentType string from the constructor.
						slidingMenu.Mode=SlidingMenuSharp.MenuMode.LeftRight;
						slidingMenu.SetSecondaryMenu(Resource.Layout.ExtraContentSlide);
						UIcontext.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.lvbooks,new HadithItemsFragment(ContentType,extrachapter.ExtraID.ToString(),extrachapter.ExtraChapterID.ToString(),cview,slidingMenu)).Commit();
						loadingText.Text="";
						lnr.LayoutParameters=new LinearLayout.LayoutParams(-1,0);
						cview.Adapter=new ContentListAdapter (base.Activity, dbExtra,string.Empty,e.Position);
						db2=null;
						if (!string.IsNullOrEmpty (ChapterID)) {
							// ContentID is parsed here, so it must be numeric whenever ChapterID
							// is set. The chapter id is then used up, so a later start or chapter
							// click neither repeats nor scrolls there.
							cview.SetSelection (int.Parse (ContentID));
							ChapterID = null;
						}

					});
				}));
			};
		}
	}
}
