// Stand-in for Android.Content (Context, Intent, receivers, resources, assets, packages) of
// Mono.Android. Where a call reaches the system it goes to the Device.
using System;
using System.Collections.Generic;
using System.IO;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm", AudioService = "audio", ClipboardService = "clipboard",
            ConnectivityService = "connectivity", InputMethodService = "input_method", LocationService = "location",
            NotificationService = "notification", VibratorService = "vibrator";

        public virtual Context ApplicationContext => Android.App.Application.Context;
        public virtual string PackageName => Device.PackageName;
        public virtual Res.Resources Resources => Res.Resources.System;
        public virtual Res.AssetManager Assets => Res.AssetManager.Instance;
        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
        public virtual PM.PackageManager PackageManager { get; } = new PM.PackageManager();
        /// <summary>
        /// Points at the host user's personal folder in this stub, shared by anything run there,
        /// whereas Android gives each app its own private files directory.
        /// </summary>
        public virtual Java.IO.File FilesDir => new Java.IO.File(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));

        public virtual void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual Java.Lang.Object GetSystemService(string name) => Device.Service(name);
        public string GetString(int resId) => Resources.GetString(resId);
        public virtual void SendBroadcast(Intent intent) => Device.SendBroadcast(intent);
        /// <summary>
        /// Always returns null in this stub, whereas Android returns the current sticky broadcast
        /// matching the filter, if there is one.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { Device.RegisterReceiver(receiver, filter); return null; }
        public void UnregisterReceiver(BroadcastReceiver receiver) => Device.UnregisterReceiver(receiver);
        public Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => new Res.TypedArray(set, attrs);
    }

    public class ContextWrapper : Context { }

    public class ComponentName : Java.Lang.Object
    {
        public string PackageName { get; }
        public string ClassName { get; }
        public ComponentName(string package, string className) { PackageName = package; ClassName = className; }
        public override string ToString() => PackageName + "/" + ClassName;
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1, NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000,
        ClearTop = 0x04000000, ExcludeFromRecents = 0x00800000, ClearTask = 0x8000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW", ActionSend = "android.intent.action.SEND",
            ActionSendMultiple = "android.intent.action.SEND_MULTIPLE", ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE",
            ActionChooser = "android.intent.action.CHOOSER",
            ExtraText = "android.intent.extra.TEXT", ExtraSubject = "android.intent.extra.SUBJECT",
            ExtraStream = "android.intent.extra.STREAM", ExtraEmail = "android.intent.extra.EMAIL",
            ExtraIntent = "android.intent.extra.INTENT", ExtraTitle = "android.intent.extra.TITLE";

        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public string Package { get; set; }
        public ActivityFlags Flags { get; set; }
        /// <summary>The class this intent names (an activity or receiver of the app), if any.</summary>
        public Type Component { get; set; }
        public ComponentName ComponentName { get; set; }

        public Intent() { }
        public Intent(Context context, Type type) { Component = type; }
        public Intent(Context context, Java.Lang.Class type) { Component = type.Type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Intent other)
        {
            Action = other.Action; Data = other.Data; Type = other.Type; Package = other.Package; Flags = other.Flags;
            Component = other.Component; ComponentName = other.ComponentName;
            foreach (var kv in other.Extras) Extras[kv.Key] = kv.Value is Intent i ? new Intent(i) : kv.Value;
        }

        Intent Put(string key, object value) { Extras[key] = value; return this; }
        public Intent PutExtra(string key, string value) => Put(key, value);
        public Intent PutExtra(string key, string[] value) => Put(key, value);
        public Intent PutExtra(string key, bool value) => Put(key, value);
        public Intent PutExtra(string key, int value) => Put(key, value);
        public Intent PutExtra(string key, long value) => Put(key, value);
        public Intent PutExtra(string key, Android.Net.Uri value) => Put(key, value);
        public Intent PutExtra(string key, Intent value) => Put(key, value);

        public object GetExtra(string key) => Extras.TryGetValue(key, out var v) ? v : null;
        public string GetStringExtra(string key) => GetExtra(key) as string;
        public int GetIntExtra(string key, int defaultValue) => GetExtra(key) is int v ? v : defaultValue;
        /// <summary>
        /// An int extra is also read as a long in this stub, whereas Android's getLongExtra gives
        /// the default for a value put as an int.
        /// </summary>
        public long GetLongExtra(string key, long defaultValue) => GetExtra(key) is long v ? v : GetExtra(key) is int i ? i : defaultValue;
        public bool GetBooleanExtra(string key, bool defaultValue) => GetExtra(key) is bool v ? v : defaultValue;

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetComponent(ComponentName name) { ComponentName = name; return this; }
        public Intent SetData(Android.Net.Uri uri) { Data = uri; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetDataAndType(Android.Net.Uri uri, string type) { Data = uri; Type = type; return this; }
        public Intent SetPackage(string package) { Package = package; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public static Intent CreateChooser(Intent target, string title) =>
            new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder("Intent {");
            if (Action != null) sb.Append(" act=").Append(Action);
            if (Data != null) sb.Append(" dat=").Append(Data);
            if (Type != null) sb.Append(" typ=").Append(Type);
            if (Package != null) sb.Append(" pkg=").Append(Package);
            if (ComponentName != null) sb.Append(" cmp=").Append(ComponentName);
            if (Component != null) sb.Append(" cmp=").Append(Component.Name);
            foreach (var kv in Extras)
                sb.Append(' ').Append(kv.Key).Append('=').Append(kv.Value is string[] a ? string.Join(",", a) : kv.Value is Intent i ? "(" + i + ")" : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture));
            return sb.Append(" }").ToString();
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        public readonly List<string> Actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { Actions.Add(action); }
        public void AddAction(string action) => Actions.Add(action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class IntentFilterAttribute : Attribute
    {
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public int Priority { get; set; }
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
    }

    public class ContentValues : Java.Lang.Object
    {
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public void Put(string key, string value) => Values[key] = value;
        public void Put(string key, bool value) => Values[key] = value;
        public void Put(string key, double value) => Values[key] = value;
    }

    /// <summary>No content provider is installed: inserts give no row, deletes remove nothing.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        public Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values) => null;
        public int Delete(Android.Net.Uri uri, string where, string[] args) => 0;
        /// <summary>
        /// Creates, or truncates, a host file at the URI's path in this stub, whereas Android opens
        /// content URIs through their content provider.
        /// </summary>
        public Stream OpenOutputStream(Android.Net.Uri uri) => File.Create(uri.Path);
    }

    public interface IDialogInterface { void Cancel(); void Dismiss(); }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    [Flags] public enum PackageInfoFlags { Activities = 1, MetaData = 128 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Java.Lang.Exception { public NameNotFoundException(string name) : base(name) { } }

        /// <summary>Only the app itself is installed on the device.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Device.PackageName) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName };
        }
    }
}
