// Stand-in for Android.App of Mono.Android: activities and dialogs run by the Device, alarms,
// pending intents and notifications kept by it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Name { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public bool NoHistory { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class UsesPermissionAttribute : Attribute { public UsesPermissionAttribute(string name) { } }

    public class Application : ContextWrapper
    {
        /// <summary>The application's context: the one context of the app process.</summary>
        public static Context Context { get; } = new Application();
        public override Context ApplicationContext => this;
    }

    public class Activity : ContextWrapper
    {
        public Intent Intent { get; set; }
        public Application Application => (Application)Android.App.Application.Context;
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public Window Window { get; } = new Window();
        public bool IsFinishing { get; internal set; }
        internal View Content;
        internal int ResultCodeValue;
        internal Intent ResultData;
        internal int RequestCodeFromCaller = -1;
        internal Activity Caller;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnRestart() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }

        // the device's entry points into the lifecycle
        internal void DoCreate(Bundle b) => OnCreate(b);
        internal void DoStart() => OnStart();
        internal void DoResume() => OnResume();
        internal void DoPause() => OnPause();
        internal void DoStop() => OnStop();
        internal void DoRestart() => OnRestart();
        internal void DoDestroy() => OnDestroy();
        internal void DoActivityResult(int code, Result result, Intent data) => OnActivityResult(code, result, data);

        /// <summary>
        /// Always reports success in this stub, whatever the feature, whereas on Android the call
        /// returns false for a feature the window cannot provide.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures feature) => true;
        public void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));
        public void SetContentView(View view) { Content = view; }
        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);
        public View FindViewById(int id) => Content?.FindViewById<View>(id);
        public void Finish() => Device.Finish(this);
        public void SetResult(Result resultCode) => SetResult(resultCode, null);
        public void SetResult(Result resultCode, Intent data) { ResultCodeValue = (int)resultCode; ResultData = data; }
        public void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(this, intent, requestCode);
        public void StartActivityForResult(Type type, int requestCode) => StartActivityForResult(new Intent(this, type), requestCode);
        public void RunOnUiThread(Action action) => Device.RunOnUiThread(action);
        /// <summary>
        /// Every permission counts as granted in this stub, unlike Android, which reports Denied
        /// for a dangerous permission until the user grants it. The rationale check on the next
        /// line likewise always answers false.
        /// </summary>
        public Android.Content.PM.Permission CheckSelfPermission(string permission) => Android.Content.PM.Permission.Granted;
        public bool ShouldShowRequestPermissionRationale(string permission) => false;
        public void RequestPermissions(string[] permissions, int requestCode) => Device.RequestPermissions(this, permissions, requestCode);
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Context Context { get; }
        public Window Window { get; } = new Window();
        public LayoutInflater LayoutInflater => new LayoutInflater(Context);
        public bool Cancelable { get; private set; } = true;
        public bool IsShowing { get; internal set; }
        internal View Content;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;

        public Dialog(Context context) { Context = context; }
        public Dialog(Context context, int theme) { Context = context; }

        public bool RequestWindowFeature(int feature) => true;
        public void SetContentView(int layoutResID) { Content = LayoutInflater.Inflate(layoutResID, null); }
        public void SetContentView(View view) { Content = view; }
        public void SetCancelable(bool flag) { Cancelable = flag; }
        /// <summary>
        /// Ignored in this stub, whereas on Android it decides whether a touch outside the dialog
        /// cancels it.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }
        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);
        public void Show() { if (IsShowing) return; IsShowing = true; Device.ShowDialog(this); ShowEvent?.Invoke(this, EventArgs.Empty); }
        public void Dismiss() { if (!IsShowing) return; IsShowing = false; Device.CloseDialog(this); }
        public void Cancel() { bool was = IsShowing; Dismiss(); if (was) CancelEvent?.Invoke(this, EventArgs.Empty); }
    }

    public enum AlarmType { Rtc = 1, RtcWakeup = 0, ElapsedRealtime = 3, ElapsedRealtimeWakeup = 2 }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000, Immutable = 0x04000000 }

    /// <summary>A broadcast to be sent later: a copy of the intent, made when asked for.</summary>
    public class PendingIntent : Java.Lang.Object
    {
        public Intent Intent { get; }
        public int RequestCode { get; }
        internal bool Activity;
        internal PendingIntent(Intent intent, int requestCode) { Intent = intent; RequestCode = requestCode; }

        /// <summary>
        /// The flags are ignored here. NoCreate never yields null, and UpdateCurrent does not
        /// update an existing equal pending intent, as both do on Android. Each call also makes a
        /// fresh object, which the Equals override matches to earlier ones.
        /// </summary>
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new PendingIntent(new Intent(intent), requestCode);
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new PendingIntent(new Intent(intent), requestCode) { Activity = true };

        /// <summary>Two pending intents are the same when they name the same target and request code.</summary>
        public override bool Equals(object other) => other is PendingIntent p && p.RequestCode == RequestCode && p.Intent.Component == Intent.Component && p.Intent.Action == Intent.Action;
        public override int GetHashCode() => RequestCode;

        public void Send() => Device.Send(this);
        /// <summary>
        /// Does nothing in this stub, so the pending intent can still be sent afterwards, whereas
        /// on Android sending a cancelled pending intent fails.
        /// </summary>
        public void Cancel() { }
    }

    public class AlarmManager : Java.Lang.Object
    {
        public const long IntervalDay = 86400000L;

        public class Alarm
        {
            public long TriggerAtMillis;
            public long IntervalMillis;
            public PendingIntent Operation;
            public string Kind;
        }

        /// <summary>One alarm per target and request code, as Android keeps them.</summary>
        public readonly List<Alarm> Alarms = new List<Alarm>();

        void Put(string kind, long at, long interval, PendingIntent operation)
        {
            Cancel(operation);
            Alarms.Add(new Alarm { Kind = kind, TriggerAtMillis = at, IntervalMillis = interval, Operation = operation });
        }
        /// <summary>
        /// The alarm type is ignored by these setters, so every trigger time is kept as given,
        /// whereas Android reads ElapsedRealtime times as time since boot rather than wall-clock
        /// time.
        /// </summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) => Put("Set", triggerAtMillis, 0, operation);
        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Put("SetExact", triggerAtMillis, 0, operation);
        public void SetExactAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Put("SetExactAndAllowWhileIdle", triggerAtMillis, 0, operation);
        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Put("SetRepeating", triggerAtMillis, intervalMillis, operation);
        public void Cancel(PendingIntent operation) => Alarms.RemoveAll(a => a.Operation.Equals(operation));
    }

    public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }
    public enum NotificationVisibility { Secret = -1, Private = 0, Public = 1 }

    public class Notification : Java.Lang.Object
    {
        public class Action
        {
            public int Icon; public string Title; public PendingIntent Intent;
        }
        public string ChannelId;
        public string Title;
        public string Text;
        public string BigText;
        public string Ticker;
        public PendingIntent ContentIntent;
        public PendingIntent DeleteIntent;
        public readonly List<Action> Actions = new List<Action>();
        public bool AutoCancel;
        public long When;
        public Android.Net.Uri Sound;
    }

    public class NotificationChannelGroup : Java.Lang.Object
    {
        public string Id { get; }
        public string Name { get; }
        public NotificationChannelGroup(string id, string name) { Id = id; Name = name; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public NotificationVisibility LockscreenVisibility { get; set; }
        public int LightColor { get; set; }
        public string Group { get; set; }
        public Android.Net.Uri Sound { get; private set; }
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        /// <summary>
        /// The vibration pattern, lights, badge and do-not-disturb bypass are dropped in this stub,
        /// whereas Android keeps them as settings of the channel.
        /// </summary>
        public void SetVibrationPattern(long[] pattern) { }
        public void EnableLights(bool lights) { }
        public void SetShowBadge(bool showBadge) { }
        public void SetBypassDnd(bool bypass) { }
        public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes attributes) { Sound = sound; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        /// <summary>The posted notifications by id, in the order posted.</summary>
        public readonly SortedDictionary<int, Notification> Posted = new SortedDictionary<int, Notification>();
        public readonly Dictionary<string, NotificationChannel> Channels = new Dictionary<string, NotificationChannel>();
        public readonly Dictionary<string, NotificationChannelGroup> Groups = new Dictionary<string, NotificationChannelGroup>();

        public void Notify(int id, Notification notification) => Posted[id] = notification;
        public void Cancel(int id) => Posted.Remove(id);
        public void CreateNotificationChannel(NotificationChannel channel) => Channels[channel.Id] = channel;
        public void CreateNotificationChannelGroup(NotificationChannelGroup group) => Groups[group.Id] = group;
        public NotificationChannel GetNotificationChannel(string id) => Channels.TryGetValue(id, out var c) ? c : null;
        public NotificationChannelGroup GetNotificationChannelGroup(string id) => Groups.TryGetValue(id, out var g) ? g : null;
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Portrait = 1 }
    [Flags] public enum ConfigChanges { Orientation = 128, ScreenSize = 1024, KeyboardHidden = 32 }
}
