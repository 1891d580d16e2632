// The Android device stand-in, runtime part: one UI thread with its queue, the activity stack
// and its lifecycle, dialogs, broadcasts to receivers, pending intents and permissions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android
{
    public static partial class Device
    {
        static Thread uiThread;
        static readonly object gate = new object();
        // each action with the async method's context when it is that method coming back, else null
        static readonly Queue<(Action Run, UiContext From)> queue = new Queue<(Action, UiContext)>();
        // contexts with an async method of the app still running
        static readonly List<UiContext> awaiting = new List<UiContext>();
        static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> registered = new List<(BroadcastReceiver, IntentFilter)>();
        static long Now => Environment.TickCount64;

        // Marks the app's code: set while the UI thread runs it, it flows into the pool work,
        // timers and continuations that code starts, so a pool thread is counted while it runs them.
        static int appWorkers;
        [ThreadStatic] static bool countedWorker;
        static readonly AsyncLocal<bool> appCode = new AsyncLocal<bool>(change =>
        {
            if (!change.ThreadContextChanged || OnUiThread || change.CurrentValue == countedWorker) return;
            countedWorker = change.CurrentValue;
            Interlocked.Add(ref appWorkers, countedWorker ? 1 : -1);
        });

        /// <summary>The app's assembly: its activities, receivers and Resource class.</summary>
        public static Assembly App { get; private set; }

        /// <summary>
        /// Makes the folder the app's data folder (SpecialFolder.Personal): .NET takes it from
        /// XDG_DOCUMENTS_DIR, else from HOME/Documents, so both are pointed at it.
        /// </summary>
        public static void SetDataFolder(string path)
        {
            path = System.IO.Path.GetFullPath(path);
            System.IO.Directory.CreateDirectory(path);
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path, "Pictures"));   // the phone's own pictures folder
            Environment.SetEnvironmentVariable("HOME", path);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", path);
        }

        /// <summary>Starts the device on this thread, as the app's UI thread, for the app in the assembly.</summary>
        public static void Start(Assembly app)
        {
            App = app;
            uiThread = Thread.CurrentThread;
            lock (gate) { queue.Clear(); awaiting.Clear(); }
            Stack.Clear(); Dialogs.Clear(); Crashes.Clear(); Toasts.Clear(); OtherApps.Clear(); Played.Clear(); services.Clear(); registered.Clear();
            RingerMode = Android.Media.RingerMode.Normal;
            ClockOffset = 0;
            Resources = new ResourceTable(app);
            Layouts = new LayoutInflaterEngine(app);
            PackageName = AppManifest.Package() ?? PackageName;
            WebServices.Hook();
        }

        /// <summary>Starts the launcher activity ([Activity(MainLauncher = true)]) and runs the queue.</summary>
        public static Activity Launch()
        {
            var launcher = App.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true && typeof(Activity).IsAssignableFrom(t));
            StartActivity(Application.Context, new Intent(Application.Context, launcher), -1);
            Drain();
            return Top;
        }

        public static Activity Top => Stack.Count > 0 ? Stack[Stack.Count - 1] : null;
        public static bool OnUiThread => Thread.CurrentThread == uiThread;

        /// <summary>Runs app code as the UI thread does, each event in its own context: its awaits come back to the UI queue.</summary>
        public static T OnUi<T>(Func<T> work) => RunOnUi(work, new UiContext());

        static T RunOnUi<T>(Func<T> work, UiContext context)
        {
            var before = SynchronizationContext.Current;
            bool wasApp = appCode.Value;
            SynchronizationContext.SetSynchronizationContext(context);
            appCode.Value = true;
            try { return work(); }
            finally { appCode.Value = wasApp; SynchronizationContext.SetSynchronizationContext(before); }
        }

        /// <summary>One event's async methods: they count as work until done, unless they keep polling.</summary>
        sealed class UiContext : SynchronizationContext
        {
            int running, comebacks;
            /// <summary>Methods that have come back this often are polling for something from outside (a fix): waiting, not working.</summary>
            internal bool Polling => comebacks > 50;
            public override void Post(SendOrPostCallback d, object state) => Device.Post(() => { comebacks++; d(state); }, this);
            public override void Send(SendOrPostCallback d, object state) { if (OnUiThread) d(state); else Post(d, state); }
            public override void OperationStarted() { lock (gate) if (running++ == 0) awaiting.Add(this); }
            public override void OperationCompleted() { lock (gate) if (--running == 0) awaiting.Remove(this); }
            public override SynchronizationContext CreateCopy() => this;
        }

        public static void Post(Action action) => Post(action, null);

        static void Post(Action action, UiContext from)
        {
            lock (gate) { queue.Enqueue((action, from)); Monitor.PulseAll(gate); }
        }

        /// <summary>
        /// One turn of the UI thread: the next queued action, waited for up to waitMillis, then the
        /// spinners' new choices, as each layout pass reports them. True if the app did something.
        /// </summary>
        static bool Step(int waitMillis)
        {
            (Action Run, UiContext From) next;
            lock (gate)
            {
                if (queue.Count == 0) Monitor.Wait(gate, waitMillis);
                next = queue.Count > 0 ? queue.Dequeue() : default;
            }
            if (next.Run != null) RunApp(next.Run, next.From ?? new UiContext());
            return ReportSpinners() || (next.Run != null && next.From?.Polling != true);
        }

        /// <summary>Runs app code on the UI thread; what it throws is a crash.</summary>
        static void RunApp(Action action, UiContext context)
        {
            try { RunOnUi(() => { action(); return 0; }, context); }
            catch (Exception e) { Crash(e); }
        }
        public static void RunOnUiThread(Action action) { if (OnUiThread) action(); else Post(action); }

        /// <summary>
        /// Runs the UI queue until the app's own work is done: the queue, the pool work it started
        /// and its async methods (not those polling), then idleMillis with nothing new, as timers
        /// land. maxMillis only bounds an app that never settles.
        /// </summary>
        public static void Drain(int idleMillis = 250, int maxMillis = 60000) => OnUi(() => { DrainQueue(idleMillis, maxMillis); return 0; });

        static void DrainQueue(int idleMillis, int maxMillis)
        {
            long end = Now + maxMillis, idleSince = Now;
            while (Now < end)
            {
                if (Step(20) || AppWorking()) idleSince = Now;
                else if (Now - idleSince >= idleMillis) return;
            }
        }

        static bool AppWorking()
        {
            if (Volatile.Read(ref appWorkers) > 0 || ThreadPool.PendingWorkItemCount > 0) return true;
            lock (gate) return awaiting.Any(c => !c.Polling);
        }

        /// <summary>What the app threw on the UI thread: on a phone the app would close.</summary>
        public static readonly List<Exception> Crashes = new List<Exception>();
        static void Crash(Exception e)
        {
            Crashes.Add(e);
            Log?.Invoke("FATAL EXCEPTION: " + e.GetType().Name + ": " + e.Message);
        }
        /// <summary>Where the device writes what the system would log (crashes); the start sets it.</summary>
        public static Action<string> Log;

        static bool ReportSpinners()
        {
            bool any = false;
            foreach (var root in VisibleRoots())
                foreach (var spinner in Walk(root).OfType<Android.Widget.AbsSpinner>())
                {
                    int before = spinner.ReportedPosition;
                    spinner.ReportSelection();
                    any |= before != spinner.ReportedPosition;
                }
            return any;
        }

        internal static IEnumerable<View> VisibleRoots()
        {
            foreach (var d in Dialogs.ToArray()) if (d.Content != null) yield return d.Content;
            if (Top?.Content != null) yield return Top.Content;
        }

        /// <summary>Shown: visible, and not squeezed to no height or width by its layout parameters.</summary>
        internal static bool Shown(View v) => v != null && v.Visibility == ViewStates.Visible && v.LayoutParameters?.Height != 0 && v.LayoutParameters?.Width != 0;

        internal static IEnumerable<View> Walk(View v)
        {
            if (!Shown(v)) yield break;
            yield return v;
            if (v is ViewGroup g && !(v is Android.Widget.AdapterView))
                foreach (var c in g.Children.ToArray())
                    foreach (var d in Walk(c)) yield return d;
        }

        // ---- activities

        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            var type = intent.Component;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                Post(() => OtherApps.Add(intent));
                return;
            }
            var caller = from as Activity;
            Post(() =>
            {
                var activity = (Activity)Activator.CreateInstance(type, true);
                activity.Intent = new Intent(intent);
                activity.Caller = caller;
                activity.RequestCodeFromCaller = requestCode;
                var below = Top;
                Stack.Add(activity);
                below?.DoPause();
                activity.DoCreate(null);
                if (Stack.Contains(activity) && !activity.IsFinishing) { activity.DoStart(); activity.DoResume(); }
                if (below != null && Top != below) below.DoStop();
            });
        }

        internal static void Finish(Activity activity)
        {
            if (activity.IsFinishing) return;
            activity.IsFinishing = true;
            Post(() =>
            {
                if (!Stack.Contains(activity)) return;
                bool wasTop = Top == activity;
                if (wasTop) activity.DoPause();
                Stack.Remove(activity);
                foreach (var d in Dialogs.Where(d => d.Context == activity).ToArray()) Dialogs.Remove(d);
                activity.DoStop();
                activity.DoDestroy();
                var top = Top;
                if (wasTop && top != null)
                {
                    if (activity.RequestCodeFromCaller >= 0 && activity.Caller == top)
                        top.DoActivityResult(activity.RequestCodeFromCaller, (Result)activity.ResultCodeValue, activity.ResultData);
                    top.DoRestart(); top.DoStart(); top.DoResume();
                }
            });
        }

        internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode) =>
            Post(() => activity.OnRequestPermissionsResult(requestCode, permissions,
                permissions.Select(_ => Android.Content.PM.Permission.Granted).ToArray()));

        internal static void ShowDialog(Dialog dialog) { Dialogs.Remove(dialog); Dialogs.Insert(0, dialog); }
        internal static void CloseDialog(Dialog dialog) => Dialogs.Remove(dialog);

        /// <summary>The back key: the top dialog is cancelled when it may be, else the activity hears it.</summary>
        public static void Back()
        {
            var dialog = Dialogs.FirstOrDefault();
            if (dialog != null) { if (dialog.Cancelable) dialog.Cancel(); }
            else Top?.OnBackPressed();
        }

        // ---- broadcasts

        public static void SendBroadcast(Intent intent)
        {
            var copy = new Intent(intent);
            Post(() => Deliver(copy));
        }

        static void Deliver(Intent intent)
        {
            var context = Application.Context;
            if (intent.Component != null)
            {
                if (typeof(BroadcastReceiver).IsAssignableFrom(intent.Component))
                    ((BroadcastReceiver)Activator.CreateInstance(intent.Component, true)).OnReceive(context, intent);
                return;
            }
            foreach (var (receiver, filter) in registered.ToArray())
                if (filter.Actions.Contains(intent.Action)) receiver.OnReceive(context, intent);
            foreach (var type in App.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t)))
                if (type.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))
                    ((BroadcastReceiver)Activator.CreateInstance(type, true)).OnReceive(context, intent);
        }

        internal static void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => registered.Add((receiver, filter));
        internal static void UnregisterReceiver(BroadcastReceiver receiver) => registered.RemoveAll(r => r.Receiver == receiver);

        internal static void Send(PendingIntent pending)
        {
            if (pending.Activity) StartActivity(Application.Context, pending.Intent, -1);
            else SendBroadcast(pending.Intent);
        }

        /// <summary>How far the device's clock runs ahead of this machine's: time that passed waiting for alarms.</summary>
        public static long ClockOffset;
        /// <summary>The device's clock (Java's Calendar and Date read it), in Unix milliseconds.</summary>
        public static long NowMillis => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ClockOffset;

        /// <summary>
        /// Delivers an alarm: time passes until it is due (the device's clock moves on to it), then a
        /// one-time alarm is gone and a repeating one moves on by its interval.
        /// </summary>
        public static void Fire(AlarmManager.Alarm alarm)
        {
            if (alarm.TriggerAtMillis > NowMillis) ClockOffset += alarm.TriggerAtMillis - NowMillis;
            var manager = (AlarmManager)Service(Context.AlarmService);
            if (alarm.IntervalMillis > 0) alarm.TriggerAtMillis += alarm.IntervalMillis;
            else manager.Alarms.Remove(alarm);
            Send(alarm.Operation);
        }
    }
}
