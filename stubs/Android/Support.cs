// Stand-in for the Android Support Library v4 (Xamarin.Android.Support.*): fragments run by the
// Device, NotificationCompat building the device's notifications, ContextCompat and FileProvider.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    /// <summary>
    /// Runs fragments synchronously: a committed Replace clears the container and calls OnCreate,
    /// OnCreateView, OnActivityCreated, OnStart and OnResume at once, with no saved state. Hide and
    /// Show set visibility and call OnHiddenChanged. NotificationCompat.Builder drops the icon,
    /// colour, category, priority, vibration and visibility settings.
    /// </summary>
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
    }

    public class Fragment : Java.Lang.Object
    {
        public FragmentActivity Activity { get; internal set; }
        public bool IsHidden { get; internal set; }
        public Android.Views.View View { get; internal set; }
        public int ContainerId { get; internal set; }

        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);

        /// <summary>The fragment's start, as a transaction or a layout's &lt;fragment&gt; runs it.</summary>
        internal void Attach(FragmentActivity activity, ViewGroup container)
        {
            Activity = activity;
            OnCreate(null);
            View = OnCreateView(new LayoutInflater(activity), container, null);
            if (View != null && container != null) container.AddView(View);
            OnActivityCreated(null);
            OnStart();
            OnResume();
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager manager;
        public FragmentManager SupportFragmentManager => manager ??= new FragmentManager(this);
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        internal readonly List<Fragment> Fragments = new List<Fragment>();
        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(activity, this);
        public Fragment FindFragmentById(int id) => Fragments.FindLast(f => f.ContainerId == id || f.View?.Id == id);
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly FragmentManager manager;
        readonly List<Action> steps = new List<Action>();
        internal FragmentTransaction(FragmentActivity activity, FragmentManager manager) { this.activity = activity; this.manager = manager; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            steps.Add(() =>
            {
                var container = activity.FindViewById<ViewGroup>(containerViewId);
                manager.Fragments.RemoveAll(f => f.ContainerId == containerViewId);
                container?.RemoveAllViews();
                fragment.ContainerId = containerViewId;
                manager.Fragments.Add(fragment);
                fragment.Attach(activity, container);
            });
            return this;
        }
        public FragmentTransaction Hide(Fragment fragment) { steps.Add(() => SetHidden(fragment, true)); return this; }
        public FragmentTransaction Show(Fragment fragment) { steps.Add(() => SetHidden(fragment, false)); return this; }
        static void SetHidden(Fragment fragment, bool hidden)
        {
            if (fragment.IsHidden == hidden) return;
            fragment.IsHidden = hidden;
            if (fragment.View != null) fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            fragment.OnHiddenChanged(hidden);
        }
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        /// <summary>
        /// Steps run at once in order, where Android runs a commit later on the main thread. It
        /// returns 0 rather than a back-stack id or a negative number.
        /// </summary>
        public int Commit() { foreach (var s in steps) s(); steps.Clear(); return 0; }
    }

    public class TaskStackBuilder : Java.Lang.Object
    {
        Intent next;
        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder();
        public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass) => this;
        public TaskStackBuilder AddNextIntent(Intent intent) { next = intent; return this; }
        /// <summary>
        /// Only the last intent added is used, and AddParentStack adds nothing.
        /// </summary>
        public PendingIntent GetPendingIntent(int requestCode, int flags) => PendingIntent.GetActivity(null, requestCode, next, (PendingIntentFlags)flags);
    }

    public class NotificationCompat
    {
        public const string CategoryAlarm = "alarm";
        public const int PriorityMax = 2;
        public const int VisibilityPublic = 1;

        public abstract class Style : Java.Lang.Object { internal string Text; }

        public class BigTextStyle : Style
        {
            public BigTextStyle BigText(string text) { Text = text; return this; }
            public BigTextStyle SetSummaryText(string text) => this;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public Builder(Context context, string channelId) { n.ChannelId = channelId; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetTicker(string text) { n.Ticker = text; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetDeleteIntent(PendingIntent intent) { n.DeleteIntent = intent; return this; }
            public Builder AddAction(int icon, string title, PendingIntent intent) { n.Actions.Add(new Notification.Action { Icon = icon, Title = title, Intent = intent }); return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetStyle(Style style) { n.BigText = style?.Text; return this; }
            public Builder SetWhen(long when) { n.When = when; return this; }
            public Builder SetSound(Android.Net.Uri sound) { n.Sound = sound; return this; }
            public Builder SetChannelId(string id) { n.ChannelId = id; return this; }
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetColor(int argb) => this;
            public Builder SetCategory(string category) => this;
            public Builder SetPriority(int priority) => this;
            public Builder SetShowWhen(bool show) => this;
            public Builder SetVibrate(long[] pattern) => this;
            public Builder SetVisibility(int visibility) => this;
            public Notification Build() => n;
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
    }

    public static class FileProvider
    {
        /// <summary>A content URI for a file, under the authority that the manifest declares.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            if (authority != Device.PackageName + ".provider")
                throw new ArgumentException("Couldn't find meta-data for provider with authority " + authority);
            // Accepts only the package name plus ".provider" as authority. It always maps to
            // files/ plus the bare file name, ignoring the file's directory and the path
            // configuration Android reads from meta-data.
            return Android.Net.Uri.Parse("content://" + authority + "/files/" + file.Name);
        }
    }
}

namespace Android.Support.V4.View { /* only imported by the app */ public static class Marker { } }
namespace Android.Support.V4.Widget { /* only imported by the app */ public static class Marker { } }
namespace Android.Support.V4.Graphics.Drawable { /* only imported by the app */ public static class Marker { } }
