/*
 * Backs the prayer-settings list: each row shows a title and description from two parallel arrays,
 * and tapping a row opens a dialog. Most of these dialogs fill their list from the prayer table in
 * a local database and hand the rows to a selector or adjustment adapter. Settings themselves live
 * in a PRAYSETTINGS table addressed by numeric id, which the helper methods read and overwrite
 * with SQL built from strings. The class also listens for location: once IsLocationEnabled has set
 * locMgr, RequestLocation subscribes to the network provider, and the first fix is stored in
 * fields before updates are removed. UpdateLocationParameters saves a location's coordinates,
 * offset and name, and copies the coordinates into MyGlobals.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using System.Json;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Views.Animations;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Media;
using Android.Provider;
using Android.Text;
using V4 = Android.Support.V4.App;
using Android.Net;
using Android.Support.V4.Content;
using Android.Locations;
using Android.Gms.Ads;
using Java;
using Java.Util;
using Java.Util.Concurrent;

namespace CalraNia
{
	/// <summary>
	/// A list adapter whose items are the title strings. It also implements ILocationListener so it
	/// can receive a single network location fix itself.
	/// </summary>
	internal class PrayerSettingAdapter : BaseAdapter<string>, ILocationListener
	{
		/// <summary>
		/// Parallel arrays: row i shows titles[i] and descriptions[i]. descriptions must be at
		/// least as long as titles, because Count is taken from titles alone.
		/// </summary>
		private string[] titles, descriptions;
		private Activity context;
		/// <summary>
		/// Set only by IsLocationEnabled. RequestLocation and the location callback both rely on it
		/// having been assigned first.
		/// </summary>
		private LocationManager locMgr;
		private System.Threading.Timer TextUpdater;
		private string DynamicString = string.Empty;
		private string NewLocName = string.Empty;
		/// <summary>
		/// NewSettings, LocationByNetwork, NewLat and NewLng are written by the explicit
		/// OnLocationChanged when a fix arrives.
		/// </summary>
		private bool NewSettings = false;
		private double NewLat = 0.0, NewLng = 0.0;
		private bool LocationByNetwork = false;
        /// <summary>
        /// Chooses which set of dialogs rows 12 and above open. See the oreo branch at the end of
        /// GetView.
        /// </summary>
        private bool oreo = false;

        public PrayerSettingAdapter (Activity context, string[] titles, string[] descriptions, bool oreo) : base ()
		{
			this.context = context;
			this.titles = titles;
			this.descriptions = descriptions;
            this.oreo = oreo;
		}

		/// <summary>
		/// The row position doubles as its id, so ids are only stable while the titles array stays
		/// unchanged.
		/// </summary>
		public override long GetItemId (int position)
		{
			return position;
		}

		public void HideKeyboard (object view)
		{
			// The view is cast to EditText, so passing any other kind of view throws
			// InvalidCastException.
			InputMethodManager inputManager = (InputMethodManager)context.GetSystemService (Context.InputMethodService);

				inputManager.HideSoftInputFromWindow (((EditText)view).WindowToken, HideSoftInputFlags.None);
		}

		public bool IsLocationEnabled()
		{
			// Caches the manager in locMgr as a side effect, which RequestLocation needs. Call
			// this method before requesting location.
			locMgr = context.GetSystemService (Context.LocationService) as LocationManager;
			bool gps = locMgr.IsProviderEnabled (LocationManager.GpsProvider);
			bool network = locMgr.IsProviderEnabled (LocationManager.NetworkProvider);
			// Non-short-circuit AND of two bools. The result is true only when both the GPS and
			// network providers are enabled.
			return gps & network;
		}

		/// <summary>
		/// Subscribes this adapter to network-provider updates, with a minimum interval of 100 ms
		/// and a minimum distance of 1 m. The fix is delivered to
		/// ILocationListener.OnLocationChanged. If locMgr is still null or the call fails, the
		/// exception is swallowed and no callback ever comes.
		/// </summary>
		private void RequestLocation ()
		{
			try
			{
				locMgr.RequestLocationUpdates (LocationManager.NetworkProvider, 100, 1, this);
			}
			catch
			{
            }
		}

		private void TimeLeftDecrement (object state)
		{
		}

        /// <summary>
        /// Returns true only when an active network exists and reports itself connected. It returns
        /// false when no network is active.
        /// </summary>
        private bool IsNetworkAvailable()
        {
            var cm = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            NetworkInfo activeConnection = cm.ActiveNetworkInfo;
            return (activeConnection != null) && activeConnection.IsConnected;
        }

        /// <summary>
        /// Sends a GET request that asks for JSON and returns the raw body text, whatever the
        /// status code. ConfigureAwait(false) lets the continuation resume off the UI thread, so
        /// callers must marshal back before touching views.
        /// </summary>
        public async Task <string> GetJSON2(string url)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var request = new HttpRequestMessage(HttpMethod.Get, url);

                var response = await client.SendAsync(request).ConfigureAwait(false);

                var myJson = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                return myJson;
            }
        }

        /// <summary>
        /// Downloads with WebRequest and parses the stream into a JsonValue on the thread pool. The
        /// await sits inside both using blocks, so the stream and response are disposed only after
        /// parsing finishes.
        /// </summary>
        private async Task<JsonValue> GetJsonAsync (string url)
        {
            WebRequest webRequest = WebRequest.Create(url);

            using (WebResponse reqresp = await webRequest.GetResponseAsync())
            {
                using (Stream stream = reqresp.GetResponseStream())
                    return await Task.Run(() => JsonValue.Load(stream));
            }
        }

        /// <summary>
        /// Converts the zone's raw offset, which excludes DST, into fractional hours. For example,
        /// 19,800,000 ms gives 5 hours, and 330 − 300 = 30 minutes, so 5.5. For −12,600,000 ms, the
        /// conversion truncates toward zero: −3 hours and −210 − (−180) = −30 minutes, giving −3.5.
        /// </summary>
        public double GetGMT (Java.Util.TimeZone timezone)
		{
			var hours = TimeUnit.Milliseconds.ToHours (timezone.RawOffset);
			var minutes = TimeUnit.Milliseconds.ToMinutes (timezone.RawOffset) - TimeUnit.Hours.ToMinutes (hours);

			return hours + minutes / 60.0;
		}

		/// <summary>
		/// Inflates a fresh row on every call rather than reusing convertView, and attaches a click
		/// handler that captures position. That position decides which settings dialog opens.
		/// </summary>
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			convertView = context.LayoutInflater.Inflate (Resource.Layout.prayersettingsrowview, null);
			convertView.FindViewById<TextView> (Resource.Id.topBot1).Text = titles [position];
			convertView.FindViewById<TextView> (Resource.Id.topBot2).Text = descriptions [position];

			convertView.Click += delegate 
			{
				// Positions 0–2 form one if/else chain and positions 3–11 form a second. Each
				// position matches at most one branch across both chains.
				if(position == 0)
				{
					// Every dialog below follows the same pattern: untitled, cancellable by back
					// or by an outside touch, and with its list in MyList from the listdialog
					// layout.
					Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

					dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

					dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);
                    ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();
					// Row id 14 of the prayer table supplies the on/off choices. The true argument
					// is passed only here and for the alarm dialog at position 12.
					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 14;");

					dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, true, "On/Off Prayer", "Enable or disable prayer times calculation");
					dialog.Show();

				}
				else if(position == 1)
				{
					// Location selection is delegated to LProvider. This adapter's own listener
					// methods are not involved in this path.
					LProvider lp = new LProvider(context, 1);
					lp.Fix(0);
				}
				else if(position == 2)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();
					// Ordered by methodid, so the options appear in a fixed order.
					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 1 order by methodid;");

					dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, false, "My Method", "Set prayer time calculation method");
					dialog.Show();
				}
				else if(position == 0)
				{
					Intent intent = new Intent (context, typeof(PrayerMethod));
					context.StartActivity (intent);
				}


				if(position == 3)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();
					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 2;");

					dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, false, "My Asr", "Set Asr calculation method");
					dialog.Show();
				}
				else if(position == 4)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();
					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 3;");

					dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, false, "High Latitude", "Set high latitude method");
					dialog.Show();
				}
				else if(position == 5)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();

					// dst remains 0 unless the stored zone is in daylight saving right now. In
					// that case the dialog reads "Auto [+0 hrs right now]".
					double dst = 0;
					// Setting 65 holds a timezone id. When it is empty, the description update is
					// skipped and whatever text is already stored is shown.
					var tzone = db.GetStringQuery ("SELECT VALUE FROM PRAYSETTINGS WHERE ID = 65;");
					if (!string.IsNullOrEmpty (tzone))
					{
						// TimeZoneInfo.FindSystemTimeZoneById throws for an id the system doesn't
						// know. Nothing here catches that, so the exception leaves the click
						// handler.
						if (TimeZoneInfo.FindSystemTimeZoneById (tzone).IsDaylightSavingTime (DateTime.Now)) 
						{
							// Takes the DST amount from the Java zone with the same id, truncated
							// to whole hours. For example, 3,600,000 ms gives 1, which produces
							// "Auto [+1 hrs right now]".
							dst = TimeUnit.Milliseconds.ToHours ((string.IsNullOrEmpty (tzone) ? Java.Util.TimeZone.Default : Java.Util.TimeZone.GetTimeZone(tzone)).DSTSavings);
						}

						// Rewrites the description of the "Auto" option (id 15, methodid 0) before
						// the rows are queried. This way the dialog shows the current shift.
						string desc = "update prayer set description = 'Auto   [" + (dst >= 0 ? "+" : "") +  dst.ToString () + " hrs right now]' where id =15 and methodid =0;";
						db.ExecuteQuery(desc);
					}

					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 15 order by methodid;");
					db = null;

					dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, false, "Daylight Saving", "Set daylight saving according to the timezone of your city");
					dialog.Show();
				}
				else if(position == 6)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();
					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 8;");

					// Uses the adjustment adapter and passes the pair 30, 0 with the sunrise rows.
					// The pairs differ per setting: 10/−10 for Maghrib, 20/−5 for Awabin and
					// 60/−60 for corrections.
					dialoglist.Adapter = new PrayerSettingAdjustmentAdapter(dialog, context, settingItems, 30, 0, "Sunrise", "Set duration of sunraise");
					dialog.Show();
				}
				else if(position == 7)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();
					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 10;");

					dialoglist.Adapter = new PrayerSettingAdjustmentAdapter(dialog, context, settingItems, 10, -10, "Maghrib", "Set duration after sunset");
					dialog.Show();
				}
				else if(position == 8)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();
					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 9;");

					dialoglist.Adapter = new PrayerSettingAdjustmentAdapter(dialog, context, settingItems, 20, -5, "Awabin", "Set maghrib to awabin duration");
					dialog.Show();
				}

				else if(position == 9)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();
					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 56;");

					dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, false, "Tahajud Juristic", "Set night portion for tahajud");
					dialog.Show();
				}
				else if(position == 10)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();

					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 4;");

					dialoglist.Adapter = new PrayerSettingAdjustmentAdapter(dialog, context, settingItems, 60, -60, "My Corrections", "Adjust prayer times by few minutes");
					dialog.Show();
				}
				else if(position == 11)
				{
                    Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                    dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                    dialog.SetContentView(Resource.Layout.listdialog);
					dialog.SetCancelable(true);
					dialog.SetCanceledOnTouchOutside(true);

					ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

					Database db = new Database();


					List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 7;");

					dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, false, "Time Format", "Choose your prayer time format");
					dialog.Show();
				}

                // When oreo is set, position 12 shows the empty list dialog, with no adapter and
                // no alarm settings. Without oreo, positions 12–15 open the alarm-related dialogs
                // instead.
                if (oreo)
                {
                    if (position == 12)
                    {
                        Dialog dialog = new Dialog(context);

                        dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                        dialog.SetContentView(Resource.Layout.listdialog);
                        dialog.SetCancelable(true);
                        dialog.SetCanceledOnTouchOutside(true);

                        ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

                        Database db = new Database();

                        dialog.Show();
                    }
                }

                else
                {
                    if (position == 12)
                    {
                        Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog);

                        dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                        dialog.SetContentView(Resource.Layout.listdialog);
                        dialog.SetCancelable(true);
                        dialog.SetCanceledOnTouchOutside(true);

                        ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

                        Database db = new Database();

                        List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 5;");

                        dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, true, "My Alarm", "Enable or disable alarm sound for prayer");
                        dialog.Show();
                    }

                    else if (position == 13)
                    {
                        Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                        dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                        dialog.SetContentView(Resource.Layout.listdialog);
                        dialog.SetCancelable(true);
                        dialog.SetCanceledOnTouchOutside(true);

                        ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

                        Database db = new Database();

                        List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 6;");
                        dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, false, "Alarm sound", "set alarm sound to be played for prayers");
                        db = null;
                        dialog.Show();
                    }

                    else if (position == 14)
                    {
                        Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                        dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                        dialog.SetContentView(Resource.Layout.listdialog);
                        dialog.SetCancelable(true);
                        dialog.SetCanceledOnTouchOutside(true);

                        ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

                        Database db = new Database();

                        List<PrayerSettingItem> settingItems = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 11;");

                        dialoglist.Adapter = new PrayerSettingSelectorAdapter(dialog, context, settingItems, false, "Extra sound", "set alarm sound to be played for other notifications");
                        dialog.Show();
                    }

                    else if (position == 15)
                    {
                        Dialog dialog = new Dialog(context, Resource.Style.Theme_AppCompat_Dialog_Alert);

                        dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

                        dialog.SetContentView(Resource.Layout.listdialog);
                        dialog.SetCancelable(true);
                        dialog.SetCanceledOnTouchOutside(true);

                        ListView dialoglist = dialog.FindViewById<ListView>(Resource.Id.MyList);

                        Database db = new Database();

                        // This dialog opens with no adapter assigned, so its list is empty.
                        dialog.Show();
                    }
                }
			};

			return convertView;
		}

		/// <summary>
		/// Recomputes the next alarm on a thread-pool thread so the UI thread isn't blocked.
		/// </summary>
		private async Task DialogCancelationDBUpdation ()
		{
			await Task.Run (() =>
				{
					Intializer i = new Intializer();
					i.SetNextAlarm(context, 666);
				}
			);
		}

		/// <summary>
		/// Wires +/− buttons to a two-digit counter that stays between 0 and end. For example, "09"
		/// becomes "10" on Plus, and at end it stays unchanged. Each click writes the displayed
		/// text to setting index, even when the value didn't change. int.Parse throws if the
		/// display isn't numeric.
		/// </summary>
		private void PlusMinus(MyTextView Plus, MyTextView NumberDisplay, MyTextView Minus, int end, int index)
		{
			Plus.Click += (sender3, e3) => 
			{
				if (int.Parse (NumberDisplay.Text) < end) 
				{
					NumberDisplay.Text = (int.Parse(NumberDisplay.Text) + 1).ToString("D2");
				}

				Database db = new Database();
				db.ExecuteQuery("update Praysettings set value ='" + NumberDisplay.Text + "' where id = " + index + ";");
			};

			Minus.Click += (sender3, e3) => 
			{
				if (int.Parse (NumberDisplay.Text) > 0) 
				{
					NumberDisplay.Text = (int.Parse(NumberDisplay.Text) - 1).ToString("D2");
				}

				Database db = new Database();
				db.ExecuteQuery("update Praysettings set value ='" + NumberDisplay.Text + "' where id = " + index + ";");
			};
		}

		/// <summary>
		/// Returns the stored text of setting index unparsed, so callers decide how to read it.
		/// </summary>
		private string GetMinutes(int index)
		{
			Database db = new Database ();
			return db.GetStringQuery ("SELECT VALUE FROM PRAYSETTINGS WHERE ID = " + index + ";");
		}

		/// <summary>
		/// Checks the toggle that matches the stored value of setting index: 0–5 select tb1–tb6 and
		/// 7 selects tb7. Other values leave every toggle as it is. A non-numeric value makes
		/// int.Parse throw.
		/// </summary>
		private void IntailizeGroupToggle(Dialog dialog, int index)
		{
			Database db = new Database ();
			int selected = int.Parse(db.GetStringQuery ("SELECT VALUE FROM PRAYSETTINGS WHERE ID = " + index + ";"));

			if (selected == 0) {
				dialog.FindViewById<ToggleButton> (Resource.Id.tb1).Checked = true;
			} else if (selected == 1) {
				dialog.FindViewById<ToggleButton> (Resource.Id.tb2).Checked = true;
			} else if (selected == 2) {
				dialog.FindViewById<ToggleButton> (Resource.Id.tb3).Checked = true;
			} else if (selected == 3) {
				dialog.FindViewById<ToggleButton> (Resource.Id.tb4).Checked = true;
			} else if (selected == 4) {
				dialog.FindViewById<ToggleButton> (Resource.Id.tb5).Checked = true;
			} else if (selected == 5) {
				dialog.FindViewById<ToggleButton> (Resource.Id.tb6).Checked = true;
			} else if (selected == 7) {
				dialog.FindViewById<ToggleButton> (Resource.Id.tb7).Checked = true;
			}
		}

		/// <summary>
		/// Only persists typeindex as the value of settingID. The toggle states are left unchanged.
		/// </summary>
		private void GroupToggle2(object sender, EventArgs e, Dialog d, int count, int settingID, int typeindex)
		{
			Database db = new Database ();
			db.ExecuteQuery ("update Praysettings set value =" + typeindex + " where id = " + settingID + ";");
		}

		/// <summary>
		/// Clears the group by count before checking the sender, then saves typeindex to settingID.
		/// For example, a count of 1 clears nothing, 3 clears tb1–tb3, and 5 or more clears
		/// tb1–tb7.
		/// </summary>
		private void GroupToggle(object sender, EventArgs e, Dialog d, int count, int settingID, int typeindex)
		{
			if (count >= 2) 
			{
				d.FindViewById<ToggleButton> (Resource.Id.tb1).Checked = false;
				d.FindViewById<ToggleButton> (Resource.Id.tb2).Checked = false;
			}
			if (count >= 3) 
			{
				d.FindViewById<ToggleButton> (Resource.Id.tb3).Checked = false;
			}
			if (count >= 4) 
			{
				d.FindViewById<ToggleButton> (Resource.Id.tb3).Checked = false;
				d.FindViewById<ToggleButton> (Resource.Id.tb4).Checked = false;
			}
			if (count > 4) 
			{
				d.FindViewById<ToggleButton> (Resource.Id.tb5).Checked = false;
				d.FindViewById<ToggleButton> (Resource.Id.tb6).Checked = false;
				d.FindViewById<ToggleButton> (Resource.Id.tb7).Checked = false;
			}

			((ToggleButton)sender).Checked = true;

			Database db = new Database ();
			db.ExecuteQuery ("update Praysettings set value =" + typeindex + " where id = " + settingID + ";");
		}

		/// <summary>
		/// The item count comes from titles only. The descriptions array doesn't affect it.
		/// </summary>
		public override int Count
		{
			get { return titles.Count (); }
		}

		public override string this [int index]
		{
			get { return titles [index]; }
		}

		#region ILocationListener implementation
		/// <summary>
		/// Calls made through ILocationListener map to the explicit implementation below, so this
		/// public method isn't the one the listener reaches.
		/// </summary>
		public void OnLocationChanged (Android.Locations.Location location)
		{
		}

		/// <summary>
		/// Records the fix and marks it as coming from the network. Removing updates right away
		/// means only the first fix is kept.
		/// </summary>
		void ILocationListener.OnLocationChanged (Android.Locations.Location location)
		{
			NewSettings = true;
			LocationByNetwork = true;

			NewLat = location.Latitude;
			NewLng = location.Longitude;

			locMgr.RemoveUpdates (this);
		}

		public void OnProviderDisabled (string provider)
		{

		}

		public void OnProviderEnabled (string provider)
		{
			
		}

		public void OnStatusChanged (string provider, Availability status, Bundle extras)
		{
			
		}
		#endregion

		/// <summary>
		/// Writes latitude, longitude and offset (ids 22–24), the name (id 52) and the zone index
		/// (id 51), then copies the coordinates into MyGlobals. InvariantCulture keeps '.' as the
		/// decimal mark, so 3.5 never becomes "3,5" in the SQL.
		/// </summary>
		public void UpdateLocationParameters (double lat, double lng, double tmz, string LocName, int TzIndex)
		{
			string ltd = "update Praysettings set value =" + lat.ToString (CultureInfo.InvariantCulture) + " where id =22;";
			string lgd = "update Praysettings set value =" + lng.ToString (CultureInfo.InvariantCulture) + " where id =23;";
			string tmzd = "update Praysettings set value =" + tmz.ToString (CultureInfo.InvariantCulture) + " where id =24;";
			// Single quotes in the name are doubled so it stays inside the SQL string literal. A
			// null name is stored as empty text.
			string Name = "update Praysettings set value ='" + (LocName ?? string.Empty).Replace ("'", "''") + "' where id =52;";
			string Index = "update Praysettings set value ='" + TzIndex + "' where id =51;";
	
			Database db = new Database ();
			db.ExecuteQuery (ltd);
			db.ExecuteQuery (lgd);
			db.ExecuteQuery (tmzd);
			db.ExecuteQuery (Name);
			db.ExecuteQuery (Index);

			MyGlobals.Latitude = lat;
			MyGlobals.Longitude = lng;
		}

		/// <summary>
		/// Same as the overload above, but for a MyLocation. It writes ids 22–24 and 52 and leaves
		/// the zone index at id 51 unchanged.
		/// </summary>
		public void UpdateLocationParameters (MyLocation l)
		{
			string ltd = "update Praysettings set value =" + Convert.ToString (l.Latitude, CultureInfo.InvariantCulture) + " where id =22;";
			string lgd = "update Praysettings set value =" + Convert.ToString (l.Longitude, CultureInfo.InvariantCulture) + " where id =23;";
			string tmzd = "update Praysettings set value =" + Convert.ToString (l.Timezone, CultureInfo.InvariantCulture) + " where id =24;";
			string Name = "update Praysettings set value ='" + (l.Name ?? string.Empty).Replace ("'", "''") + "' where id =52;";

			Database db = new Database ();
			db.ExecuteQuery (ltd);
			db.ExecuteQuery (lgd);
			db.ExecuteQuery (tmzd);
			db.ExecuteQuery (Name);

			MyGlobals.Latitude = l.Latitude;
			MyGlobals.Longitude = l.Longitude;
		}
	}
}
