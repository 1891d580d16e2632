/*
 * Shares hadith content and runs the app's launch sequence. Transparent reads share extras from
 * its intent and hands them to ShareHadithDialog. That dialog either sends long text as a
 * plain-text share, or builds a dialog that cancels itself as soon as it shows. Its cancel handler
 * renders the dialog's scroll view to a JPEG and shares it through a FileProvider URI.
 * SplashScreen upgrades the database on a background task, loads location and prayer flags into
 * MyGlobals, and then starts first-run setup, a location fix or Activity1, with StartMainActivity
 * closing the splash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Text;
using Android.Graphics;
using Java.IO;
using Android.Support.V4.Content;
using HadithCore;
using Android.Views;
using Android.Support.V4.App;

namespace CalraNia
{
	[Activity(Label = "Transparent", Theme = "@style/Theme.Transparent")]
	public class Transparent : Activity
	{
		/// <summary>
		/// Set in OnCreate when a share was shown, and read in OnResume to close this activity;
		/// when the type extra is exactly "Transparent" it stays false and the activity stays open.
		/// </summary>
		public bool destroy;
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Missing extras come back null; string concatenation in ShareHadithDialog treats null
			// as empty, so absent texts count as zero length.
			string type = Intent.GetStringExtra("type");
			string header0 = Intent.GetStringExtra("Header0");
			string header1 = Intent.GetStringExtra("Header1");
			string text1 = Intent.GetStringExtra("Text1");
			string text2 = Intent.GetStringExtra("Text2");
			string text3 = Intent.GetStringExtra("Text3");
			// Any other value, including a null type, shows the share dialog with this activity as
			// its context.
			if (type != "Transparent")
			{
				ShareHadithDialog.Show(this, header0, header1, text1, text2, text3);
				destroy = true;
			}
		}
		protected override void OnPause()
		{
			base.OnPause();
		}
		protected override void OnResume()
		{
			base.OnResume();
			// OnResume follows OnCreate at once. Finish only asks for the close, so the dialog's
			// queued show and cancel, which start the share, still run first; the system calls
			// OnDestroy itself afterwards.
			if (destroy)
			{
				Finish();
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
		public override void OnBackPressed()
		{
			base.OnBackPressed();
		}
	}
	[Activity(Label = "Setting")]
	public class Setting : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			RequestWindowFeature(WindowFeatures.NoTitle);
			SetContentView(Resource.Layout.Setting);
			// SDK 26 is Android 8.0; at and above it the second row's heading and subheading
			// change.
			bool IsOreoandAbove = (int)Build.VERSION.SdkInt >= 26;
			// headings and subHeadings each hold 13 entries and are paired by index, so adding a
			// row means adding to both arrays at the same position.
			string[] headings = new string[] { "Search Settings", IsOreoandAbove ? "Daily Alerts" : "Daily Hadith", "Prayer Settings", "Fonts", "Feedback", "Like us on Facebook", "Join us on Telegram", "Subscribe on YouTube", "Share with Friends", "Rate this App", "Help", "App System Settings", "About" };
			string[] subHeadings = new string[]{ "Select hadith books to search from", IsOreoandAbove ? "Change notification and sound settings" : "Subscribe to daily hadith notification",
							"Change how prayer time gets calculated", "Change font size and type", "Say anything about this app", "You can like our dedicated facebook page", "You can join our Telegram channel to recieve islamic updates",
						"You can Subscribe on YouTube channel for islamic videos", "You can easily share this app with your friends & family" ,
						"If you found this app usefull, kindly rate us on google play", "Know your App",
							"You can change settings like permissions, notifications, battery saving, autostart of this app.",
						"Know this app"};
			
			ListView listView = FindViewById<ListView>(Resource.Id.listView1);
			listView.Adapter = new SettingAdapter(this, headings, subHeadings);
			
		}
		public override void OnBackPressed()
		{
			base.OnBackPressed();
		}
		protected override void OnResume()
		{		
			base.OnResume();
		}
	}
	public class ShareHadithDialog
	{
		private Context _context;
		public static void Show(Context context, String header0, String header1, string text1, string text2, string text3)
		{
				// Sends plain text when text1, text2 and text3 together exceed 2500 characters.
				// For example, 3000 characters gets the text-mode toast and 5000 gets the clipping
				// warning, but both still share as text. Only text mode includes text2; the image
				// dialog shows text1 and text3.
				if ((text1 + text2 + text3).Length > 2500)
				{
					if ((text1 + text2 + text3).Length > 4096)
					{ MyToast.Show(context, "Content too long it can get clipped by target app, use copy option instead.", ToastLength.Short); }
					else
					{ MyToast.Show(context, "Content too long, sharing via text mode.", ToastLength.Short); }
					Intent intent = new Intent(Intent.ActionSend);
					intent.SetType("text/*");
					// Trim removes the joining newline when one header is empty, so an empty
					// header0 with header1 "X" gives the subject "X".
					intent.PutExtra(Intent.ExtraSubject, (header0 + "\n" + header1).Trim());
					// The body is the headers, a blank line, the three texts joined by newlines
					// and trimmed, then a blank line and a fixed app-link line.
					intent.PutExtra(Intent.ExtraText, (header0 + "\n" + header1).Trim() + "\n\n" + (text1 + "\n" + text2 + "\n" + text3).Trim() + "\n\nGet App at http://get.example/app");
					context.StartActivity(Intent.CreateChooser(intent, "Share via"));
				}
				else
				{
					Dialog sDialog = new Dialog(context);
					sDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
					sDialog.SetContentView(Resource.Layout.shareDialogLayout);

					sDialog.SetCancelable(true);
					sDialog.SetCanceledOnTouchOutside(true);

					// Html.FromHtml renders markup in the stored texts, and the headers are joined
					// with a <br/> instead of a newline.
					sDialog.FindViewById<TextView>(Resource.Id.hHeader).TextFormatted = Html.FromHtml(header0 + "<br/>" + header1);
					sDialog.FindViewById<MyTextView>(Resource.Id.ayat1).TextFormatted = Html.FromHtml(text1);
					sDialog.FindViewById<MyTextView>(Resource.Id.translation).TextFormatted = Html.FromHtml(text3);
					// When text1 is non-empty, the parent layout switches to match-parent width and
					// wrap-content height.
					if (!string.IsNullOrEmpty(text1))
						sDialog.FindViewById<LinearLayout>(Resource.Id.parentLayout).LayoutParameters = new LinearLayout.LayoutParams(-1, -2);

					// Both handlers are attached before Show. ShowEvent cancels the dialog as soon
					// as it appears, which raises CancelEvent, so the dialog only lays out the
					// content that CancelDialog then captures and shares.
					sDialog.CancelEvent += (object sender, EventArgs e) => { CancelDialog(sender, e, context); };
					sDialog.ShowEvent += (object sender, EventArgs e) => { ShowEvent(sender, e); };										
					sDialog.Show();
					// -1 and -2 are the match-parent and wrap-content layout constants, giving a
					// full-width window sized to its content; this is applied after Show.
					sDialog.Window.SetLayout(-1, -2);
							
				}
			}
			
		/// <summary>
		/// Prayer-list variant of the same show, cancel and capture flow; prayerListDialogLayout
		/// needs a scrollView1 with a first child, because CancelDialog reads both.
		/// </summary>
		public static void Show(Activity context, String header0, String header1, List<Prayer> pList)
		{

				Dialog sDialog = new Dialog(context);
				sDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
				sDialog.SetContentView(Resource.Layout.prayerListDialogLayout);
				sDialog.SetCancelable(true);
				sDialog.SetCanceledOnTouchOutside(true);
				sDialog.FindViewById<TextView>(Resource.Id.hHeader).TextFormatted = Html.FromHtml(header0 + "<br/>" + header1);
				sDialog.FindViewById<ListView>(Resource.Id.listView2).Adapter = new PrayerListTempAdapter(context, pList, 0);
				sDialog.CancelEvent += (object sender, EventArgs e) => { CancelDialog(sender, e,context); };
				sDialog.ShowEvent += (object sender, EventArgs e) => { ShowEvent(sender, e); };								
				sDialog.Show();
				sDialog.Window.SetLayout(-1, -2);
			
		}
		/// <summary>
		/// Cancel raises the dialog's CancelEvent, which starts CancelDialog.
		/// </summary>
		static void ShowEvent(object sender, EventArgs e)
		{
			((Dialog)sender).Cancel();
		}
		/// <summary>
		/// Sizes the bitmap from the scroll view's first child, not from the scroll view's own
		/// bounds. It saves the image as the only IMG_*.jpeg in the personal folder and starts a
		/// send intent for it. Any failure after the bitmap is made is swallowed, so nothing is
		/// shared and no message appears.
		/// </summary>
		static void CancelDialog(object sender, EventArgs e, Context context)
		{
			ScrollView z = ((Dialog)sender).FindViewById<ScrollView>(Resource.Id.scrollView1);
			Bitmap bitmap = getBitmapFromView(z, z.GetChildAt(0).Height, z.GetChildAt(0).Width);
			if (bitmap != null)
				try
				{
					// The name carries the current Unix time in milliseconds, for example
					// IMG_<ms>.jpeg.
					string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/IMG_" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ".jpeg";
				
					// The path is built before this cleanup, but the new file is only created
					// afterwards, so only earlier captures are deleted and at most one capture
					// from here is left.
					string[] fls = System.IO.Directory.EnumerateFiles(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "IMG_*.jpeg").ToArray();
					foreach (string f in fls)
						System.IO.File.Delete(f);

					// CreateNew throws if the name already exists, and the catch below absorbs
					// that. The JPEG is written at quality 100.
					using (var stream = new FileStream(path, FileMode.CreateNew))
						bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
					string url = "Get App at http://get.example/app";
					// The action is replaced by ActionSend on the next line; the text extra
					// carries only a fixed app-link line, and the image travels as the stream
					// extra.
					Intent i = new Intent(Intent.ActionView);
					i.SetAction(Intent.ActionSend);
					i.PutExtra(Intent.ExtraText, url);

					Java.IO.File file = new Java.IO.File(path);
					// The authority is the package name plus ".provider", which must match the
					// FileProvider declared for the app; its paths must cover the personal folder
					// or GetUriForFile throws.
					Android.Net.Uri uri = FileProvider.GetUriForFile(context, context.ApplicationContext.PackageName + ".provider", file);
					i.SetDataAndType(uri, "image/jpeg");
					i.PutExtra(Intent.ExtraStream, uri);
					// NewTask lets the send start from a context that is not an activity.
					// GrantReadUriPermission lets the receiving app open the content URI.
					i.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
					i.AddFlags(ActivityFlags.GrantReadUriPermission);
					context.StartActivity(i);
				}
				catch (Exception)
				{
					
				}
		}
		/// <summary>
		/// Draws the view at its current laid-out size onto an ARGB_8888 bitmap, with no background
		/// fill, unlike getBitmapFromView.
		/// </summary>
		public Bitmap createViewBitmap(View v)
		{
			Bitmap bitmap = Bitmap.CreateBitmap(v.Width, v.Height, Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(bitmap);
			v.Draw(canvas);
			return bitmap;
		}
		/// <summary>
		/// Fills the whole bitmap with opaque dark grey before drawing the view. JPEG keeps no
		/// alpha, so this fill decides what shows behind transparent parts of the view.
		/// </summary>
		private static Bitmap getBitmapFromView(View view, int height, int width)
		{
			Bitmap returnedBitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(returnedBitmap);
			Android.Graphics.Drawables.Drawable bgDrawable = view.Background;
			Paint paint = new Paint();
			paint.Color = Color.ParseColor("#ff202020");
			Rect r = new Rect(0, 0, width, height);

			canvas.DrawRect(r, paint);
			view.Draw(canvas);
			return returnedBitmap;
		}


		private void Dialog_ShowEvent(object sender, EventArgs e)
		{
			((Dialog)sender).Cancel();
		}
	}

	/// <summary>
	/// Launcher activity of the app.
	/// </summary>
	[Activity(Name = "calrania.SplashScreen", MainLauncher = true, Theme = "@style/Theme.Splash")]
	class SplashScreen : Activity
	{		
		/// <summary>
		/// Compared with the stored version in DBUpgradeCheck; raising it makes the next start copy
		/// the bundled database again.
		/// </summary>
		int DB_version = 7;

		/// <summary>
		/// Shared by the background task and the UI-thread callbacks; StartMainActivity sets it to
		/// null just before finishing.
		/// </summary>
		Database db = new Database();
		Android.Locations.LocationManager locMgr;
		Android.Locations.Location LastKnowLocation;
		bool LoadDelay = true; double lat, lng;
		public SplashScreen() { }
		protected override void OnCreate(Bundle bundle)
		{
			
			base.OnCreate(bundle);
			RequestWindowFeature(WindowFeatures.NoTitle);
			
			SetContentView(Resource.Layout.SplashScreen);
			

			// The database copy and the queries run on a thread-pool task; every UI action is
			// marshalled back with RunOnUiThread. DBUpgradeCheck runs first, so the reads below
			// see the current file.
			System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				DBUpgradeCheck();
				var qry = "Select value from Settings where id =25;";
				// Settings id 25 is the install flag; 0 marks a first run, and
				// StartMainActivity(0) stores 1.
				int install = db.GetIntQuery(qry);
				MyGlobals.ShowPrayerTimes = db.GetIntQuery("select value from Prayer where id =14;");
				MyGlobals.Latitude = db.GetDoubleQuery("select value from PraySettings where id =22;");
				MyGlobals.Longitude = db.GetDoubleQuery("select value from PraySettings where id =23;");
				// For example, install 1 with prayer times on and a latitude of 0 or 99999999 goes
				// to a location fix, and install 1 with prayer times off goes straight to
				// Activity1. An install value other than 0 or 1 also takes the last branch.
				if (install == 0)
				{				
					Intializer i = new Intializer();
					i.start(Resources.DisplayMetrics.Density,this);
					i.SetHadithAlarm(this,8, 0, 0, 1);
					i.SetHadithAlarm(this,20, 0, 0, 2);
					RunOnUiThread(() => { this.FixLocation(0); });					
				}
				else if (install == 1 & MyGlobals.ShowPrayerTimes == 1 & (MyGlobals.Latitude == 0 || MyGlobals.Longitude == 0 || MyGlobals.Latitude == 99999999 || MyGlobals.Longitude == 99999999))
				{
					RunOnUiThread(() => { this.FixLocation(0); });
				}
				else
				{					
					RunOnUiThread(() =>{ StartMainActivity(install); }); 					
				}
			});

		}
		/// <summary>
		/// resultCode and data are not read. 876 opens the app's notification settings under 877,
		/// 877 opens Activity1 and closes the splash, and any other code retries the location fix.
		/// </summary>
		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
		{
			if (requestCode == 876)
			{
				// This is the platform's app-notification-settings action, with its package-name
				// extra.
				Intent intent1 = new Intent("android.settings.APP_NOTIFICATION_SETTINGS");
				intent1.PutExtra("android.provider.extra.APP_PACKAGE", ApplicationContext.PackageName);
				StartActivityForResult(intent1, 877);
			}
			else if (requestCode == 877)
			{
				Intent intent = new Intent(this, typeof(Activity1));
				intent.AddFlags(ActivityFlags.ClearTop);
				StartActivity(intent);
				MyGlobals.SplashState = true;
				Finish();
			}
			else { this.FixLocation(0); }
		}
		/// <summary>
		/// Replaces the bundled database file when the stored schema version (Settings id 12) is
		/// below DB_version. If the file is missing, version stays 0, so a fresh copy is always made.
		/// Pins, favourites, all three settings tables, the Quran bookmark and settings 20 and 21
		/// are read from the old file first and written back into the new one afterwards.
		/// </summary>
		void DBUpgradeCheck() {
			string externalStorageDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			string dbPath = System.IO.Path.Combine(externalStorageDir, "tzmpo_t.rar");
			// Stays 0 when the file is absent, which always triggers the copy.
			int version = 0;
			if (System.IO.File.Exists(dbPath))
			{
				var qry = "Select value from Settings where id =12;";

				version = db.GetIntQuery(qry);
				
			}
					
			if (version < DB_version)
			{
					
				var qry = "Select count(*) from pinned;";
				int pinCount = db.GetIntQuery(qry);
				qry = "Select count(*) from Favorite;";
				int favoriteCount = db.GetIntQuery(qry);
				int raterDone = db.GetIntQuery("select value from settings where id =20;");
				int openTimes = db.GetIntQuery("select value from settings where id =21;");
				List<PinItem> pList = null;
				List<PinItem> fList = null;
				List<PrayerSetting> settings = null;
				List<PrayerSetting> settings2 = null;
				List<PrayerSetting> settings3 = null;
				// Used when the bookmark read fails or returns 0.
				int QBID = 288;
				try
				{
					// Id 12 is left out so the old version is not written back into the new file;
					// restoring 6 over 7 would force a copy on every launch.
					settings = db.GetQuery<PrayerSetting>("select id,value,0 as methodid from Settings where id not in ('12');");
					settings2 = db.GetQuery<PrayerSetting>("select id,value,0 as methodid from PRAYSETTINGS;");
					// Prayer rows are keyed by id and methodid together, so the restore below
					// matches on both.
					settings3 = db.GetQuery<PrayerSetting>("SELECT id, value, methodid FROM Prayer;");
					QBID = db.GetIntQuery("select GlobalAyahID from QuranBookmark where bookmark=1;");
					if (QBID == 0)
						QBID = 288;					
				}
				catch { }
				if (pinCount > 0)
				{
					// Aliases map pinned columns onto PinItem, leaving the fields it does not use
					// null.
					qry = "SELECT PinID as ContentID, null as ContentName, null as ContentNameID, null as ContentChapterName, null as ContentChapterID, null as IsPinned, PinPosition, ChapterPosition, Type as ContentType FROM  pinned;";
					try
					{
						pList = db.GetQuery<PinItem>(qry);
					}
					catch { }
				}
				if (favoriteCount > 0)
				{
					qry = "SELECT FavoriteID as ContentID, null as ContentName, null as ContentNameID, null as ContentChapterName, null as ContentChapterID, null as IsPinned, null as PinPosition, null as ChapterPosition, Type as ContentType FROM  Favorite;";
					try
					{
						fList = db.GetQuery<PinItem>(qry);
					}
					catch { }
				}
				if (System.IO.File.Exists(dbPath))
				{
					System.IO.File.Delete(dbPath);
				}
				using (Stream stream = Assets.Open("tzmpo_t.rar"))
				using (FileStream fileStream = System.IO.File.Create(dbPath))
				{
					stream.CopyTo(fileStream);
				}
				
				try
				{
					// Tajweed assets are copied flat into the personal folder, overwriting
					// same-named files; a failure here is ignored and does not stop the restores.
					var files = Assets.List("Tajweed");
					foreach (var file in files)
					{
						using (Stream stream = Assets.Open("Tajweed/" + file))
						using (FileStream fileStream = System.IO.File.Create(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), file)))
						{
							stream.CopyTo(fileStream);
						}
					}
									    
				}
				catch (Exception)
				{
					
				}
				
										

				try
				{
					if (pList != null)
					{
						foreach (var p in pList)
						{
							// Values are inserted by position: ContentID, ContentType,
							// ChapterPosition, PinPosition. The try wraps the whole loop, so one
							// failing insert ends the remaining pins.
							qry = "insert into pinned values (" + p.ContentID + "," + p.ContentType + "," + p.ChapterPosition + "," + p.PinPosition + ");";
							db.ExecuteQuery(qry);
						}
					}
				}
				catch { }
				try
				{
					if (fList != null)
					{
						foreach (var p in fList)
						{
							qry = "insert into Favorite values (" + p.ContentID + "," + p.ContentType +  ");";
							db.ExecuteQuery(qry);
						}
					}
				}
				catch { }

				try
				{
					if (settings != null)
					{
						foreach (var p in settings)
						{
							// Doubling single quotes keeps the literal valid, so it's becomes
							// 'it''s'.
							db.ExecuteQuery("update settings set value ='" + (p.Value ?? string.Empty).Replace("'", "''") + "' where id =" + p.Id + ";");
						}
					}
				}
				catch { }
				try
				{
					if (settings2 != null)
					{
						foreach (var p in settings2)
						{
							db.ExecuteQuery("update PraySettings set value ='" + (p.Value ?? string.Empty).Replace("'", "''") + "' where id =" + p.Id + ";");
						}
					}
				}
				catch { }
				try
				{
					if (settings3 != null)
					{
						foreach (var p in settings3)
						{
							db.ExecuteQuery("update Prayer set value ='" + (p.Value ?? string.Empty).Replace("'", "''") + "' where id =" + p.Id + " and methodid ='" + p.MethodId + "' ; ");
						}
					}
				}
				catch { }
				try
				{
					// Every bookmark is cleared first, so only QBID's row ends marked; if no row
					// has that ID, none is marked.
					db.ExecuteQuery("update QuranBookmark set bookmark = 0 where bookmark =1;");
					db.ExecuteQuery("update QuranBookmark set bookmark = 1 where GlobalAyahID =" + QBID.ToString() + "; ");					
				}
				catch { }
				try
				{
					// These values were read outside the try that loads the settings list, so ids
					// 21 and 20 survive even when that bulk read failed.
					db.ExecuteQuery("update settings set value = " + openTimes + " where id =21;");
					db.ExecuteQuery("update settings set value = " + raterDone + " where id =20;");
				}
				catch { }
					
			}
		}
		/// <summary>
		/// Codes 5 and 6 come from LocationDialog and Dialog_CancelEvent. A grant fixes location
		/// with index 0. A denial with a rationale shows an explaining dialog whose cancel asks
		/// again with code 5. A denial without a rationale sets Continue and fixes location with
		/// index 1.
		/// </summary>
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			bool Continue = false;
			if (requestCode == 5 || requestCode == 6)
			{
				// Only the first grant result is checked, which is fine location in both request
				// arrays. An interrupted request has no results and counts as denied.
				if (grantResults.Length == 0 || grantResults[0] == Android.Content.PM.Permission.Denied)
				{

					Dialog sDialog = new Dialog(this);
					sDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
					sDialog.SetContentView(Resource.Layout.locationDialogLayout);
					sDialog.SetCancelable(true);
					sDialog.SetCanceledOnTouchOutside(true);
					MyTextView mytext = sDialog.FindViewById<MyTextView>(Resource.Id.locationDialogTextView);

					// The platform returns false here when the user has chosen not to be asked
					// again; then the dialog is built but never shown.
					if (ShouldShowRequestPermissionRationale(Android.Manifest.Permission.AccessFineLocation))
					{
						mytext.Text = "Access to location is required to calculate paryer time for your location, Please provide the access.";
						sDialog.Show();
					}
					else
						Continue = true;

					// The lambda reads Continue when it runs, so it asks again only when the
					// rationale dialog was shown.
					sDialog.CancelEvent += (object sender, EventArgs e) => { if (!Continue) RequestPermissions(new String[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }, 5); };
				}
				if (grantResults[0] == Android.Content.PM.Permission.Granted)
				{
					FixLocation(0);

				}
				else if (grantResults[0] == Android.Content.PM.Permission.Denied && Continue)
				{
					FixLocation(1);
				}
			}
		}

		/// <summary>
		/// A new LProvider is made on each call; callers pass 0 after a grant or on first run, and
		/// 1 after a permanent denial.
		/// </summary>
		private void FixLocation(int index)
		{
			LProvider provider = new LProvider(this,0);
			provider.Fix(index);
		}


		/// <summary>
		/// Copies each AlertSound asset into FilesDir under a prefixed name and requests a media
		/// scan. Each file is registered in MediaStore as a ringtone, notification and alarm sound.
		/// A failure on one file is caught inside the loop, so the rest still run.
		/// </summary>
		private void AddSoundsToMediaStore()
		{
			try
			{
				string sfname = string.Empty;
				var files = Assets.List("AlertSound");
				foreach (var file in files)
				{
					using (Stream stream = Assets.Open("AlertSound/" + file))
					using (var f = new Java.IO.File(FilesDir, ("app.example ".ToUpper()) + file))
					{
						sfname = f.AbsolutePath;
						try
						{
							using (FileStream fileStream = new FileStream(sfname, FileMode.Create))
							{
								stream.CopyTo(fileStream);
							}
							SendBroadcast(new Intent(Intent.ActionMediaScannerScanFile, Android.Net.Uri.Parse("file://" + sfname)));
							var contentValues = new ContentValues();
							// The title strips ".mp3", so a file "a.mp3" becomes "Isl (a)".
							contentValues.Put(Android.Provider.MediaStore.MediaColumns.Title, "Isl (" + file.ToString().Replace(".mp3", "") + ")");
							contentValues.Put(Android.Provider.MediaStore.MediaColumns.Data, sfname);
							contentValues.Put(Android.Provider.MediaStore.Audio.AudioColumns.IsRingtone, true);
							contentValues.Put(Android.Provider.MediaStore.Audio.AudioColumns.IsNotification, true);
							contentValues.Put(Android.Provider.MediaStore.Audio.AudioColumns.IsAlarm, true);
							contentValues.Put(Android.Provider.MediaStore.Audio.AudioColumns.IsMusic, false);
							contentValues.Put(Android.Provider.MediaStore.MediaColumns.MimeType, "audio/mp3");
							// Any existing row with the same _data path is deleted before the
							// insert, so repeated runs replace the entry instead of adding
							// another. From API 29 the external audio URI is used directly.
							if ((int)Build.VERSION.SdkInt >= 29)
							{
								ContentResolver.Delete(Android.Provider.MediaStore.Audio.Media.ExternalContentUri, "_data=\"" + sfname + "\"", null);
								ContentResolver.Insert(Android.Provider.MediaStore.Audio.Media.ExternalContentUri, contentValues);
							}
							else
							{
								ContentResolver.Delete(Android.Provider.MediaStore.Audio.Media.GetContentUriForPath(sfname), "_data=\"" + sfname + "\"", null);
								ContentResolver.Insert(Android.Provider.MediaStore.Audio.Media.GetContentUriForPath(sfname), contentValues);
							}
						}					
							catch (Exception) { }
					}
				}
				
			}
			catch (Exception)
			{

			}

		}

		/// <summary>
		/// Asks for location only when prayer times are shown: from API 29 with code 6 and the two
		/// location permissions, and below it with code 5 plus the storage permissions. Otherwise
		/// it starts Activity1 as an existing install.
		/// </summary>
		private void LocationDialog()
		{
			if (MyGlobals.ShowPrayerTimes == 1)
			{
				if ((int)Build.VERSION.SdkInt >= 29)
				{
					ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }, 6);
				}
				else
				{
					ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage }, 5);

				}
			}
			else
			{
				StartMainActivity(1);
			}
		}
		/// <summary>
		/// Makes the same request as LocationDialog, without its prayer-times check.
		/// </summary>
		void Dialog_CancelEvent(object sender, EventArgs e)
		{
			if ((int)Build.VERSION.SdkInt >= 29)
			{
				ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }, 6);
			}
			else
			{
				ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage }, 5);
			}
		}
	
		protected override void OnResume()
		{		
			base.OnResume();
		}
		

		protected override void OnRestart()
		{
			base.OnRestart();
		}
		/// <summary>
		/// Opens Activity1 above a cleared stack, stores the install flag when given 0 so the next
		/// launch skips setup, then releases db and closes the splash.
		/// </summary>
		public void StartMainActivity(int install)
		{
					Intent intent = new Intent(this, typeof(Activity1));
					intent.AddFlags(ActivityFlags.ClearTop);
					StartActivity(intent);
			

				if (install == 0)
				{
					string qry = "update settings set value =1 where id =25;";
					db.ExecuteQuery(qry);
				}
			
			
			db = null;

			Finish();

		}


	}
}
