/*
 * Keeps the phone out of normal ringing while silent mode is on. For each broadcast received, if
 * Settings 22 is 1 and the ringer is Normal, it switches to Vibrate and shows a short toast; other
 * ringer modes are left alone.
 */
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
    [BroadcastReceiver]
    class OnRingerModeChangeReciever : BroadcastReceiver
    {
        public OnRingerModeChangeReciever()
        { }

        public override void OnReceive(Context context, Intent intent)
        {
            Database dBase = new Database();
            
            if (dBase.GetQuery<SingleInteger>("Select value as SingleValue from Settings where id =22;")[0].SingleValue == 1)
            {
                AudioManager audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
                if (audioManager.RingerMode == RingerMode.Normal)
                {
                    // An exception while changing the ringer is ignored, and the toast is shown
                    // either way.
                    try
                    {
                        audioManager.RingerMode = RingerMode.Vibrate;
                    }
                    catch
                    {

                    }
                    MyToast.Show(context, "Silent mode is active", ToastLength.Short);
                }
            }
        }
    }
}
