/*
 * Runs after the device boots and restores the app's alarms from stored settings, since Android
 * drops alarms on reboot. It reads every flag first. It then re-arms the morning and evening
 * hadith alarms whose Settings flags (15 and 16) are 1, and the prayer alarm when Prayer row 14 is
 * 1 and a location is set. The silent window in Settings 23 and 24 is re-armed if its end is still
 * ahead. A window that has ended is cleared and the ringer put back to normal, matching what the
 * notification receiver does in the same case.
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
    /// The filter routes BOOT_COMPLETED here; the action is checked again before any work.
    /// </summary>
    [BroadcastReceiver]
    [IntentFilter(new[] { "android.intent.action.BOOT_COMPLETED" })]
    class OnBootNotificationAlertReciever : BroadcastReceiver
    {
        public OnBootNotificationAlertReciever()
        { }

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action.Equals("android.intent.action.BOOT_COMPLETED"))
            {
                Database dBase = new Database();
                // Each query's first row is read directly, so these setting rows must exist; a
                // missing row throws, and nothing here catches it.
                int morningHadith = dBase.GetQuery<SingleInteger>("Select value as SingleValue from Settings where id =15;")[0].SingleValue;
                int eveningHadith = dBase.GetQuery<SingleInteger>("Select value as SingleValue from Settings where id =16;")[0].SingleValue;
                string strStartDate = dBase.GetQuery<SingleString>("Select value as SingleValue from Settings where id =23;")[0].SingleValue;
                string strEndDate = dBase.GetQuery<SingleString>("Select value as SingleValue from Settings where id =24;")[0].SingleValue;
                string latitude = dBase.GetQuery<SingleString>("select value as SingleValue from PraySettings where id =22;")[0].SingleValue;
                string longitude = dBase.GetQuery<SingleString>("select value as SingleValue from PraySettings where id =23;")[0].SingleValue;
                int notificationStatus = dBase.GetQuery<SingleInteger>("select value as SingleValue from Prayer where id =14;")[0].SingleValue;

                Intializer intializer = new Intializer();
                if (morningHadith == 1)
                {
                    // Morning runs at 08:00:00 under request code 1 and evening at 20:00:00 under
                    // code 2, the same times and codes the hadith notification uses when
                    // re-arming.
                    intializer.SetHadithAlarm(context, 8, 0, 0, 1);
                }
                if (eveningHadith == 1)
                {
                    intializer.SetHadithAlarm(context, 20, 0, 0, 2);
                }
                // The prayer chain restarts only when notifications are enabled and both
                // latitude and longitude hold something other than "0" or the "99999999" unset
                // marker.
                if (notificationStatus == 1 & latitude != "99999999" & longitude != "99999999" & latitude != "0" & longitude != "0")
                {
                    intializer.SetNextAlarm(context, 666);
                }
                if (strStartDate != "0" & strEndDate != "0")
                {
                    // Date parts come from setting 23 and time parts from setting 24; unlike the
                    // extend path, no minutes are added.
                    Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
                    Java.Util.Calendar calendarOld = Java.Util.Calendar.Instance;
                    calendar.Set(Java.Util.CalendarField.Year, int.Parse(strStartDate.Split('-')[0]));
                    calendar.Set(Java.Util.CalendarField.Month, int.Parse(strStartDate.Split('-')[1]));
                    calendar.Set(Java.Util.CalendarField.DayOfMonth, int.Parse(strStartDate.Split('-')[2]));
                    calendar.Set(Java.Util.CalendarField.HourOfDay, int.Parse(strEndDate.Split('-')[0]));
                    calendar.Set(Java.Util.CalendarField.Minute, int.Parse(strEndDate.Split('-')[1]));
                    calendar.Set(Java.Util.CalendarField.Second, int.Parse(strEndDate.Split('-')[2]));
                    // A future end is re-armed under request codes 888 and 777. An end already
                    // past means the window is over, so settings 22 to 24 are cleared and the
                    // ringer set to normal.
                    if (calendar.TimeInMillis > calendarOld.TimeInMillis)
                    {
                        intializer.SetProfileSwitchAlarm_new(context, calendar, 888);
                        intializer.SetProfileSwitchAlarm_new(context, calendar, 777);
                    }
                    else
                    {
                        dBase.ExecuteQuery("update settings set value = 0 where id = 22;");
                        dBase.ExecuteQuery("update settings set value = 0 where id = 23;");
                        dBase.ExecuteQuery("update settings set value = 0 where id = 24;");
                        AudioManager audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
                        audioManager.RingerMode = RingerMode.Normal;
                    }
                }
                intializer = null;
                dBase = null;
            }
        }
    }
}
