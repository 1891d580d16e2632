/*
 * Declares a broadcast receiver whose OnReceive is empty, so any broadcast delivered to it is
 * ignored.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CalraNia
{
    [BroadcastReceiver]
    public class OnBootCompleted : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
        }
    }
}
