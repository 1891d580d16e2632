/*
 * Shows an index list for one book and chapter inside a sliding menu and, when an entry is tapped,
 * closes the menu and scrolls a second list to the same position. The constructor stores the type,
 * book and chapter IDs plus the other list and the menu. OnCreateView finds the views.
 * OnActivityCreated then builds a SQL query whose tables depend on the type, runs it through
 * Database.GetQuery and binds the rows with HadithItemsListAdapter.
 */
using System;
using HadithCore;
using System.Collections.Generic;
using Java.IO;
using Android.Widget;
using Android.Database;
using Android.Views;
using Android.Content;
using Android.Content.PM;
using SlidingMenuSharp;
using Android.App;
using Android.OS;
using Java.Lang;
using Android.Gms.Ads;
using Android.Provider;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Speech;
using Android.Views.InputMethods;
using Android.Support.V4.Widget;
using Android.Content.Res;


namespace CalraNia
{
	public class HadithItemsFragment : Android.Support.V4.App.Fragment
	{
		#region Properties
		ListView lview;
		ListView cview;
		MyTextView mtv;
		string BookID;
		string ChapterID;
		string Type;
		SlidingMenu slidingMenu;
		#endregion

		#region Event handlers
		public override View OnCreateView(LayoutInflater inflater, ViewGroup p1, Android.OS.Bundle p2) {
			View root = inflater.Inflate(Resource.Layout.homelist, null);
			lview = root.FindViewById<ListView>(Resource.Id.lvindex);
			mtv = root.FindViewById<MyTextView>(Resource.Id.tvList);

			return root;
		}
		#endregion

		public HadithItemsFragment() {
		}

		public HadithItemsFragment(string type, string bookid, string chapterid, ListView v, SlidingMenu sm)
		{
			this.BookID = bookid;
			cview = v;
			this.ChapterID = chapterid;
			slidingMenu = sm;
			this.Type = type;

		}

		/// <summary>
		/// Runs after OnCreateView, so lview and mtv are already found when InitializeApp uses
		/// them.
		/// </summary>
		public override void OnActivityCreated(Android.OS.Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			InitializeApp(Activity);
		}

		/// <summary>
		/// Keeps only digits, commas and spaces, so "12, 15a" becomes "12, 15"; null comes back as
		/// null, and the result is pasted into the query text.
		/// </summary>
		static string SqlIdList(string value)
		{
			if (value == null)
				return value;
			var sb = new System.Text.StringBuilder();
			foreach (char ch in value)
			{
				if (char.IsDigit(ch) || ch == ',' || ch == ' ')
					sb.Append(ch);
			}
			return sb.ToString();
		}

		void InitializeApp(Context context)
		{
			Database db = new Database();
			mtv.Text = "Index";
			string query = string.Empty;
			string bookId = SqlIdList(BookID);
			string chapterId = SqlIdList(ChapterID);
			// Type "1" reads hadith rows for one book and chapter. Type "2" reads extra content
			// for a list of chapter IDs unless the unfiltered BookID is "28" or "29". Every other
			// case, those two books included, takes subchapter text joined from Extrasubchapter.
			if (Type == "1")
			{
					query = "SELECT HADITH.HadithID as IndexID, HADITH.BookID as IndexParentID,  HADITH.HadithText as IndexText FROM  hadith where (hadith.BookID= " +  bookId + "  AND hadith.ChapterID =" + chapterId + "); ";
				
			}
			else if (Type == "2"  & BookID!="28" & BookID!="29")
			{
				query = "SELECT extraContent.contentid as IndexID ,extraContent.extraid as IndexParentID, extraContent.extrachapterid as ChapterID, extraContent.ArabicText as IndexText FROM  extraContent where (extraContent.extraid= " + bookId + "  AND extraContent.extrachapterid in ("+chapterId +")); ";
			}
			else
			{
				query = "select a.contentid as IndexID,a.extraid as IndexParentID, b.extrasubchaptertext as IndexText from extraContent as a join Extrasubchapter as b on a.contentid = b.extracontentid where a.extraid = b.extraid and a.extrachapterid = b.extrachapterid and a.extraid =" + bookId + " and a.extrachapterid in( " + chapterId + ");";
			}

			List<Index> indexlist = db.GetQuery<Index>(query);
			lview.Adapter = new HadithItemsListAdapter(Activity, indexlist, Type);
                      		// A tap toggles the sliding menu and selects the same index in cview,
                      		// so the jump lands on the matching entry only when both lists hold
                      		// rows in the same order.
                      		lview.ItemClick += (sender, e) => {
                       		var item = (lview as ListView).GetItemAtPosition(e.Position);
                       		var adapter = (sender as ListView).Adapter;
					db = null;
					slidingMenu.Toggle();
					cview.SetSelection(e.Position);
				
			};
		}
	}
}
