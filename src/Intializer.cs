/*
 * Loads app settings from the local database into MyGlobals, builds PrayTimesV2 objects from
 * stored location and calculation settings, and schedules AlarmManager broadcasts to
 * NotificationAlertReciever for prayers, hadith reminders and profile switches. GetPrayer, or
 * GetPrayer_old with one query per value, reads settings rows by numeric id and works out a
 * daylight-saving offset. It then passes everything to PrayTimesV2 setters. SetNextAlarm asks that
 * object for the next prayer, cancels and re-registers the alarm, and records the choice in the
 * Prayer table. Each alarm is a broadcast PendingIntent keyed by its request code, so cancelling
 * and setting only affect one another when the codes match.
 */
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Database;
using Android.Database.Sqlite;
using HadithCore;
using Android.Graphics;
using Android.Content.Res;
using Android.Provider;
using Android.Media;
using Android.Net;
using Java.Util;
using Android.Locations;
using Java.IO;
using SQLite;
using Java.Text;
using Calendar = Java.Util.Calendar;
using TimeZone = Java.Util.TimeZone;

namespace CalraNia
{
    class Intializer
    {
        /// <summary>
        /// Set from the context passed to start.
        /// </summary>
        Context Activity;
        private LocationManager locMgr;                                                                                                              
        /// <summary>
        /// Returns the length of a bundled asset in milliseconds, as MediaPlayer reports it after a
        /// synchronous Prepare. OpenFd only works for assets stored uncompressed in the package.
        /// The start offset and length are needed because the descriptor points into the package
        /// file, not at a separate file.
        /// </summary>
        public double GetDuration(string fileName)
        {
            MediaPlayer p = new MediaPlayer();
            AssetFileDescriptor afd = Android.App.Application.Context.Assets.OpenFd(fileName);
            p.SetDataSource(afd.FileDescriptor, afd.StartOffset, afd.Length);
            // Prepare blocks until the media is ready; Duration has no meaningful value before
            // this.
            p.Prepare();
            double retVal = (double)p.Duration;
            // The native player is released before the descriptor is closed.
            p.Release();
            afd.Close();
            return retVal;

        }
        /// <summary>
        /// Copies an asset into a new row of the external audio MediaStore collection and returns
        /// that row's Uri, or null when the byte copy fails. filePath is an asset path. name
        /// becomes the title and, with .mp3 appended, the display name: name Dang gives title Dang
        /// and display name Dang.mp3.
        /// </summary>
        public Android.Net.Uri InsertCustomSoundInMediaStore(string filePath, string name, Context c)
        {
            var content = new Android.Content.ContentValues();
            ContentResolver resolver = c.ContentResolver;
            String Artist = "myApp";

            // Set properties for .mp3 file.

            content.Put(Android.Provider.MediaStore.MediaColumns.MimeType, "audio/mp3");
            content.Put(Android.Provider.MediaStore.MediaColumns.DisplayName, name + ".mp3");
            // The size is read through its own descriptor, which is closed at once; the copy below
            // opens the asset a second time.
            AssetFileDescriptor sizeFd = Application.Context.Assets.OpenFd(filePath);
            content.Put(Android.Provider.MediaStore.MediaColumns.Size, sizeFd.Length);
            sizeFd.Close();
            content.Put(Android.Provider.MediaStore.MediaColumns.Title, name);
            content.Put(Android.Provider.MediaStore.Audio.IAudioColumns.Artist, Artist);
            // These flags mark the entry as usable as a ringtone, notification and alarm sound,
            // and IsMusic false marks it as not music.
            content.Put(Android.Provider.MediaStore.Audio.IAudioColumns.IsRingtone, true);
            content.Put(Android.Provider.MediaStore.Audio.IAudioColumns.IsNotification, true);
            content.Put(Android.Provider.MediaStore.Audio.IAudioColumns.IsAlarm, true);
            content.Put(Android.Provider.MediaStore.Audio.IAudioColumns.IsMusic, false);

            // The entry is created before the data is copied, and removed again if the copy below
            // fails.
            Android.Net.Uri uri = MediaStore.Audio.Media.ExternalContentUri;
            Android.Net.Uri newUri = resolver.Insert(uri, content);
            try
            {
                // On a copy error the entry is deleted and null is returned.
                using (var stream = Application.Context.Assets.OpenFd(filePath).CreateInputStream())
                using (var outputStream = resolver.OpenOutputStream(newUri))
                {
                    // Copies in 4096-byte chunks until Read returns 0 at the end of the asset.
                    // Flush after each chunk pushes it to the resolver's stream as it is written.
                    byte[] buffer = new byte[4096];
                    int bytesRead;
                    while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        outputStream.Write(buffer, 0, bytesRead);
                        outputStream.Flush();
                    }
                }
            }
            catch (Exception e)
            {
                resolver.Delete(newUri, null, null);
                newUri = null;
            }

            return newUri;
        }

