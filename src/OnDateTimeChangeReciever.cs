/*
 * Re-arms the app's alarms when the date changes or the user sets the clock. It reads the same
 * Settings, PraySettings and Prayer rows as the boot receiver and repeats its steps. The prayer
 * alarm goes first, when enabled with a set location, followed by the morning and evening hadith
 * alarms. Last comes the silent window, re-armed if its end is still ahead, or cleared with the
 * ringer reset otherwise.
 */
using System;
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

namespace CalraNia
{
    /// <summary>
    /// Both actions are registered in the filter and checked again before any work.
    /// </summary>
    [BroadcastReceiver]
    [IntentFilter(new[] { "android.intent.action.DATE_CHANGED", "android.intent.action.TIME_SET" })]
    class OnDateTimeChangeReciever : BroadcastReceiver
    {
        public OnDateTimeChangeReciever()
        { }

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action.Equals("android.intent.action.DATE_CHANGED") || intent.Action.Equals("android.intent.action.TIME_SET"))
            {
                Intializer intializer = new Intializer();
                Database dBase = new Database();
                // First rows are read directly, so a missing setting row throws; nothing in this
                // receiver catches it.
                int morningHadith = dBase.GetQuery<SingleInteger>("Select value as SingleValue from Settings where id =15;")[0].SingleValue;
                int eveningHadith = dBase.GetQuery<SingleInteger>("Select value as SingleValue from Settings where id =16;")[0].SingleValue;
                string strStartDate = dBase.GetQuery<SingleString>("Select value as SingleValue from Settings where id =23;")[0].SingleValue;
                string strEndDate = dBase.GetQuery<SingleString>("Select value as SingleValue from Settings where id =24;")[0].SingleValue;
                
                string latitude = dBase.GetQuery<SingleString>("select value as SingleValue from PraySettings where id =22;")[0].SingleValue;
                string longitude = dBase.GetQuery<SingleString>("select value as SingleValue from PraySettings where id =23;")[0].SingleValue;
                int notificationStatus = dBase.GetQuery<SingleInteger>("select value as SingleValue from Prayer where id =14;")[0].SingleValue;

                // Same gate as at boot: notifications enabled, and neither coordinate "0" or
                // "99999999".
                if (notificationStatus == 1 & latitude != "99999999" & longitude != "99999999" & latitude != "0" & longitude != "0")
                {
                    intializer.SetNextAlarm(context, 666);
                }
                if (morningHadith == 1)
                {
                    // Morning hadith at 08:00:00 under code 1 and evening at 20:00:00 under code
                    // 2, the same pairs used everywhere else these alarms are set.
                    intializer.SetHadithAlarm(context, 8, 0, 0, 1);
                }
                if (eveningHadith == 1)
                {
                    intializer.SetHadithAlarm(context, 20, 0, 0, 2);
                }
                if (strStartDate != "0" & strEndDate != "0")
                {
                    Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
                    Java.Util.Calendar calendarOld = Java.Util.Calendar.Instance;
                    // Date parts from setting 23 and time parts from setting 24, then compared
                    // against the current time under the new clock.
                    calendar.Set(Java.Util.CalendarField.Year, int.Parse(strStartDate.Split('-')[0]));
                    calendar.Set(Java.Util.CalendarField.Month, int.Parse(strStartDate.Split('-')[1]));
                    calendar.Set(Java.Util.CalendarField.DayOfMonth, int.Parse(strStartDate.Split('-')[2]));
                    calendar.Set(Java.Util.CalendarField.HourOfDay, int.Parse(strEndDate.Split('-')[0]));
                    calendar.Set(Java.Util.CalendarField.Minute, int.Parse(strEndDate.Split('-')[1]));
                    calendar.Set(Java.Util.CalendarField.Second, int.Parse(strEndDate.Split('-')[2]));
                    if (calendar.TimeInMillis > calendarOld.TimeInMillis)
                    {
                        intializer.SetProfileSwitchAlarm_new(context, calendar, 888);
                        intializer.SetProfileSwitchAlarm_new(context, calendar, 777);
                    }
                    else
                    {
                        // The window has ended. Settings 22 to 24 are cleared so
                        // OnRingerModeChangeReciever stops forcing vibrate, then the normal ringer
                        // is restored.
                        dBase.ExecuteQuery("update settings set value = 0 where id = 22;");
                        dBase.ExecuteQuery("update settings set value = 0 where id = 23;");
                        dBase.ExecuteQuery("update settings set value = 0 where id = 24;");
                        AudioManager audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
                        audioManager.RingerMode = RingerMode.Normal;
                    }
                }
                dBase = null;
                intializer = null;
            }
        }
    }
}
