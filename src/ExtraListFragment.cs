/*
 * Lists every row of the Extra table in a menu list titled "Utilities" and opens BookReader for
 * the row tapped.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Json;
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

namespace CalraNia
{
	public class ExtraListFragment :Android.Support.V4.App.Fragment
	{
		ListView lview;
		MyTextView mtv;
		
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate (Resource.Layout.Quran, null);
			lview = view.FindViewById<ListView> (Resource.Id.iBook);
			mtv = view.FindViewById<MyTextView> (Resource.Id.myTextView1);
			return view;
		}
		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
			InitializeApp (Activity);
		}
		void InitializeApp(Context context)
		{
			Database db = new Database ();
			mtv.Text = "Utilities";
			List<Extra> extras =db.GetQuery<Extra> ("SELECT ExtraID, ExtraName FROM Extra;");
			lview.Adapter = new ExtraListAdapter (Activity, extras);

			// The tapped position indexes the adapter to get the extra. Its id and name are passed
			// as strings, and ContentType is passed as the string "2", not as an int.
			lview.ItemClick+= (object sender, AdapterView.ItemClickEventArgs e) => {
				var adapter = (sender as ListView).Adapter as ExtraListAdapter;
				var extra=adapter[e.Position];
				Android.Content.Intent i = new Android.Content.Intent (context, typeof(BookReader));
				i.PutExtra ("ContentNameID",extra.ExtraID.ToString());
				i.PutExtra ("ContentName",extra.ExtraName.ToString());
				i.PutExtra ("ContentType","2");
				StartActivity (i);
			};
		}
	}
}
