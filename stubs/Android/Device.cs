// The Android device stand-in: the part of the system that runs the app (its UI thread, the
// activity stack, dialogs, broadcasts, alarms, notifications and system services).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android
{
    public static partial class Device
    {
        public static string PackageName { get; set; } = "com.calrania";
        public static Android.Media.RingerMode RingerMode { get; set; } = Android.Media.RingerMode.Normal;
        /// <summary>The media files played, in order.</summary>
        public static readonly List<string> Played = new List<string>();
        /// <summary>The toasts shown, in order.</summary>
        public static readonly List<string> Toasts = new List<string>();
        /// <summary>The intents handed to other apps (no other app is installed).</summary>
        public static readonly List<Intent> OtherApps = new List<Intent>();
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<Dialog> Dialogs = new List<Dialog>();
        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();

        public static Java.Lang.Object Service(string name)
        {
            if (services.TryGetValue(name, out var s)) return s;
            s = name switch
            {
                Context.AlarmService => new AlarmManager(),
                Context.AudioService => new Android.Media.AudioManager(),
                Context.NotificationService => new NotificationManager(),
                Context.LocationService => new Android.Locations.LocationManager(),
                Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                Context.ConnectivityService => new Android.Net.ConnectivityManager(),
                Context.VibratorService => new Android.OS.Vibrator(),
                Context.ClipboardService => new Android.Text.ClipboardManager(),
                _ => null,
            };
            if (s != null) services[name] = s;
            return s;
        }

        public static void ShowToast(string text) => Toasts.Add(text);
        /// <summary>The first text a view shows (a toast's custom view).</summary>
        public static string TextOf(View view) =>
            view is Android.Widget.TextView t ? t.Text : view is ViewGroup g ? g.ChildViews.Select(TextOf).FirstOrDefault(x => !string.IsNullOrEmpty(x)) : null;
    }
}
