/*
 * Shows the days of a month as a list in the sliding menu, under a header that switches the same
 * list to twelve month names. Both modes share one ListView and one Calendar. A month click moves
 * the calendar and rebuilds the days. A day click closes the menu, hands the date to the
 * PrayerTime activity with SetFetchDate and then calls its IntiatizePrayer.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Json;
using System.Threading.Tasks;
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
using Java.Util;
using Java.Text;
using SlidingMenuSharp;

namespace CalraNia
{
	public class DateListFragment :Android.Support.V4.App.Fragment
	{
		ListView lview;
		ListView cview;
		MyTextView mtv;
		PrayerTime UIcontext;
		/// <summary>
		/// True while lview shows month names; the click handler reads it to treat a position as a
		/// month or as a day.
		/// </summary>
		bool MonthView;
		bool MonthOpenedNoDateChecked = true;
		Java.Util.Calendar cal;
		SlidingMenu slidingMenu;
		bool MonthOpened;
		/// <summary>
		/// The parameterless constructor leaves these three fields null, and a day click uses all
		/// three of them.
		/// </summary>
		public DateListFragment (PrayerTime uicontext, ListView v,SlidingMenu sm)
		{
			slidingMenu = sm;
			cview = v;
			UIcontext = uicontext;
		}
		public DateListFragment ()
		{
		}
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate (Resource.Layout.Quran, null);
			lview = view.FindViewById<ListView> (Resource.Id.iBook);
			mtv= view.FindViewById<MyTextView> (Resource.Id.myTextView1);
			return view;
		}
		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
			InitializeApp (Activity);
		}
		/// <summary>
		/// Uses the views found in OnCreateView, so it runs from OnActivityCreated; cal starts at
		/// the current date and the day list is filled before the click handler can fire.
		/// </summary>
		void InitializeApp(Context context)
		{
			mtv.Click+= mtv_Click;
			cal = Calendar.GetInstance(Java.Util.Locale.Default);
			SetDays (0);
			DateFormat df_yyyy = new SimpleDateFormat ("yyyy", Java.Util.Locale.Us);
			DateFormat df_MM = new SimpleDateFormat ("MM", Java.Util.Locale.Us);
			DateFormat df_dd = new SimpleDateFormat ("dd", Java.Util.Locale.Us);
			DateFormat now = new SimpleDateFormat ("EEEE MMMM dd yyyy", Java.Util.Locale.Us);
			lview.ItemClick += async (object sender, AdapterView.ItemClickEventArgs e) => {

				if(MonthView)
				{
					// In month mode the position is the month index, 0 for Jan through 11 for Dec,
					// which matches Calendar's zero-based months. The day is kept within the picked
					// month, so the 31st with February picked gives February 28, not March.
					int dayOfMonth = cal.Get(CalendarField.Date);
					cal.Set(CalendarField.Date, 1);
					cal.Set(CalendarField.Month, e.Position);
					cal.Set(CalendarField.Date, Math.Min(dayOfMonth, cal.GetActualMaximum(CalendarField.Date)));
					SetDays(0);
					MonthView = false;
					MonthOpenedNoDateChecked=false;
				}
				else
				{
					slidingMenu.Toggle();
					((sender as ListView).Adapter as DateAdapter).SetSelectedIndex(e.Position);
					UIcontext.FindViewById<TextView>(Resource.Id.time3).Text="Computing...";
					cview.Adapter=null;
						
					// MM yields a one-based month, unlike Calendar's zero-based field, so March
					// reaches SetFetchDate as 3. The day set just after stays within the same
					// month, so year and month still hold.
					int year = int.Parse(df_yyyy.Format (cal.Time));
					int month = int.Parse(df_MM.Format (cal.Time));
					int day = e.Position + 1;
					cal.Set (Java.Util.CalendarField.Date, e.Position + 1);
					UIcontext.SetFetchDate (year,month,day,now.Format (cal.Time).Trim());
					// While this delay runs, the UI thread can draw the cleared list and the label
					// text before IntiatizePrayer is called on it.
					await Task.Delay(TimeSpan.FromMilliseconds(300));
					UIcontext.IntiatizePrayer ();
				}

			};
		}
		/// <summary>
		/// Fills the list with the strings "1" up to the month's length, 28 rows for a non-leap
		/// February, and marks the row of cal's day, at index day minus one.
		/// </summary>
		void SetDays(int flag)
		{
			DateFormat df = new SimpleDateFormat ("MMM", Java.Util.Locale.Us);
			DateFormat df_dd = new SimpleDateFormat ("dd", Java.Util.Locale.Us);
			mtv.Text = df.Format (cal.Time);
			int curday = cal.Get (CalendarField.Date);
			int maxday = cal.GetActualMaximum (CalendarField.Date);
			string[] days = new string[maxday];
			for (int i = 0; i < maxday; i++) {
				days[i] = (i + 1) + "";	
			}
			DateAdapter adapter = new DateAdapter (Activity, days, int.Parse (df_dd.Format(cal.Time)) - 1);
			lview.Adapter = adapter;
			// Flag 1 also selects that row and scrolls to three rows above it: for the 10th, index
			// 9 is selected and row 6 is placed first.
			if (flag == 1) {
				adapter.SetSelectedIndex (int.Parse ( df_dd.Format(cal.Time)) -1 );
				lview.SetSelection (int.Parse (df_dd.Format (cal.Time)) - 4);
			}
		}
		/// <summary>
		/// One click shows the month names with no row marked; the next click rebuilds the days for
		/// cal without changing it.
		/// </summary>
		void mtv_Click (object sender, EventArgs e)
		{
			if (!MonthView) {
				string[] listContents= new string[]{ "Jan","Feb","Mar","Apr","May","Jun","Jul","Aug","Sep","Oct","Nov","Dec"};
				lview.Adapter= new DateAdapter (Activity,listContents,-1);
				MonthView =true;
				MonthOpened = true;
			} else {
				SetDays(0);
				MonthView = false;
			}
		}
	}

}
