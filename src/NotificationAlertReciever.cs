/*
 * Handles the alarm and action broadcasts the app sends to itself, branching on the "Type" extra.
 * Prayer, hadith and silent-mode-start broadcasts each post one notification. A row of the
 * NotificationItems table supplies its channel, title, sound and text, and prayer and hadith
 * broadcasts also schedule their next alarm. The notification's buttons are pending broadcasts
 * back to this same receiver with a new Type (Share, SharePrayer, Favorite,
 * ProfileSwitcherExtended, ProfileSwitcherEnd). Those types open the Transparent share screen,
 * save a favorite, or move or end the silent window kept in Settings rows 22 to 24. CancelAlarm
 * and SetAlarm arm or clear a daily repeating hadith broadcast aimed at this receiver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Text;
using Java.Util;

namespace CalraNia
{
    [BroadcastReceiver]
    class NotificationAlertReciever : BroadcastReceiver
    {
        /// <summary>
        /// Parameterless constructor so Android can instantiate the receiver.
        /// </summary>
        public NotificationAlertReciever()
        { }
        /// <summary>
        /// Runs a query that picks one random hadith whose text is longer than 150 and shorter than
        /// 1500 characters. Book and chapter names come from subqueries, and IsFavorite is the
        /// count of favorite rows sharing its favoriteid, so 0 means not saved. ContentType is
        /// fixed at 1, and the Arabic and English texts are empty strings. Callers index [0]
        /// directly, so an empty result makes them throw.
        /// </summary>
        List<HadithCore.ContentItem> GetDailyHadith()
        {
            string sQlContent = "SELECT HADITH.HadithText as Meaning, HADITH.HadithID as ContentID, (select bookname from book where book.bookid = hadith.BookID) as ContentName, (select chaptername from chapter where chapter.chapterid = hadith.ChapterID and chapter.bookid = hadith.BookID) as ContentChapterName, (select count(*) from favorite where favorite.favoriteid= hadith.favoriteid) as IsFavorite, Hadith.favoriteid ,1 as ContentType, '' as ArabicText, '' as EnglishText FROM  hadith where length(HADITH.HadithText) >150 and length(HADITH.HadithText) <1500 ORDER BY RANDOM() COLLATE NOCASE LIMIT 1;";
            Database dBase = new Database();
            return dBase.GetQuery<HadithCore.ContentItem>(sQlContent);
        }
        /// <summary>
        /// Dispatches on the "Type" extra. Any exception from any branch, such as a missing or
        /// non-numeric "Minutes" or "RequestCode" extra, is caught at the end and shown as a long
        /// toast starting with "ERROR: ", so it does not escape the receiver.
        /// </summary>
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                string type = intent.GetStringExtra("Type");
                // Channel id handed to the builder; on Android O and later it is replaced by the
                // matched row's channel id through SetChannelId.
                string channelId = context.PackageName;
                Database dBase = new Database();
                NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);

                // Sent by the "+30 Minutes" and "+60 Minutes" buttons of the silent-mode
                // notification; rebuilds the window's end from the stored settings plus the given
                // minutes.
                if (type == "ProfileSwitcherExtended")
                {
                    int nMinutesPlus = int.Parse(intent.GetStringExtra("Minutes"));
                    Intializer initializer = new Intializer();
                    Database dBase_ = new Database();
                    // Settings 23 and 24 hold dash-separated triples, or "0" when no silent window
                    // is stored. Year, month and day below come from 23, while hour, minute and
                    // second come from the three parts of 24.
                    string startDate = dBase_.GetStringQuery("Select value from Settings where id =23;");
                    string endDate = dBase_.GetStringQuery("Select value from Settings where id =24;");
                    string[] startDates = startDate.Split('-');
                    string[] endDates = endDate.Split('-');

                    if (startDate != "0" & endDate != "0")
                    {
                        Calendar calendar = Calendar.Instance;
                        Calendar calendarOld = Calendar.Instance;
                        calendar.Set(CalendarField.Year, int.Parse(startDates[0]));
                        calendar.Set(CalendarField.Month, int.Parse(startDates[1]));
                        calendar.Set(CalendarField.DayOfMonth, int.Parse(startDates[2]));
                        calendar.Set(CalendarField.HourOfDay, int.Parse(endDate.Split('-')[0]));
                        // The sum can exceed 59; Java's Calendar is lenient by default and rolls
                        // the overflow into the hour, so an end minute of 45 plus 30 gives 75,
                        // which lands at 15 past the next hour.
                        calendar.Set(CalendarField.Minute, int.Parse(endDates[1]) + nMinutesPlus);
                        calendar.Set(CalendarField.Second, int.Parse(endDates[2]));

                        // Only an end still in the future is scheduled, under request codes 888
                        // and 777. Otherwise the window is over: the stored window is cleared and
                        // the ringer returned to normal.
                        if (calendar.TimeInMillis > calendarOld.TimeInMillis)
                        {
                            initializer.SetProfileSwitchAlarm_new(context, calendar, 888);
                            initializer.SetProfileSwitchAlarm_new(context, calendar, 777);
                        }
                        else
                        {
                            // Resetting 22 to 0 also stops OnRingerModeChangeReciever from forcing
                            // vibrate again.
                            dBase_.ExecuteQuery("update settings set value = 0 where id = 22;");
                            dBase_.ExecuteQuery("update settings set value = 0 where id = 23;");
                            dBase_.ExecuteQuery("update settings set value = 0 where id = 24;");
                            AudioManager audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
                            audioManager.RingerMode = RingerMode.Normal;
                        }
                    }
                    dBase_ = null;
                }
                else if (type == "ProfileSwitcherEnd")
                {
                    // Sent by the silent-mode notification's Cancel button. It restores the normal
                    // ringer and removes notification id 2, the id the silent-mode notification is
                    // posted with. It then cancels the 777 alarm and clears settings 22 to 24.
                    AudioManager audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
                    // An exception while setting the ringer is swallowed so the rest of the
                    // teardown still runs.
                    try
                    {
                        audioManager.RingerMode = RingerMode.Normal;
                    }
                    catch
                    {

                    }
                    audioManager.Dispose();
                    audioManager = null;
                    notificationManager.Cancel(2);
                    Intializer intializer = new Intializer();
                    notificationManager.Dispose();
                    notificationManager = null;
                    intializer.CancelAlarm(context, 777);
                    Database dBase_ = new Database();
                    dBase_.ExecuteQuery("update settings set value = 0 where id = 22;");
                    dBase_.ExecuteQuery("update settings set value = 0 where id = 23;");
                    dBase_.ExecuteQuery("update settings set value = 0 where id = 24;");
                    MyToast.Show(context, "Silent mode ended", ToastLength.Short);
                    channelId = "Profile Switch";
                }
                else if (type == "Share")
                {
                    // Sent by the hadith notification's Share button; opens the Transparent
                    // activity with two headers and three texts. Header1 joins the chapter name
                    // and id, e.g. "Chapter - 42", with 0 when the id extra is absent.
                    Intent transparent = new Intent(context, typeof(Transparent));
                    transparent.PutExtra("Header0", intent.GetStringExtra("ContentName"));
                    transparent.PutExtra("Header1", intent.GetStringExtra("ContentChapterName") + " - " + intent.GetIntExtra("ContentId", 0).ToString());
                    transparent.PutExtra("Text1", intent.GetStringExtra("ArabicText"));
                    transparent.PutExtra("Text2", intent.GetStringExtra("EnglishText"));
                    transparent.PutExtra("Text3", intent.GetStringExtra("Meaning"));
                    // NewTask is needed to start an activity from a receiver's context. The
                    // CLOSE_SYSTEM_DIALOGS broadcast collapses the notification shade so the
                    // opened screen is not left behind it.
                    transparent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ExcludeFromRecents);
                    context.SendBroadcast(new Intent("android.intent.action.CLOSE_SYSTEM_DIALOGS"));
                    context.StartActivity(transparent);
                }
                else if (type == "Favorite")
                {
                    // IsFavorite is the favorite-row count as text, so "0" means not yet saved;
                    // any other value, including a missing extra, is treated as already saved.
                    if (intent.GetStringExtra("IsFavorite") == "0")
                    {
                        Database db_ = new Database();
                        // Single quotes are doubled so a quote inside the value stays within the
                        // SQL string literal; a missing extra becomes an empty string.
                        string favoriteId = (intent.GetStringExtra("FavoriteID") ?? string.Empty).Replace("'", "''");
                        string contentType = (intent.GetStringExtra("ContentType") ?? string.Empty).Replace("'", "''");
                        db_.ExecuteQuery("insert into favorite values ('" + favoriteId + "','" + contentType + "');");
                        MyToast.Show(context, "Added to favorites", ToastLength.Short);
                    }
                    else
                    {
                        MyToast.Show(context, "Already your favorite", ToastLength.Short);
                    }
                    // Id 0 is the id the hadith notification is posted with, so it is removed
                    // after either outcome.
                    notificationManager.Cancel(0);
                    notificationManager.Dispose();
                    notificationManager = null;
                    context.SendBroadcast(new Intent("android.intent.action.CLOSE_SYSTEM_DIALOGS"));
                }
                else if (type == "SharePrayer")
                {
                    // Sent by a prayer notification's Share button. The body and location are
                    // wrapped in <br/> breaks for the Transparent screen, and the Arabic and
                    // English slots are left empty.
                    Intent transparent = new Intent(context, typeof(Transparent));
                    transparent.PutExtra("Header0", intent.GetStringExtra("Header"));
                    transparent.PutExtra("Header1", intent.GetStringExtra("Date"));
                    transparent.PutExtra("Text1", string.Empty);
                    transparent.PutExtra("Text2", string.Empty);
                    transparent.PutExtra("Text3", "<br/> " + intent.GetStringExtra("Body") + " at " + intent.GetStringExtra("Location") + "<br/>");

                    transparent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ExcludeFromRecents);
                    context.SendBroadcast(new Intent("android.intent.action.CLOSE_SYSTEM_DIALOGS"));
                    context.StartActivity(transparent);
                }
                else
                {
                    // AlarmMills is the alarm's own time, used for the prayer time text and the
                    // notification's shown time; it is 0 when the extra is absent.
                    long milliseconds = intent.GetLongExtra("AlarmMills", 0);
                    Calendar calendar = Calendar.Instance;
                    Java.Lang.Class type_;
                    Intent notifyIntent;
                    string hadithText = string.Empty;
                    string name = string.Empty;
                    string title = string.Empty;
                    string NotificationId = string.Empty;
                    string channelName = string.Empty;
                    string notificationCategoryDescription = string.Empty;
                    string file = string.Empty;
                    Android.Net.Uri alarmSound = null;
                    List<HadithCore.ContentItem> dhContent = null;
                    string groupId = string.Empty;
                    string phTime = string.Empty;
                    string notificationChannelDescription = string.Empty;
                    // Each kind sets notifyIntent and type_: the activity opened on tap, and the
                    // class whose declared parents form its back stack.
                    if (type == "Prayer")
                    {
                        // Formats the alarm time in 12-hour form with an English AM/PM marker,
                        // e.g. "05:12 AM", for the body text.
                        Java.Util.Date dat = new Java.Util.Date(milliseconds);
                        phTime = new SimpleDateFormat("hh:mm aa", Locale.Us).Format(dat);
                        notifyIntent = new Intent(context, typeof(PrayerTime));
                        notifyIntent.PutExtra("notify", true);
                        type_ = Java.Lang.Class.FromType(typeof(PrayerTime));
                        // Calls SetNextAlarm with request code 666 before posting;
                        // OnBootNotificationAlertReciever makes the same call when prayer
                        // notifications are enabled.
                        Intializer intializer = new Intializer();
                        intializer.SetNextAlarm(context, 666);
                    }
                    else if (type == "ProfileSwitcherStart")
                    {
                        phTime = intent.GetStringExtra("Time");
                        Database dBase_ = new Database();
                        // Raises the silent-mode flag in setting 22, which
                        // OnRingerModeChangeReciever reads to push the ringer back to vibrate.
                        dBase_.ExecuteQuery("update settings set value = 1 where id = 22;");
                        notifyIntent = new Intent(context, typeof(Tools));
                        notifyIntent.PutExtra("notify", true);
                        type_ = Java.Lang.Class.FromType(typeof(Tools));
                    }
                    else
                    {
                        // Every other type is handled as a hadith alarm. One random hadith is
                        // loaded, and its fields are copied into the BookReader intent under
                        // "n"-prefixed keys.
                        dhContent = GetDailyHadith();
                        hadithText = dhContent[0].Meaning;
                        notifyIntent = new Intent(context, typeof(BookReader));
                        notifyIntent.PutExtra("notify", true);
                        notifyIntent.PutExtra("nArabicText", dhContent[0].ArabicText);
                        notifyIntent.PutExtra("nContentChapterName", dhContent[0].ContentChapterName);
                        notifyIntent.PutExtra("nContentID", dhContent[0].ContentID);
                        notifyIntent.PutExtra("nContentName", dhContent[0].ContentName);
                        notifyIntent.PutExtra("nContentType", dhContent[0].ContentType);
                        notifyIntent.PutExtra("nEnglishText", dhContent[0].EnglishText);
                        notifyIntent.PutExtra("nFavoriteID", dhContent[0].FavoriteID);
                        notifyIntent.PutExtra("nIsFavorite", dhContent[0].IsFavorite);
                        notifyIntent.PutExtra("nMeaning", dhContent[0].Meaning);
                        type_ = Java.Lang.Class.FromType(typeof(BookReader));
                        Intializer intializer = new Intializer();
                        // RequestCode "1" is the morning alarm and re-arms 08:00:00 under code 1;
                        // any other number re-arms 20:00:00 under code 2. A missing or non-numeric
                        // code throws into the outer catch before anything is posted.
                        if (int.Parse(intent.GetStringExtra("RequestCode")) == 1)
                        {
                            intializer.SetHadithAlarm(context, 08, 00, 00, 1);
                        }
                        else
                        {
                            intializer.SetHadithAlarm(context, 20, 00, 00, 2);
                        }
                        intializer = null;
                    }
                    // Each row holds: [0] the key matched against PrayerIndex or RequestCode; [1]
                    // the channel id; [2] the kind, also used as ticker and summary; [3] the
                    // title; [4] the channel name; [5] the channel group id, where "99" means no
                    // sound and no group; [6] the group name; [7] the raw sound resource id as
                    // text; [8] the body text. Keys repeat across kinds, so the kind in [2] is
                    // checked along with the key.
                    List<string[]> NotificationItems = new List<string[]>();
                    NotificationItems.Add(new string[] { "0", "FDP_1", "Prayer Time", "Fajir فجر", "Fajir فجر", "1", "Five Daily Prayers    صلاة الفريضة", Resource.Raw.Fajir.ToString(), "Fajir starts at " + phTime });
                    NotificationItems.Add(new string[] { "1", "DZT_1", "Prayer Time", "Sunrise زوال", "Sunrise زوال", "3", "Daily Zawal Times    وقت الزوال", Resource.Raw.sunrise.ToString(), "Sunrise starts at " + phTime + "\nDont prayer right now, it is zawal time" });
                    NotificationItems.Add(new string[] { "2", "DNP_1", "Prayer Time", "Ishraq اشراق", "Ishraq اشراق", "2", "Daily Nafl Prayers    نفل الصلاة", Resource.Raw.Ishraq.ToString(), "Ishraq starts at " + phTime + "\nNafl prayer with high reward" });
                    NotificationItems.Add(new string[] { "3", "DZT_2", "Prayer Time", "Mid Day زوال", "Mid Day زوال", "3", "Daily Zawal Times    وقت الزوال", Resource.Raw.Midday.ToString(), "Mid Day starts at " + phTime + "\nDont prayer right now, it is zawal time" });
                    NotificationItems.Add(new string[] { "4", "FDP_2", "Prayer Time", "Dhur ظهر", "Dhur ظهر", "1", "Five Daily Prayers    صلاة الفريضة", Resource.Raw.Dhuhr.ToString(), "Dhur starts at " + phTime });
                    NotificationItems.Add(new string[] { "5", "FDP_3", "Prayer Time", "Asr عصر", "Asr عصر", "1", "Five Daily Prayers    صلاة الفريضة", Resource.Raw.Asr.ToString(), "Asr starts at " + phTime });
                    NotificationItems.Add(new string[] { "6", "DZT_3", "Prayer Time", "Sunset زوال", "Sunset زوال", "3", "Daily Zawal Times    وقت الزوال", Resource.Raw.Sunset.ToString(), "Sunset starts at " + phTime + "\nDont prayer right now, it is zawal time" });
                    NotificationItems.Add(new string[] { "7", "FDP_4", "Prayer Time", "Maghrib مغرب", "Maghrib مغرب", "1", "Five Daily Prayers    صلاة الفريضة", Resource.Raw.Magrib.ToString(), "Maghrib starts at " + phTime });
                    NotificationItems.Add(new string[] { "8", "DNP_2", "Prayer Time", "Awwabin أوابين", "Awwabin أوابين", "2", "Daily Nafl Prayers    نفل الصلاة", Resource.Raw.Awwabin.ToString(), "Awwabin starts at " + phTime + "\nNafl prayer with high reward" });
                    NotificationItems.Add(new string[] { "9", "FDP_5", "Prayer Time", "Isha عشاء", "Isha عشاء", "1", "Five Daily Prayers    صلاة الفريضة", Resource.Raw.Isha.ToString(), "Isha starts at " + phTime });
                    NotificationItems.Add(new string[] { "10", "DNP_3", "Prayer Time", "Tahajud تهجد", "Tahajud تهجد", "2", "Daily Nafl Prayers    نفل الصلاة", Resource.Raw.Tahajjud.ToString(), "Tahajud starts at " + phTime + "\nNafl prayer with high reward" });
                    // The profile switch row has an empty sound file and group "99", so its
                    // channel is created without a sound.
                    NotificationItems.Add(new string[] { "0", "PS_1", "Profile Switch", "Silent Mode Active", "Profile Switch", "99", "Others", "", "Profile switched upto " + phTime });
                    NotificationItems.Add(new string[] { "1", "DH_1", "Daily Hadith", "Morning Hadith", "Morning Hadith", "4", "Daily Hadith    الحديث", Resource.Raw.MorningHadith.ToString(), hadithText });
                    NotificationItems.Add(new string[] { "2", "DH_2", "Daily Hadith", "Evening Hadith", "Evening Hadith", "4", "Daily Hadith    الحديث", Resource.Raw.EveningHadith.ToString(), hadithText });
                    // The loop has no break, but keys are unique within each kind, so at most one
                    // row matches. For example, type "Prayer" with PrayerIndex 4 picks FDP_2,
                    // titled "Dhur ظهر". With no match, every field stays an empty string; a
                    // missing PrayerIndex is read as -1 and matches nothing.
                    foreach (string[] NotificationItem in NotificationItems)
                    {
                        if (type == "Prayer" && NotificationItem[2] == "Prayer Time" && intent.GetIntExtra("PrayerIndex", -1).ToString() == NotificationItem[0])
                        {
                            NotificationId = NotificationItem[1];
                            name = NotificationItem[2];
                            title = NotificationItem[3];
                            channelName = NotificationItem[4];
                            groupId = NotificationItem[5];
                            notificationCategoryDescription = NotificationItem[6];
                            notificationChannelDescription = NotificationItem[8];
                            file = NotificationItem[7];

                        }
                        else if (type == "Hadith" && NotificationItem[2] == "Daily Hadith" && intent.GetStringExtra("RequestCode") == NotificationItem[0])
                        {
                            // Matched only for the exact type "Hadith", the value SetAlarm puts in
                            // its broadcasts; RequestCode "1" picks DH_1 and "2" picks DH_2.
                            NotificationId = NotificationItem[1];
                            name = NotificationItem[2];
                            title = NotificationItem[3];
                            channelName = NotificationItem[4];
                            groupId = NotificationItem[5];
                            notificationCategoryDescription = NotificationItem[6];
                            notificationChannelDescription = NotificationItem[8];
                            file = NotificationItem[7];

                        }
                        else if (type == "ProfileSwitcherStart" && NotificationItem[2] == "Profile Switch" && intent.GetStringExtra("RequestCode") == NotificationItem[0])
                        {
                            // RequestCode "0" picks PS_1; the delete intent below sends this same
                            // code.
                            NotificationId = NotificationItem[1];
                            name = NotificationItem[2];
                            title = NotificationItem[3];
                            channelName = NotificationItem[4];
                            groupId = NotificationItem[5];
                            notificationCategoryDescription = NotificationItem[6];
                            notificationChannelDescription = NotificationItem[8];
                            file = NotificationItem[7];
                        }
                    }

                    var builder = new NotificationCompat.Builder(context, channelId);
                    if (type == "ProfileSwitcherStart")
                    {
                        // The silent-mode notification is not auto-cancelled. Swiping it away
                        // fires the delete intent, which sends ProfileSwitcherStart again with the
                        // same Time and code "0". That posts the notification anew and sets
                        // setting 22 to 1 again.
                        builder.SetAutoCancel(false);
                        Intent silentModeEndIntent = new Intent(context, typeof(NotificationAlertReciever));
                        silentModeEndIntent.PutExtra("Type", type);
                        silentModeEndIntent.PutExtra("Time", phTime);
                        silentModeEndIntent.PutExtra("RequestCode", "0");
                        // Request code 789 with UpdateCurrent keeps a single delete PendingIntent
                        // whose extras are refreshed on each post.
                        PendingIntent silentModePendingIntent = PendingIntent.GetBroadcast(context, 789, silentModeEndIntent, PendingIntentFlags.UpdateCurrent);
                        builder.SetDeleteIntent(silentModePendingIntent);
                    }
                    else
                    {
                        builder.SetAutoCancel(true);
                    }

                    Java.Lang.Class cls2 = Java.Lang.Class.FromType(typeof(Activity1));

                    var bigTextStyle = new NotificationCompat.BigTextStyle();
                    bigTextStyle.BigText(notificationChannelDescription);
                    bigTextStyle.SetSummaryText(name);

                    // The back stack is the parents declared for type_ followed by the tap intent,
                    // so back navigation from the opened screen goes through those parents.
                    Android.Support.V4.App.TaskStackBuilder stackBuilder = Android.Support.V4.App.TaskStackBuilder.Create(context);
                    stackBuilder.AddParentStack(type_);
                    stackBuilder.AddNextIntent(notifyIntent);

                    var resultPendingIntent = stackBuilder.GetPendingIntent(0, (int)PendingIntentFlags.UpdateCurrent);
                    builder.SetContentIntent(resultPendingIntent);

                    builder.SetContentTitle(title);
                    builder.SetContentText(notificationChannelDescription);

                    // Lollipop and later get the dedicated small icon tinted with the YellowText
                    // colour; older versions show the launcher icon.
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                    {
                        builder.SetSmallIcon(Resource.Drawable.ic_action_small_icon);
                        builder.SetColor(ContextCompat.GetColor(context, Resource.Color.YellowText));
                    }
                    else
                    {
                        builder.SetSmallIcon(Resource.Drawable.ic_launcher);
                    }

                    builder.SetTicker(name);
                    builder.SetStyle(bigTextStyle);
                    builder.SetShowWhen(true);
                    // Shows AlarmMills as the notification's time, which is 0 when the extra was
                    // missing.
                    builder.SetWhen(milliseconds);
                    builder.SetCategory(NotificationCompat.CategoryAlarm);

                    // On Android O and later, a channel's sound, vibration, lights and group are
                    // fixed once it exists. They are set here only when no channel with the row's
                    // id exists yet; an existing channel is reused as is.
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                    {
                        NotificationChannel notificationChannel = notificationManager.GetNotificationChannel(NotificationId);
                        if (notificationChannel == null)
                        {
                            if (groupId != "99")
                            {
                                alarmSound = Android.Net.Uri.Parse("android.resource://" + context.PackageName + "/" + file);
                            }
                            notificationChannel = new NotificationChannel(NotificationId, channelName, NotificationImportance.Max)
                            {
                                LockscreenVisibility = NotificationVisibility.Public
                            };

                            AudioAttributes audioAttributes = new AudioAttributes.Builder()
                                                    .SetContentType(AudioContentType.Sonification)
                                                    .SetUsage(AudioUsageKind.Notification)
                                                    .Build();

                            // Vibration timings in milliseconds, alternating off and on, starting
                            // with a 100 ms wait before the first buzz.
                            long[] vp = new long[18] { 100, 200, 300, 400, 500, 400, 300, 200, 400, 100, 200, 300, 400, 500, 400, 300, 200, 400 };
                            notificationChannel.SetVibrationPattern(vp);
                            notificationChannel.EnableLights(true);
                            notificationChannel.LightColor = (int)Android.Graphics.Color.Green;
                            notificationChannel.SetShowBadge(true);
                            notificationChannel.SetBypassDnd(true);
                            if (alarmSound != null)   //not silent
                            {
                                notificationChannel.SetSound(alarmSound, audioAttributes);
                            }
                            // Channel groups are handled only on Android P and later here, and
                            // group "99" is never created or assigned.
                            if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                            {
                                NotificationChannelGroup notificationChannelGroup = notificationManager.GetNotificationChannelGroup(groupId);
                                if (notificationChannelGroup == null)
                                {
                                    if (groupId != "99")
                                    {
                                        notificationManager.CreateNotificationChannelGroup(new NotificationChannelGroup(groupId, notificationCategoryDescription));
                                    }
                                }
                                if (groupId != "99")
                                {
                                    notificationChannel.Group = groupId;
                                }
                            }
                            notificationManager.CreateNotificationChannel(notificationChannel);
                        }
                        // Posts on the row's channel id instead of the package-name channel given
                        // to the builder.
                        builder.SetChannelId(NotificationId);
                    }
                    else
                    {
                        // Before O there are no channels, so sound, vibration, priority and
                        // lock-screen visibility are set on each notification.
                        if (groupId != "99")
                        {
                            alarmSound = Android.Net.Uri.Parse("android.resource://" + context.PackageName + "/" + file);
                        }
                        builder.SetPriority(NotificationCompat.PriorityMax);
                        builder.SetVisibility(NotificationCompat.VisibilityPublic);
                        builder.SetVibrate(new long[] { 500, 200, 300, 800 });
                        if (alarmSound != null)//not silent
                        {
                            builder.SetSound(alarmSound);
                        }
                    }

                    //Only For Profile Switcher
                    if (name == "Profile Switch")
                    {
                        // Three buttons broadcast back to this receiver: Cancel
                        // (ProfileSwitcherEnd, code 555), +30 minutes (ProfileSwitcherExtended,
                        // code 800) and +60 minutes (ProfileSwitcherExtended, code 801).
                        // PendingIntent matching ignores extras, so the distinct request codes
                        // keep the two extend buttons from sharing one intent. CancelCurrent
                        // replaces any earlier intent so the fresh extras apply.
                        Intent intentSwitchMode = new Intent(context, typeof(NotificationAlertReciever));
                        intentSwitchMode.PutExtra("Type", "ProfileSwitcherExtended");
                        intentSwitchMode.PutExtra("Minutes", "30");
                        PendingIntent pendingIntentSwitchMode = PendingIntent.GetBroadcast(context, 800, intentSwitchMode, PendingIntentFlags.CancelCurrent);

                        Intent intentSwitchMode_1 = new Intent(context, typeof(NotificationAlertReciever));
                        intentSwitchMode_1.PutExtra("Type", "ProfileSwitcherExtended");
                        intentSwitchMode_1.PutExtra("Minutes", "60");
                        PendingIntent pendingIntentSwitchMode_1 = PendingIntent.GetBroadcast(context, 801, intentSwitchMode_1, PendingIntentFlags.CancelCurrent);

                        Intent intentSwitchMode_2 = new Intent(context, typeof(NotificationAlertReciever));
                        intentSwitchMode_2.PutExtra("Type", "ProfileSwitcherEnd");
                        PendingIntent pendingIntentSwitchMode_2 = PendingIntent.GetBroadcast(context, 555, intentSwitchMode_2, PendingIntentFlags.CancelCurrent);

                        builder.AddAction(0, "Cancel", pendingIntentSwitchMode_2);
                        builder.AddAction(0, "+30 " + "Minutes", pendingIntentSwitchMode);
                        builder.AddAction(0, "+60 " + "Minutes", pendingIntentSwitchMode_1);
                    }
                    else if (name == "Prayer Time")
                    {
                        // The Share action carries the title, body, today's short date and the
                        // location text from PraySettings 52, all fixed when the notification is
                        // posted.
                        Intent intentSwitchMode_2 = new Intent(context, typeof(NotificationAlertReciever));
                        intentSwitchMode_2.PutExtra("Type", "SharePrayer");
                        intentSwitchMode_2.PutExtra("Header", title);
                        intentSwitchMode_2.PutExtra("Body", notificationChannelDescription);
                        intentSwitchMode_2.PutExtra("Date", DateTime.Now.ToShortDateString());
                        Database db_ = new Database();
                        intentSwitchMode_2.PutExtra("Location", db_.GetStringQuery("Select value from PraySettings where id =52;"));
                        db_ = null;
                        PendingIntent pendingIntentSwitchMode_2 = PendingIntent.GetBroadcast(context, 1004, intentSwitchMode_2, PendingIntentFlags.CancelCurrent);
                        builder.AddAction(0, "Share", pendingIntentSwitchMode_2);
                    }
                    else if (name == "Daily Hadith")
                    {
                        // Share and Add to Favorite reuse the loaded hadith. The favorite values
                        // are sent as strings because the Favorite branch reads them with
                        // GetStringExtra.
                        Intent intentSwitchMode = new Intent(context, typeof(NotificationAlertReciever));
                        intentSwitchMode.PutExtra("Type", "Share");
                        intentSwitchMode.PutExtra("ArabicText", dhContent[0].ArabicText);
                        intentSwitchMode.PutExtra("EnglishText", dhContent[0].EnglishText);
                        intentSwitchMode.PutExtra("Meaning", dhContent[0].Meaning);
                        intentSwitchMode.PutExtra("ContentChapterName", dhContent[0].ContentChapterName);
                        intentSwitchMode.PutExtra("ContentName", dhContent[0].ContentName);
                        intentSwitchMode.PutExtra("ContentId", dhContent[0].ContentID);
                        PendingIntent pendingIntentSwitchMode = PendingIntent.GetBroadcast(context, 1002, intentSwitchMode, PendingIntentFlags.CancelCurrent);

                        Intent intentSwitchMode_1 = new Intent(context, typeof(NotificationAlertReciever));
                        intentSwitchMode_1.PutExtra("Type", "Favorite");
                        intentSwitchMode_1.PutExtra("ContentType", dhContent[0].ContentType.ToString());
                        intentSwitchMode_1.PutExtra("FavoriteID", dhContent[0].FavoriteID.ToString());
                        intentSwitchMode_1.PutExtra("IsFavorite", dhContent[0].IsFavorite.ToString());
                        PendingIntent pendingIntentSwitchMode_1 = PendingIntent.GetBroadcast(context, 1003, intentSwitchMode_1, PendingIntentFlags.CancelCurrent);

                        builder.AddAction(0, "Share", pendingIntentSwitchMode);
                        builder.AddAction(0, "Add to Favorite", pendingIntentSwitchMode_1);
                    }
                    // Notification ids are 1 for prayer, 0 for hadith and 2 for the silent-mode
                    // start. Each post replaces the earlier one of its kind, and the Favorite and
                    // ProfileSwitcherEnd branches cancel 0 and 2.
                    notificationManager.Notify(type == "Prayer" ? 1 : type == "Hadith" ? 0 : 2, builder.Build());
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported to the user as a long toast instead of propagating out
                // of the receiver.
                MyToast.Show(context, "ERROR: " + ex.Message, ToastLength.Long);
            }
        }

        /// <summary>
        /// Cancels the alarm whose PendingIntent targets this receiver class with the given request
        /// code. Extras are ignored when intents are compared, so this matches the extras-bearing
        /// intent SetAlarm creates for the same code.
        /// </summary>
        public void CancelAlarm(Context context, int requestCode)
        {
            Intent intent = new Intent(context, this.Class);
            PendingIntent sender = PendingIntent.GetBroadcast(context, requestCode, intent, 0);

            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.Cancel(sender);
        }

        /// <summary>
        /// Arms a daily repeating, device-waking broadcast to this receiver at the given time of
        /// day, tagged as a Hadith alarm with the request code. For example, called at 09:00 with
        /// 8:00:00, today's 08:00 has passed, so the first fire is tomorrow at 08:00 plus 1 ms;
        /// called at 07:00, it fires today at 08:00.
        /// </summary>
        public void SetAlarm(Context context, int notifyHour, int notifyMinutes, int notifySeconds, int requestCode)
        {
            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            Intent intent = new Intent(context, this.Class);
            // The extras go in before the PendingIntent is made: the receiver's daily hadith path
            // reads the type and the request code.
            intent.PutExtra("Type", "Hadith");
            intent.PutExtra("RequestCode", requestCode.ToString());
            // UpdateCurrent refreshes an existing PendingIntent for the same code, and setting an
            // alarm with an equal PendingIntent replaces the earlier alarm.
            PendingIntent sender = PendingIntent.GetBroadcast(context, requestCode, intent, PendingIntentFlags.UpdateCurrent);
            long nextNotifyTime = 0;
            Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
            Java.Util.Calendar calendarNow = Java.Util.Calendar.Instance;

            calendar.Set(CalendarField.HourOfDay, notifyHour);
            calendar.Set(CalendarField.Minute, notifyMinutes);
            calendar.Set(CalendarField.Second, notifySeconds);

            // A time equal to now also counts as past and moves to the next day.
            if (calendar.TimeInMillis <= calendarNow.TimeInMillis)
            {
                nextNotifyTime = calendar.TimeInMillis + (1000 * 60 * 60 * 24) + 1;
            }
            else
            {
                nextNotifyTime = calendar.TimeInMillis;
            }
            alarmManager.SetRepeating(AlarmType.RtcWakeup, nextNotifyTime, (long)AlarmManager.IntervalDay, sender);
        }
    }
}