        /// <summary>
        /// Copies instream to outstream in 1024-byte chunks until Read returns 0. Neither stream is
        /// closed or rewound, so the caller owns both, and instream must already be positioned
        /// where copying should start.
        /// </summary>
        public void CopyFile(Stream instream, Stream outstream)
        {
            byte[] buffer = new byte[1024];
            try
            {
                int length;
                while ((length = instream.Read(buffer)) > 0)
                {
                    outstream.Write(buffer, 0, length);
                }
            }
            catch (Exception e) { }
        }
        /// <summary>
        /// Registers the bundled Dang.mp3 asset in the MediaStore under the name Dang; the returned
        /// Uri is not passed back to the caller.
        /// </summary>
        public void AddAlertSound(Context c)
        {
            Android.Net.Uri audioUri = InsertCustomSoundInMediaStore("AlertSound/Dang.mp3", "Dang", c);
        }
        /// <summary>
        /// Loads display settings from the settings table into MyGlobals and counts how often the
        /// app is opened. density turns the stored font steps into pixel adjustments.
        /// </summary>
        public void start(float density,Context activity)
        {
            Activity = activity;
            Database db = new Database(); 

            // While setting 20 is 0, each call adds one to setting 21 and raises ShowRater on
            // every fifth count. A stored 9 is written back as 10, and 10 % 5 == 0 sets the flag.
            // Once setting 20 is non-zero, the counter stops.
            if (db.GetIntQuery("select value from settings where id =20;") == 0)
            {
                int openTimes = db.GetIntQuery("select value from settings where id =21;");
                db.ExecuteQuery("update settings set value = " + (openTimes + 1).ToString() + " where id =21;");
                if (((openTimes + 1) % 5) == 0)
                {
                    MyGlobals.ShowRater = true;
                }
            }

            string arabicFontSizeQuery = "Select value from Settings where id =18;";
            string englishFontSizeQuery = "Select value from Settings where id =19;";

            // Stored steps become pixel offsets, using 4 per step for Arabic and 2 for English,
            // both multiplied by density. With step 3 on a density 2.0 screen, Arabic gets 24 and
            // English gets 12.
            float arabicFontAdjustment = db.GetIntQuery(arabicFontSizeQuery) * density * 4f;
            float englishFontAdjustment = db.GetIntQuery(englishFontSizeQuery) * density * 2f;
            int index =db.GetIntQuery("Select value from settings where id =17;");

            // Setting 17 picks the Arabic font file; a value outside 0 to 3 leaves
            // SavedArabicTypeName as it was.
            if (index == 0)
                MyGlobals.SavedArabicTypeName = "DroidNaskh-Regular.ttf";
            else if (index == 1)
                MyGlobals.SavedArabicTypeName = "pdms_islamicfont.ttf";
            else if (index == 2)
                MyGlobals.SavedArabicTypeName = "muhammadFon.ttf";
            else if (index == 3)
                MyGlobals.SavedArabicTypeName = "KacstOffice.ttf";


            MyGlobals.ArabicFontAdjustment = arabicFontAdjustment;
            MyGlobals.EnglishFontAdjustment = englishFontAdjustment;

            MyGlobals.Setting = true;
                    
            string latitudeString = db.GetStringQuery("select value from Praysettings where id =22;");
            string longitudeString = db.GetStringQuery("select value from Praysettings where id =23;");
            string timezoneString = db.GetStringQuery("select value from Praysettings where id =24;");

            // A blank or whitespace-only value is read as 0.0. Any other text must parse in
            // invariant culture, with a dot as decimal separator, or double.Parse throws.
            double latitude = double.Parse(latitudeString.Trim() == string.Empty ? "0.0" : latitudeString, CultureInfo.InvariantCulture);
            double longitude = double.Parse(longitudeString.Trim() == string.Empty ? "0.0" : longitudeString, CultureInfo.InvariantCulture);
            double timezone = double.Parse(timezoneString.Trim() == string.Empty ? "0.0" : timezoneString, CultureInfo.InvariantCulture);

            if (timezone == 0.0)
            {
                TimeZone tz = TimeZone.Default;
                long hours = Java.Util.Concurrent.TimeUnit.Milliseconds.ToHours(tz.RawOffset);
                long minutes = Java.Util.Concurrent.TimeUnit.Milliseconds.ToMinutes(tz.RawOffset) - Java.Util.Concurrent.TimeUnit.Hours.ToMinutes(hours);

                double result = double.Parse(hours.ToString(), CultureInfo.InvariantCulture) + double.Parse(minutes.ToString(), CultureInfo.InvariantCulture) / 60;
            }
            db = null;
        }
        /// <summary>
        /// Builds a PrayTimesV2 with fixed coordinates, a base offset of UTC+2, Fajr angle 16, the
        /// custom calculation method, Shafii Asr and no high-latitude rule, with every alarm on. In
        /// this method the date parameters only feed the daylight-saving check; when all three are
        /// 0, the current date is used.
        /// </summary>
        public PrayTimesV2 GetTestPrayer(double angle,double mins, int yyyy = 0, int mm = 0, int dd = 0)
        {
            int timeformat = 1;
            int sunRaiseDuration = 0;
            int maghribMinutes = 0;
            int awwabinDuration = 0;
            int dhuhrMinutes = 0;
            int asrMinutes = 0;
            int magribMinutes2 = 0;
            int ishaDelayMinutes = 0;
            int daylightsavingvalue = 0;
            double daylightSavingAmount = 0.0;

            // daylightsavingvalue is fixed at 0 here, so the saving amount always comes from the
            // Africa/Tripoli zone on the chosen date.
            if (daylightsavingvalue == 0)
            {
                string timezoneId = "Africa/Tripoli";
                TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(timezoneId);
                DateTime date;
                if (yyyy == 0 && mm == 0 && dd == 0)
                {
                    date = DateTime.Now;
                }
                else
                {
                    // Builds a dd-MM-yyyy string with day and month padded to two digits, so 5 and
                    // 3 become 05 and 03. An impossible date, or a mix of zero and non-zero parts,
                    // makes ParseExact throw FormatException.
                    date = DateTime.ParseExact(dd.ToString("00") + "-" + mm.ToString("00") + "-" + yyyy.ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture);
                }

                if (timeZoneInfo.IsDaylightSavingTime(date))
                {
                    // DSTSavings is in milliseconds and ToHours truncates, so 3,600,000 gives 1
                    // and a 30-minute saving of 1,800,000 gives 0.
                    daylightSavingAmount = Java.Util.Concurrent.TimeUnit.Milliseconds.ToHours((string.IsNullOrEmpty(timezoneId) ? Java.Util.TimeZone.Default : Java.Util.TimeZone.GetTimeZone(timezoneId)).DSTSavings);
                }
            }
            else if (daylightsavingvalue == 1)
            {
                daylightSavingAmount = -1;
            }
            else if (daylightsavingvalue == 2)
            {
                daylightSavingAmount = 0;
            }
            else if (daylightsavingvalue == 3)
            {
                daylightSavingAmount = 1;
            }

            PrayTimesV2 prayTimes = new PrayTimesV2();
            prayTimes.setFajrAngle(16);
            mins = 0;

            prayTimes.setLatitude(32.1194242);
            prayTimes.setLongitude(20.0867909);
            // Base offset 2.0 plus the saving amount, so a 1-hour saving gives 3.0.
            prayTimes.setTimezone(2.0 + daylightSavingAmount);
            prayTimes.setCalcMethod(PrayTimesV2.Custom);
            prayTimes.setAsrMethod(PrayTimesV2.Shafii);
            prayTimes.setHighLatsMethod(PrayTimesV2.None);

            string countrystr = "Libya";
            string locationStr = "As Salmani al Gharbi";
            string adminName1 = "Banghazi";
            string adminName2 = "#########";
            string adminName3 = "#########";
            string adminName4 = "#########";
            string adminName5 = "#########";

            prayTimes.setCountry(countrystr);
            prayTimes.setName(locationStr);
            prayTimes.setAdminName1(adminName1);
            prayTimes.setAdminName2(adminName2);
            prayTimes.setAdminName3(adminName3);
            prayTimes.setAdminName4(adminName4);
            prayTimes.setAdminName5(adminName5);
            prayTimes.setStaticMethod(0);
            prayTimes.setTahajudJuristic(1);
            prayTimes.setDaylightSaving(daylightSavingAmount);

            // Each adjustment setter runs only for a non-zero value. All of these are 0 here, so
            // PrayTimesV2 keeps its own values.
            if(sunRaiseDuration != 0)
                prayTimes.setSunRaiseDurationMinutes(sunRaiseDuration);
            if(maghribMinutes != 0)
                prayTimes.setMaghribMinutes(maghribMinutes);

            if(awwabinDuration != 0)
                prayTimes.setAwwabinMinutes(awwabinDuration);

            if(mins != 0)
                prayTimes.setFajirMinutes(mins);

            if(dhuhrMinutes != 0)
                prayTimes.setDhuhrMinutes(dhuhrMinutes);

            if(asrMinutes != 0)
                prayTimes.setAsrMinutes(asrMinutes);

            if(magribMinutes2 != 0)
                prayTimes.setMagribMinutes2(magribMinutes2);

            if(ishaDelayMinutes != 0)
                prayTimes.SetIshaDelayMinutes(ishaDelayMinutes);

            prayTimes.setTimeFormat(timeformat);

            // One flag per prayer slot, in the same order GetPrayer fills them; all 11 are 1 here.
            int[] alarms = new int[11];
            alarms[0] = 1;
            alarms[1] = 1;
            alarms[2] = 1;
            alarms[3] = 1;
            alarms[4] = 1;
            alarms[5] = 1;
            alarms[6] = 1;
            alarms[7] = 1;
            alarms[8] = 1;
            alarms[9] = 1;
            alarms[10] = 1;

             prayTimes.setAlarms(alarms);

            return prayTimes;
        }
        /// <summary>
        /// Builds a PrayTimesV2 from the stored settings using a single union query, with a default
        /// for any row the query does not return. yyyy, mm and dd choose the date for the
        /// daylight-saving check; all three 0 means now.
        /// </summary>
        public PrayTimesV2 GetPrayer(int yyyy = 0, int mm = 0, int dd = 0)
        {

            // The PRAYSETTINGS half returns a constant methodid of 0, so both halves of the union
            // have the same three columns for PrayerSetting.
            string prayerSetting = "select id,value,0 as methodid from PRAYSETTINGS where id in (22,23,24,57,58,59,60,61,62,63,64,65)";

            prayerSetting += " union all";

            // For ids 1, 2, 3, 7, 15 and 56, only the row with value 1 is taken, and its MethodId
            // is the selected option. Ids 4 and 5 return one row per MethodId, and ids 8, 9 and 10
            // hold their number in Value. The ids chosen from the two tables do not overlap, so
            // the id alone tells the loop where a row came from.
            prayerSetting += " SELECT id,value,methodid FROM Prayer WHERE (ID = 1 and value =1) or (ID = 2 and value =1) or (ID = 3 and value =1) or (ID =7 and value =1) or (ID = 56 and value =1) or (ID = 15 and value =1) or ID in (4,5,8,9,10);";

            Database db = new Database();

            double daylightSavingAmount = 0.0;

            double latitude = 0.0;
            double longitude = 0.0;
            double timezone = 0.0;

            string countryStr = "";
            string locationStr = "";
            string adminName1 = "";
            string adminName2 = "";
            string adminName3 = "";
            string adminName4 = "";
            string adminName5 = "";

            string timezoneId = "";
            // staticMethod is looked up in StaticMethodMap for the calculation method currently
            // selected in Prayer id 1.
            int staticMethod = db.GetIntQuery("SELECT isStatic FROM StaticMethodMap WHERE MethodID in (SELECT MethodID FROM Prayer WHERE ID = 1 and value = 1);");

            // These defaults apply when the query returns no row for an id: method 2, Asr 0,
            // high-latitude 0, automatic daylight saving (0), time format 1, 20 sunrise minutes
            // and 15 Awwabin minutes.
            int calcMethod = 2;
            int asrMethod = 0;
            int highLatsMethod = 0;
            int daylightsavingvalue = 0;
            int timeformat = 1;
            int sunRaiseDuration = 20;
            int maghribMinutes = 0;
            int awwabinDuration = 15;

            int fajrMins = 0;
            int dhuhrMins = 0;
            int asrMins = 0;
            int magribMins = 0;
            int ishaDelayMins = 0;


            int tahajudJuristic = 1;
            // Alarm flags start at 1 and are replaced by the id 5 rows, one for each MethodId from
            // 0 to 10.
            int fajrAlarm = 1;
            int sunriseAlarm = 1;
            int ishraqAlarm = 1;
            int midDayAlarm = 1;
            int dhuhrAlarm = 1;
            int asrAlarm = 1;
            int sunsetAlarm = 1;
            int maghribAlarm = 1;
            int awwabinAlarm = 1;
            int ishaAlarm = 1;
            int tahajjudAlarm = 1;
            
            List<PrayerSetting> prayerSettings = db.GetQuery<PrayerSetting>(prayerSetting);

            // Rows are matched by id, and for ids 4 and 5 also by MethodId. If two rows match the
            // same branch, the later one wins. A row that matches no branch changes nothing.
            foreach (PrayerSetting setting in prayerSettings)
            {
                if (setting.Id == 22)
                {
                    // Value is parsed in invariant culture; empty or non-numeric text makes
                    // double.Parse throw, and the exception leaves GetPrayer.
                    latitude = double.Parse(setting.Value, CultureInfo.InvariantCulture);
                }
                else if (setting.Id == 23)
                {
                    longitude = double.Parse(setting.Value, CultureInfo.InvariantCulture);
                }
                else if (setting.Id == 24)
                {
                    timezone = double.Parse(setting.Value, CultureInfo.InvariantCulture);
                }
                else if (setting.Id == 58)
                {
                    countryStr =setting.Value;
                }
                else if (setting.Id == 59)
                {
                    locationStr = setting.Value;
                }
                else if (setting.Id == 60)
                {
                    adminName1 = setting.Value;
                }
                else if (setting.Id == 61)
                {
                    adminName2 = setting.Value;
                }
                else if (setting.Id == 62)
                {
                    adminName3 = setting.Value;
                }
                else if (setting.Id == 63)
                {
                    adminName4 = setting.Value;
                }
                else if (setting.Id == 64)
                {
                    adminName5 = setting.Value;
                }
                else if (setting.Id == 65)
                {
                    timezoneId = setting.Value;
                }
                else if (setting.Id == 1)
                {
                    calcMethod = setting.MethodId;
                }
                else if (setting.Id == 2)
                {
                    asrMethod = setting.MethodId;
                }
                else if (setting.Id == 3)
                {
                    highLatsMethod = setting.MethodId;
                }
                else if (setting.Id == 7)
                {
                    timeformat = setting.MethodId;
                }
                else if (setting.Id == 15)
                {
                    daylightsavingvalue = setting.MethodId;
                }
                else if (setting.Id == 56)
                {
                    tahajudJuristic = setting.MethodId;
                }


                // prayer times adjustments
                else if (setting.Id == 4 && setting.MethodId == 0)
                {
                    // MethodId 0 to 4 of id 4 select Fajr, Dhuhr, Asr, Maghrib and Isha. int.Parse
                    // throws on text that is not an integer, such as 2.5.
                    fajrMins = int.Parse(setting.Value) ;
                }
                else if (setting.Id == 4 && setting.MethodId == 1)
                {
                    dhuhrMins = int.Parse(setting.Value);
                }
                else if (setting.Id == 4 && setting.MethodId == 2)
                {
                    asrMins = int.Parse(setting.Value);
                }
                else if (setting.Id == 4 && setting.MethodId == 3)
                {
                    magribMins = int.Parse(setting.Value);
                }
                else if (setting.Id == 4 && setting.MethodId == 4)
                {
                    ishaDelayMins = int.Parse(setting.Value);
                }
                // alarm offs
                else if (setting.Id == 5 && setting.MethodId == 0)
                {
                    // MethodId 0 to 10 of id 5 match the slot order of the alarms array built
                    // below, so MethodId 7 ends up in alarms[7].
                    fajrAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 1)
                {
                    sunriseAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 2)
                {
                    ishraqAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 3)
                {
                    midDayAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 4)
                {
                    dhuhrAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 5)
                {
                    asrAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 6)
                {
                    sunsetAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 7)
                {
                    maghribAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 8)
                {
                    awwabinAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 9)
                {
                    ishaAlarm = int.Parse(setting.Value);
                }
                else if (setting.Id == 5 && setting.MethodId == 10)
                {
                    tahajjudAlarm = int.Parse(setting.Value);
                }

                else if (setting.Id == 8)
                {
                    // Ids 8, 9 and 10 hold plain minute counts in Value and are read without
                    // checking MethodId.
                    sunRaiseDuration = int.Parse(setting.Value);
                }
                else if (setting.Id == 9)
                {
                    awwabinDuration = int.Parse(setting.Value);
                }
                else if (setting.Id == 10)
                {
                    maghribMinutes = int.Parse(setting.Value);
                }
            }

            
            // In setting 15, 0 asks the stored zone for daylight saving on the chosen date. 1, 2
            // and 3 force -1, 0 and +1 hours, and any other value leaves 0.0.
            if (daylightsavingvalue == 0)
            {
                // timezoneId is the text of PRAYSETTINGS row 65, or empty if that row was not
                // returned; FindSystemTimeZoneById throws when the id names no known zone.
                TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(timezoneId);
                DateTime date;
                if (yyyy == 0 && mm == 0 && dd == 0)
                {
                    date = DateTime.Now;
                }
                else
                {
                    date = DateTime.ParseExact(dd.ToString("00") + "-" + mm.ToString("00") + "-" + yyyy.ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture);
                }

                if (timeZoneInfo.IsDaylightSavingTime(date))
                {
                    // The amount comes from Java's zone data rather than TimeZoneInfo, falling
                    // back to the device's default zone when the id is empty; ToHours truncates as
                    // in GetTestPrayer.
                    daylightSavingAmount = Java.Util.Concurrent.TimeUnit.Milliseconds.ToHours((string.IsNullOrEmpty(timezoneId) ? Java.Util.TimeZone.Default : Java.Util.TimeZone.GetTimeZone(timezoneId)).DSTSavings);
                }
            }
            else if (daylightsavingvalue == 1)
            {
                daylightSavingAmount = -1;
            }
            else if (daylightsavingvalue == 2)
            {
                daylightSavingAmount = 0;
            }
            else if (daylightsavingvalue == 3)
            {
                daylightSavingAmount = 1;
            }

            PrayTimesV2 prayTimes = new PrayTimesV2();

            prayTimes.setLatitude(latitude);
            prayTimes.setLongitude(longitude);
            // The saving is added to the stored base offset. A stored 2.0 with a 1-hour saving
            // gives 3.0; with daylightsavingvalue 1 it gives 1.0.
            prayTimes.setTimezone(timezone + daylightSavingAmount);
            prayTimes.setCalcMethod(calcMethod);
            prayTimes.setAsrMethod(asrMethod);
            prayTimes.setHighLatsMethod(highLatsMethod);
           
            prayTimes.setCountry(countryStr);
            prayTimes.setName(locationStr);
            prayTimes.setAdminName1(adminName1);
            prayTimes.setAdminName2(adminName2);
            prayTimes.setAdminName3(adminName3);
            prayTimes.setAdminName4(adminName4);
            prayTimes.setAdminName5(adminName5);
            prayTimes.setStaticMethod(staticMethod);            
            prayTimes.setTahajudJuristic(tahajudJuristic);
            prayTimes.setDaylightSaving(daylightSavingAmount);

            // A zero value skips its setter, so a stored 0 leaves PrayTimesV2's own value in place
            // and only non-zero values are applied.
            if (sunRaiseDuration != 0)
                prayTimes.setSunRaiseDurationMinutes(sunRaiseDuration);
            if (maghribMinutes != 0)
                prayTimes.setMaghribMinutes(maghribMinutes);

            if (awwabinDuration != 0)
                prayTimes.setAwwabinMinutes(awwabinDuration);

            if (fajrMins != 0)
                prayTimes.setFajirMinutes(fajrMins);

            if (dhuhrMins != 0)
                prayTimes.setDhuhrMinutes(dhuhrMins);
            if (asrMins != 0)
                prayTimes.setAsrMinutes(asrMins);
            if (magribMins != 0)
                prayTimes.setMagribMinutes2(magribMins);
            if (ishaDelayMins != 0)
                prayTimes.SetIshaDelayMinutes(ishaDelayMins);

            prayTimes.setTimeFormat(timeformat);

            // Slots 0 to 10 in fixed order: fajr, sunrise, ishraq, midday, dhuhr, asr, sunset,
            // maghrib, awwabin, isha, tahajjud, matching the MethodId of the id 5 rows.
            int[] alarms = new int[11];
            alarms[0] = fajrAlarm;
            alarms[1] = sunriseAlarm;
            alarms[2] = ishraqAlarm;
            alarms[3] = midDayAlarm;
            alarms[4] = dhuhrAlarm;
            alarms[5] = asrAlarm;
            alarms[6] = sunsetAlarm;
            alarms[7] = maghribAlarm;
            alarms[8] = awwabinAlarm;
            alarms[9] = ishaAlarm;
            alarms[10] = tahajjudAlarm;


            prayTimes.setAlarms(alarms);
                        
            return prayTimes;
        }
        /// <summary>
        /// Produces the same kind of PrayTimesV2 as GetPrayer, but with one query per value and no
        /// defaults. A value whose text does not parse makes int.Parse or double.Parse throw.
        /// </summary>
        public PrayTimesV2 GetPrayer_old(int yyyy = 0, int mm = 0, int dd = 0)
        {
            Database db = new Database();

            double latitude = double.Parse(db.GetStringQuery("SELECT VALUE FROM PRAYSETTINGS WHERE ID = 22;"), CultureInfo.InvariantCulture);
            double longitude = double.Parse(db.GetStringQuery("SELECT VALUE FROM PRAYSETTINGS WHERE ID = 23;"), CultureInfo.InvariantCulture);
            double timezone = double.Parse(db.GetStringQuery("SELECT VALUE FROM PRAYSETTINGS WHERE ID = 24;"), CultureInfo.InvariantCulture);

            int calcMethod = int.Parse(db.GetStringQuery("SELECT MethodID FROM Prayer WHERE ID = 1 and value =1;"));
            int asrMethod = int.Parse(db.GetStringQuery("SELECT MethodID FROM Prayer WHERE ID = 2 and value =1;"));
            int highLatsMethod = int.Parse(db.GetStringQuery("SELECT MethodID FROM Prayer WHERE ID = 3 and value =1;"));
            int timeformat = int.Parse(db.GetStringQuery("SELECT MethodID FROM Prayer WHERE ID = 7 and value =1;"));
            int sunRaiseDuration = int.Parse(db.GetStringQuery("SELECT VALUE FROM Prayer WHERE ID = 8;"));
            int maghribMinutes = int.Parse(db.GetStringQuery("SELECT VALUE FROM Prayer WHERE ID = 10;"));
            int awwabinDuration = int.Parse(db.GetStringQuery("SELECT VALUE FROM Prayer WHERE ID = 9;"));

            // adjustments[i] is the id 4 row with MethodId i, and alarms[i] below is the id 5 row
            // with MethodId i, giving the same slot order as GetPrayer.
            int[] adjustments = new int[5];
            for (int i = 0; i < adjustments.Length; i++)
            {
                adjustments[i] = int.Parse(db.GetStringQuery("SELECT VALUE FROM Prayer WHERE ID = 4 and MethodID = " + i.ToString() + ";"));
            }

            int[] alarms = new int[11];
            for (int i = 0; i < alarms.Length; i++)
            {
                alarms[i] = int.Parse(db.GetStringQuery("SELECT VALUE FROM Prayer WHERE ID = 5 and MethodID = " + i.ToString() + ";"));
            }

            int daylightsavingvalue = int.Parse(db.GetStringQuery("SELECT MethodID FROM Prayer WHERE ID = 15 and value =1;"));
            double daylightSavingAmount = 0.0;

            if (daylightsavingvalue == 0)
            {
                // The zone id is only read when daylight saving is automatic.
                string timezoneId = db.GetStringQuery("SELECT VALUE FROM PRAYSETTINGS WHERE ID = 65;");
                TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(timezoneId);
                DateTime date;
                if (yyyy == 0 && mm == 0 && dd == 0)
                {
                    date = DateTime.Now;
                }
                else
                {
                    date = DateTime.ParseExact(dd.ToString("00") + "-" + mm.ToString("00") + "-" + yyyy.ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture);
                }

                if (timeZoneInfo.IsDaylightSavingTime(date))
                {
                    daylightSavingAmount = Java.Util.Concurrent.TimeUnit.Milliseconds.ToHours((string.IsNullOrEmpty(timezoneId) ? Java.Util.TimeZone.Default : Java.Util.TimeZone.GetTimeZone(timezoneId)).DSTSavings);
                }
            }
            else if (daylightsavingvalue == 1)
            {
                daylightSavingAmount = -1;
            }
            else if (daylightsavingvalue == 2)
            {
                daylightSavingAmount = 0;
            }
            else if (daylightsavingvalue == 3)
            {
                daylightSavingAmount = 1;
            }

            string countryStr = db.GetStringQuery("SELECT value FROM PRAYSETTINGS WHERE ID = 58;");
            string locationStr = db.GetStringQuery("SELECT value FROM PRAYSETTINGS WHERE ID = 59;");
            string adminName1 = db.GetStringQuery("SELECT value FROM PRAYSETTINGS WHERE ID = 60;");
            string adminName2 = db.GetStringQuery("SELECT value FROM PRAYSETTINGS WHERE ID = 61;");
            string adminName3 = db.GetStringQuery("SELECT value FROM PRAYSETTINGS WHERE ID = 62;");
            string adminName4 = db.GetStringQuery("SELECT value FROM PRAYSETTINGS WHERE ID = 63;");
            string adminName5 = db.GetStringQuery("SELECT value FROM PRAYSETTINGS WHERE ID = 64;");
            int staticMethod = int.Parse(db.GetStringQuery("SELECT isStatic FROM StaticMethodMap WHERE MethodID in (SELECT MethodID FROM Prayer WHERE ID = 1 and value = 1);"));
            int tahajudJuristic = int.Parse(db.GetStringQuery("SELECT MethodID FROM Prayer WHERE ID = 56 and value =1;"));
            db = null;

            PrayTimesV2 prayTimes = new PrayTimesV2();
            prayTimes.setLatitude(latitude);
            prayTimes.setLongitude(longitude);
            prayTimes.setTimezone(timezone + daylightSavingAmount);
            prayTimes.setCalcMethod(calcMethod);
            prayTimes.setAsrMethod(asrMethod);
            prayTimes.setHighLatsMethod(highLatsMethod);
            prayTimes.setCountry(countryStr);
            prayTimes.setName(locationStr);
            prayTimes.setAdminName1(adminName1);
            prayTimes.setAdminName2(adminName2);
            prayTimes.setAdminName3(adminName3);
            prayTimes.setAdminName4(adminName4);
            prayTimes.setAdminName5(adminName5);
            prayTimes.setStaticMethod(staticMethod);
            prayTimes.setTahajudJuristic(tahajudJuristic);
            prayTimes.setDaylightSaving(daylightSavingAmount);

            if (sunRaiseDuration != 0)
                prayTimes.setSunRaiseDurationMinutes(sunRaiseDuration);
            if (maghribMinutes != 0)
                prayTimes.setMaghribMinutes(maghribMinutes);
            if (awwabinDuration != 0)
                prayTimes.setAwwabinMinutes(awwabinDuration);
            if (adjustments[0] != 0)
                prayTimes.setFajirMinutes(adjustments[0]);
            if (adjustments[1] != 0)
                prayTimes.setDhuhrMinutes(adjustments[1]);
            if (adjustments[2] != 0)
                prayTimes.setAsrMinutes(adjustments[2]);
            if (adjustments[3] != 0)
                prayTimes.setMagribMinutes2(adjustments[3]);
            if (adjustments[4] != 0)
                prayTimes.SetIshaDelayMinutes(adjustments[4]);

            prayTimes.setTimeFormat(timeformat);
            prayTimes.setAlarms(alarms);

            return prayTimes;
        }
        /// <summary>
        /// Recomputes the next prayer from today's date, replaces the alarm and records the chosen
        /// prayer in Prayer row 55. Any exception inside is caught here and not passed to the
        /// caller.
        /// </summary>
        public void SetNextAlarm(Context context, int requestcode)
        {
            try
            {
                PrayTimesV2 prayTimes = this.GetPrayer();

                // Year, month and day are formatted from the current calendar and parsed back to
                // ints; the MM pattern gives a month counted from 1, so March is 3.
                DateFormat pyearFormat = new SimpleDateFormat("yyyy", Java.Util.Locale.Us);
                DateFormat pmonthFormat = new SimpleDateFormat("MM", Java.Util.Locale.Us);
                DateFormat pdayFormat = new SimpleDateFormat("dd", Java.Util.Locale.Us);

                Calendar instance = Calendar.GetInstance(Java.Util.Locale.Default);

                // The time format is forced to Time24 before asking for the next prayer, whatever the
                // user's setting. pt holds the prayer index followed by year, month, day, hour,
                // minute and second, in the order SetPrayerAlarm takes them.
                prayTimes.setTimeFormat(PrayTimesV2.Time24);
                int[] pt = prayTimes.GetNextPrayer(int.Parse(pyearFormat.Format(instance.Time)), int.Parse(pmonthFormat.Format(instance.Time)), int.Parse(pdayFormat.Format(instance.Time)));

                // The cancel comes after GetNextPrayer has returned, so if that call throws, any
                // earlier alarm stays in place.
                this.CancelAlarm(context, requestcode);


                // The new alarm is registered under request code 666, whatever requestcode was
                // passed.
                SetPrayerAlarm(context, pt[0], pt[1], pt[2], pt[3], pt[4], pt[5], pt[6], 666);

                // Row 55 stores the seven pt values joined by commas as
                // index,year,month,day,hour,minute,second.
                string updatequery = "update Prayer set value ='" + pt[0].ToString() + "," + pt[1].ToString()
                    + "," + pt[2].ToString() + "," + pt[3].ToString() + "," + pt[4].ToString() + "," + pt[5].ToString() + "," + pt[6].ToString() + "' where id =55;";
                Database db = new Database();
                db.ExecuteQuery(updatequery);

            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Rebuilds a broadcast PendingIntent for NotificationAlertReciever with the same request
        /// code and cancels it. Extras are not part of PendingIntent matching, so this hits an
        /// alarm for that code whatever its Type. With flags 0, GetBroadcast creates the
        /// PendingIntent if none exists, and the cancel then has nothing to remove.
        /// </summary>
        public void CancelAlarm(Context context, int requestCode)
        {

            Intent intent = new Intent(context, typeof(NotificationAlertReciever));
            PendingIntent sender = PendingIntent.GetBroadcast(context, requestCode, intent, 0);

            // Get the AlarmManager service
            AlarmManager am = (AlarmManager)context.GetSystemService(Context.AlarmService);
            am.Cancel(sender);
        }


        /// <summary>
        /// Schedules a Hadith broadcast at the given clock time today, or on the next day if that
        /// time is not after now.
        /// </summary>
        public void SetHadithAlarm(Context context, int notifyHour, int notifyMinutes, int notifySeconds, int requestCode)
        {
            AlarmManager am = (AlarmManager)context.GetSystemService(Context.AlarmService);


            Intent intent = new Intent(context, typeof(NotificationAlertReciever));
            intent.PutExtra("Type", "Hadith");
            intent.PutExtra("RequestCode", requestCode.ToString());

            long mills = 0;
            Calendar notificationTime = Calendar.Instance;
            Calendar currentTime = Calendar.Instance;
            notificationTime.Set(CalendarField.HourOfDay, notifyHour);
            notificationTime.Set(CalendarField.Minute, notifyMinutes);
            notificationTime.Set(CalendarField.Second, notifySeconds);
            if (notificationTime.TimeInMillis <= currentTime.TimeInMillis)
            {
                // Adds 86,400,001 ms, one day plus one millisecond. If it is 21:00 now and the
                // time asked for is 08:00, today's 08:00 has passed, so the alarm moves to 08:00
                // the next day.
                mills = notificationTime.TimeInMillis + 86400001;
            }
            else
            {
                mills = notificationTime.TimeInMillis;
            }
            intent.PutExtra("AlarmMills", mills);

            // UpdateCurrent replaces the extras of an existing PendingIntent with this request
            // code. Setting an alarm for the same PendingIntent replaces the earlier one, so each
            // code holds one hadith alarm.
            PendingIntent sender = PendingIntent.GetBroadcast(context, requestCode, intent, PendingIntentFlags.UpdateCurrent);

            try
            {
                // Above SDK 20, the exact call that also fires in idle mode is used, and older
                // versions get Set. If either call throws, SetExact is tried with the same
                // arguments.
                if ((int)Android.OS.Build.VERSION.SdkInt > 20)
                    am.SetExactAndAllowWhileIdle(AlarmType.RtcWakeup, mills, sender);
                else
                    am.Set(AlarmType.RtcWakeup, mills, sender);
            }
            catch (Exception e)
            {
                am.SetExact(AlarmType.RtcWakeup, mills, sender);
            }
        }
        /// <summary>
        /// Schedules a Prayer broadcast carrying prayerIndex at an absolute date and time. Java's
        /// Calendar counts months from 0, so notifyMonth is read on that scale and 2 means March.
        /// Fields not set here, such as milliseconds, keep the values from when the Calendar was
        /// created.
        /// </summary>
        public void SetPrayerAlarm(Context context, int prayerIndex, int notifyYear, int notifyMonth, int notifyDay, int notifyHour, int notifyMinutes, int notifySeconds, int requestCode)
        {
            AlarmManager am = (AlarmManager)context.GetSystemService(Context.AlarmService);


            Intent intent = new Intent(context, typeof(NotificationAlertReciever));
            intent.PutExtra("Type", "Prayer");
            intent.PutExtra("PrayerIndex", prayerIndex);

            Calendar notificationTime = Calendar.Instance;
            Calendar currentTime = Calendar.Instance;
            notificationTime.Set(CalendarField.Year, notifyYear);
            notificationTime.Set(CalendarField.Month, notifyMonth);
            notificationTime.Set(CalendarField.DayOfMonth, notifyDay);
            notificationTime.Set(CalendarField.HourOfDay, notifyHour);
            notificationTime.Set(CalendarField.Minute, notifyMinutes);
            notificationTime.Set(CalendarField.Second, notifySeconds);
            long mills = 0;
            // A time in the past leaves mills at 0, the epoch. AlarmManager treats a trigger time
            // in the past as already due and delivers the broadcast right away.
            if (notificationTime.TimeInMillis >= currentTime.TimeInMillis)
            {
                mills = notificationTime.TimeInMillis;
            }
            intent.PutExtra("AlarmMills", mills);
            PendingIntent sender = PendingIntent.GetBroadcast(context, requestCode, intent, PendingIntentFlags.UpdateCurrent);

            am.SetExactAndAllowWhileIdle(AlarmType.RtcWakeup, mills, sender);

        }

        /// <summary>
        /// Cancels and reschedules the profile switch alarm for requestCode. 777 treats hour,
        /// minute and second as an offset from now, and 778 as a clock time today. Any other code
        /// schedules for the current moment.
        /// </summary>
        public void SetProfileSwitchAlarm(Context context, int notifyYear, int notifyMonth, int notifyDay, int notifyHour, int notifyMinutes, int notifySeconds, int requestCode)
        {
            this.CancelAlarm(context, requestCode);
            AlarmManager am = (AlarmManager)context.GetSystemService(Context.AlarmService);

            Intent intent = new Intent(context, typeof(NotificationAlertReciever));
            Calendar notificationTime = Calendar.Instance;
            Calendar currentTime = Calendar.Instance;

            if (requestCode == 777)
            {
                // Add carries into larger fields, so adding 1 hour 45 minutes at 23:30 lands at
                // 01:15 on the next day.
                notificationTime.Add(CalendarField.HourOfDay, notifyHour);
                notificationTime.Add(CalendarField.Minute, notifyMinutes);
                notificationTime.Add(CalendarField.Second, notifySeconds);
            }
            else if (requestCode == 778)
            {
                // Set keeps today's date, so a clock time earlier than now lies in the past and is
                // scheduled at mills 0 below.
                notificationTime.Set(CalendarField.HourOfDay, notifyHour);
                notificationTime.Set(CalendarField.Minute, notifyMinutes);
                notificationTime.Set(CalendarField.Second, notifySeconds);
            }
            else
            {
                notificationTime.Add(CalendarField.HourOfDay, 0);
                notificationTime.Add(CalendarField.Minute, 0);
                notificationTime.Add(CalendarField.Second,0);

           }
            // For the end alarms, the target is stored without zero padding: setting 23 gets
            // year-month-day, setting 24 gets hour-minute-second, and setting 22 is reset to 0.
            // Calendar's month is stored as it is, counted from 0, so March is written as 2 and
            // 09:05:00 as 9-5-0.
            if (requestCode == 777 || requestCode == 778)
            {
                Database db = new Database();
                db.ExecuteQuery("update settings set value = '" + notificationTime.Get(CalendarField.Year).ToString()
                        + "-" + notificationTime.Get(CalendarField.Month).ToString()
                        + "-" + notificationTime.Get(CalendarField.DayOfMonth).ToString() + "'where id = 23;");
                db.ExecuteQuery("update settings set value = '" + notificationTime.Get(CalendarField.HourOfDay).ToString()
                        + "-" + notificationTime.Get(CalendarField.Minute).ToString()
                        + "-" + notificationTime.Get(CalendarField.Second).ToString() + "'where id = 24;");
                db.ExecuteQuery("update settings set value = 0 where id = 22;");
                db = null;
                intent.PutExtra("Type", "ProfileSwitcherEnd");
            }
            else
            {
                // For code 889, the values are a clock time, and Time holds it as hh:mm tt in the
                // current culture, so 14, 5, 0 gives 02:05 PM in an English culture. Other codes
                // add the values to now, so 1, 30, 0 at 10:00 gives 11:30 in short time format.
                if (requestCode == 889)
                {
                    intent.PutExtra("Type", "ProfileSwitcherStart");
                    intent.PutExtra("Time", DateTime.Parse(notifyHour.ToString() + ":" + notifyMinutes.ToString() + ":" + notifySeconds.ToString(), CultureInfo.InvariantCulture).ToString("hh:mm tt", CultureInfo.CurrentCulture));
                }
                else
                {
                    intent.PutExtra("Type", "ProfileSwitcherStart");
                    DateTime dt = DateTime.Now;
                    dt = dt.Add(new TimeSpan(notifyHour, notifyMinutes, notifySeconds));
                    intent.PutExtra("Time", dt.ToShortTimeString());
                }
            }
            // For codes other than 777 and 778, notificationTime was created just before
            // currentTime, so the test passes only when both fall in the same millisecond;
            // otherwise mills is 0. Either way the alarm is due at once.
            long mills = 0;
            if (notificationTime.TimeInMillis >= currentTime.TimeInMillis)
            {
                mills = notificationTime.TimeInMillis;
            }
            intent.PutExtra("AlarmMills", mills);
            PendingIntent sender = PendingIntent.GetBroadcast(context, requestCode, intent, PendingIntentFlags.UpdateCurrent);

            am.SetExactAndAllowWhileIdle(AlarmType.RtcWakeup, mills, sender);

        }
        /// <summary>
        /// Schedules a profile switch from a ready Calendar. For 777, the end time goes into
        /// settings 23 and 24 as in SetProfileSwitchAlarm, and the alarm is set at cal unless cal
        /// is in the past. Every other code sends a start broadcast for the current moment, with
        /// cal shown in its Time extra. No cancel is made first; UpdateCurrent replaces the extras
        /// under the same code.
        /// </summary>
        public void SetProfileSwitchAlarm_new(Context context, Calendar cal, int requestCode)
        {
          
            AlarmManager am = (AlarmManager)context.GetSystemService(Context.AlarmService);

            Intent intent = new Intent(context, typeof(NotificationAlertReciever));
            
            Calendar currentTime = Calendar.Instance;
            intent.PutExtra("RequestCode", "0");

            if (requestCode == 777)
            {
                Database db = new Database();
                db.ExecuteQuery("update settings set value = '" + cal.Get(CalendarField.Year).ToString()
                        + "-" + cal.Get(CalendarField.Month).ToString()
                        + "-" + cal.Get(CalendarField.DayOfMonth).ToString() + "'where id = 23;");
                db.ExecuteQuery("update settings set value = '" + cal.Get(CalendarField.HourOfDay).ToString()
                        + "-" + cal.Get(CalendarField.Minute).ToString()
                        + "-" + cal.Get(CalendarField.Second).ToString() + "'where id = 24;");
                db.ExecuteQuery("update settings set value = 0 where id = 22;");
                db = null;
                intent.PutExtra("Type", "ProfileSwitcherEnd");
            }
            else
            {
                intent.PutExtra("Type", "ProfileSwitcherStart");

                // hh:mm a with the US locale gives 12-hour text such as 07:30 PM whatever the
                // device language.
                DateFormat pFormat = new SimpleDateFormat("hh:mm a", Java.Util.Locale.Us);

                intent.PutExtra("Time", pFormat.Format(cal.Time));               
            }
            long mills = 0;
            // A past cal for 777, and any code other than 777, are both scheduled at the current
            // time, so they fire at once.
            if (cal.TimeInMillis >= currentTime.TimeInMillis && requestCode == 777)
            {
                mills = cal.TimeInMillis;
            }
            else
            {
                mills = currentTime.TimeInMillis;
            }
            intent.PutExtra("AlarmMills", mills);
            PendingIntent sender = PendingIntent.GetBroadcast(context, requestCode, intent, PendingIntentFlags.UpdateCurrent);

            am.SetExactAndAllowWhileIdle(AlarmType.RtcWakeup, mills, sender);

        }

        /// <summary>
        /// Re-registers a profile switch end alarm at an absolute date and time and resets setting
        /// 22 to 0; unlike SetProfileSwitchAlarm, it does not write settings 23 and 24. The month
        /// counts from 0 as in SetPrayerAlarm, and a time in the past becomes mills 0, which fires
        /// at once.
        /// </summary>
        public void SetOnBootProfileSwitchAlarm(Context context, int notifyYear, int notifyMonth, int notifyDay, int notifyHour, int notifyMinutes, int notifySeconds, int requestCode)
        {
            CancelAlarm(context, requestCode);
           AlarmManager am = (AlarmManager)context.GetSystemService(Context.AlarmService);


            Intent intent = new Intent(context, typeof(NotificationAlertReciever));
            Calendar notificationTime = Calendar.Instance;
            Calendar currentTime = Calendar.Instance;
            notificationTime.Set(CalendarField.Year, notifyYear);
            notificationTime.Set(CalendarField.Month, notifyMonth);
            notificationTime.Set(CalendarField.DayOfMonth, notifyDay);
            notificationTime.Set(CalendarField.HourOfDay, notifyHour);
            notificationTime.Set(CalendarField.Minute, notifyMinutes);
            notificationTime.Set(CalendarField.Second, notifySeconds);
            Database db = new Database();
            db.ExecuteQuery("update settings set value = 0 where id = 22;");
            intent.PutExtra("Type", "ProfileSwitcherEnd");
            long mills = 0;
            if (notificationTime.TimeInMillis >= currentTime.TimeInMillis)
            {
                mills = notificationTime.TimeInMillis;
            }
            intent.PutExtra("AlarmMills", mills);
            PendingIntent sender = PendingIntent.GetBroadcast(context, requestCode, intent, PendingIntentFlags.UpdateCurrent);

            am.SetExactAndAllowWhileIdle(AlarmType.RtcWakeup, mills, sender);

        }
        /// <summary>
        /// Stores new coordinates and the device's current offset from GMT in PRAYSETTINGS. The
        /// offset comes from GetGMT, which reads RawOffset and so leaves out daylight saving.
        /// Numbers are written in invariant culture with a dot as decimal separator, matching the
        /// invariant parsing in GetPrayer. Rows 24 and 57 both receive the same numeric offset.
        /// </summary>
        public void UpdateLatLng(double lat, double lng)
        {
            double gmt = this.GetGMT(Java.Util.TimeZone.Default);

            string latQuery = "update Praysettings set value =" + lat.ToString(CultureInfo.InvariantCulture) + " where id =22;";
            string lngQuery = "update Praysettings set value =" + lng.ToString(CultureInfo.InvariantCulture) + " where id =23;";
            string timezoneQuery = "update Praysettings set value =" + gmt.ToString(CultureInfo.InvariantCulture) + " where id =24;";
            string timezoneIdQuery = "update Praysettings set value =" + gmt.ToString(CultureInfo.InvariantCulture) + " where id =57;";

            Database db = new Database();
            db.ExecuteQuery(latQuery);
            db.ExecuteQuery(lngQuery);
            db.ExecuteQuery(timezoneQuery);
            db.ExecuteQuery(timezoneIdQuery);
        }

        /// <summary>
        /// Converts the zone's RawOffset, which excludes daylight saving, into fractional hours.
        /// ToHours and ToMinutes truncate toward zero, so the sign carries into the minutes. For
        /// +5:30 (19,800,000 ms), the hours are 5 and the minutes 330 - 300 = 30, giving 5.5. For
        /// -3:30 (-12,600,000 ms), they are -3 and -210 + 180 = -30, giving -3.5.
        /// </summary>
        public double GetGMT(TimeZone timezone)
        {
            long hours = Java.Util.Concurrent.TimeUnit.Milliseconds.ToHours(timezone.RawOffset);
            long minutes = Java.Util.Concurrent.TimeUnit.Milliseconds.ToMinutes(timezone.RawOffset) - Java.Util.Concurrent.TimeUnit.Hours.ToMinutes(hours);

            // Dividing by 60.0 keeps the fraction; integer division would turn 30 minutes into 0.
            return hours + minutes / 60.0;
        }


    }
}
