// The Android device stand-in, console part: what a user sees (the screen printed as text) and
// does (one command a line: click, type, back, ...), as shared/DESIGN.md lists them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
    public static partial class Device
    {
        static int toastsShown, intentsShown;

        /// <summary>Every visible view, dialogs first (topmost first), list rows as their adapter makes them.</summary>
        public static IEnumerable<View> VisibleViews() => VisibleRoots().SelectMany(r => WalkWithRows(r));

        static IEnumerable<View> WalkWithRows(View v)
        {
            foreach (var view in Walk(v))
            {
                yield return view;
                if (view is ListView list)
                    for (int i = 0; i < list.Count; i++)
                        foreach (var r in WalkWithRows(list.GetChildAt(i))) yield return r;
            }
        }

        /// <summary>The N-th (from 1) visible view whose layout id is the name.</summary>
        public static View Find(string idName, int nth = 1) =>
            VisibleViews().Where(v => v.IdName == idName).Skip(nth - 1).FirstOrDefault();

        public static T Find<T>(string idName, int nth = 1) where T : View => Find(idName, nth) as T;

        /// <summary>A tap: the view's own click handlers, else its touch handlers, else the nearest clickable parent's.</summary>
        public static bool Click(View view)
        {
            for (var v = view; v != null; v = v.ParentGroup)
            {
                // A click handler on a view wins over its touch handler in this stub, whereas on
                // Android the OnTouchListener sees the touch first and, by consuming it, keeps the
                // click from firing.
                if (v is CompoundButton || v.HasClickHandler) return v.PerformClick();
                if (v.PerformTouch()) return true;
            }
            return false;
        }

        // ---- the screen

        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (var d in Dialogs.ToArray())
            {
                sb.AppendLine("[Dialog]");
                Print(sb, d.Content, 1);
            }
            var top = Top;
            if (top == null) sb.AppendLine("(no activity: the app is closed)");
            else
            {
                sb.AppendLine(top.GetType().Name);
                Print(sb, top.Content, 1);
            }
            return sb.ToString();
        }

        static void Print(StringBuilder sb, View v, int depth)
        {
            if (!Shown(v)) return;
            bool anonymousGroup = v is ViewGroup && !(v is AdapterView) && v.IdName == null;
            if (!anonymousGroup) sb.Append(' ', depth * 2).AppendLine(Describe(v));
            int inner = anonymousGroup ? depth : depth + 1;
            if (v is ListView list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    sb.Append(' ', inner * 2).AppendLine("row " + i);
                    Print(sb, list.GetChildAt(i), inner + 1);
                }
            }
            else if (v is ViewGroup g && !(v is AdapterView))
                foreach (var c in g.Children.ToArray()) Print(sb, c, inner);
        }

        static string Describe(View v)
        {
            var sb = new StringBuilder(v.GetType().Name);
            if (v.IdName != null) sb.Append('#').Append(v.IdName);
            if (v is TextView t) sb.Append(" \"").Append(t.Text.Replace("\n", "\\n")).Append('"');
            if (v is AbsSpinner s && s.Count > 0) sb.Append(" \"").Append(s.SelectedItem).Append('"');
            if (v is CompoundButton cb) sb.Append(cb.Checked ? " checked" : " unchecked");
            if (v is ProgressBar p) sb.Append(" progress ").Append(p.Progress).Append('/').Append(p.Max);
            if (v is ImageView iv && iv.ImageResource != 0) sb.Append(" [").Append(Resources.Name("Drawable", iv.ImageResource)).Append(']');
            if (!v.Enabled) sb.Append(" disabled");
            return sb.ToString();
        }

        /// <summary>The screen; app code that fails while drawing it (an adapter's GetView) is a crash, as on a phone.</summary>
        static string SafeScreen()
        {
            try { return Screen(); }
            catch (Exception e) { Crash(e); return ""; }
        }

        /// <summary>What came up since the last call: toasts shown and intents handed to other apps.</summary>
        public static string News()
        {
            var sb = new StringBuilder();
            for (; toastsShown < Toasts.Count; toastsShown++) sb.AppendLine("toast: " + Toasts[toastsShown]);
            for (; intentsShown < OtherApps.Count; intentsShown++) sb.AppendLine("intent: " + OtherApps[intentsShown]);
            return sb.ToString();
        }

        // ---- the commands

        static string Time(long millis) =>
            DateTimeOffset.FromUnixTimeMilliseconds(millis).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        static (string Name, int Nth) Target(string arg)
        {
            var parts = arg.Split('#');
            return (parts[0], parts.Length > 1 ? Num(parts[1]) : 1);
        }

        static double Degrees(string text) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : throw new ArgumentException("not a number: " + text);

        static int Num(string text) => int.TryParse(text, out int n) ? n : throw new ArgumentException("not a number: " + text);

        static View Need(string arg)
        {
            var (name, nth) = Target(arg);
            return Find(name, nth) ?? throw new ArgumentException("no visible view " + arg);
        }

        /// <summary>Carries out one command line; returns what it prints, or null for quit.</summary>
        public static string Command(string line) => OnUi(() => Act(line));

        static string Act(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            string arg(int i) => words.Length > i ? words[i] : throw new ArgumentException("usage: see the command list");
            var alarms = ((AlarmManager)Service(Context.AlarmService)).Alarms;
            var notes = ((NotificationManager)Service(Context.NotificationService)).Posted;
            switch (words[0])
            {
                case "quit": return null;
                case "screen": return "";
                case "click": if (!Click(Need(arg(1)))) return "nothing happens"; break;
                case "longclick": if (!Need(arg(1)).PerformLongClick()) return "nothing happens"; break;
                case "type": ((TextView)Need(arg(1))).Text = words.Length > 2 ? words[2] : ""; break;
                // Always sends ImeAction.Search, whatever ImeOptions the field has, whereas a
                // phone's keyboard sends the action the field names.
                case "enter": ((TextView)Need(arg(1))).PerformEditorAction(Android.Views.InputMethods.ImeAction.Search); break;
                case "check": ((CompoundButton)Need(arg(1))).PerformClick(); break;
                case "seek": ((SeekBar)Need(arg(1))).SetProgress(Num(arg(2)), true); break;
                case "item":
                {
                    var view = Need(arg(1));
                    int n = Num(arg(2));
                    if (view is ListView list)
                    {
                        if (n < 0 || n >= list.Count) throw new ArgumentException("no row " + n);
                        list.PerformItemClick(list.GetChildAt(n), n, list.GetItemIdAtPosition(n));
                    }
                    else if (view is AbsSpinner spinner)
                    {
                        if (n < 0 || n >= spinner.Count) throw new ArgumentException("no item " + n);
                        spinner.SetSelection(n);
                    }
                    else throw new ArgumentException(arg(1) + " is not a list");
                    break;
                }
                case "back": Back(); break;
                case "swipe":
                {
                    // a swipe from the screen's edge: the side menu behind that edge comes out
                    var menu = Walk(Top?.Content).OfType<SlidingMenuSharp.SlidingMenu>().FirstOrDefault() ?? throw new ArgumentException("no side menu here");
                    if (arg(1) != "right" && arg(1) != "left") throw new ArgumentException("usage: swipe right|left");
                    bool right = arg(1) == "right";
                    if (menu.IsMenuShowing && menu.IsSecondaryMenuShowing == right) menu.ShowContent();   // pushes the open menu back
                    else if (right) menu.ShowMenu();
                    else menu.ShowSecondaryMenu();
                    break;
                }
                case "location":
                    ((Android.Locations.LocationManager)Service(Context.LocationService)).Report(
                        Degrees(arg(1)), Degrees(arg(2)));
                    break;
                case "alarms":
                    return "clock " + Time(NowMillis) + "\n" + (alarms.Count == 0 ? "no alarms" : string.Join("\n", alarms.Select((a, i) =>
                        i + ": " + Time(a.TriggerAtMillis) + " " + a.Operation.Intent.Component?.Name + " code " + a.Operation.RequestCode
                        + (a.IntervalMillis > 0 ? " every " + a.IntervalMillis / 60000 + " min" : "") + " " + a.Operation.Intent)));
                case "fire":
                {
                    int n = Num(arg(1));
                    if (n < 0 || n >= alarms.Count) throw new ArgumentException("no alarm " + n);
                    Fire(alarms[n]);
                    break;
                }
                case "notifications":
                    return notes.Count == 0 ? "no notifications" : string.Join("\n", notes.Select(kv =>
                        kv.Key + ": \"" + kv.Value.Title + "\" \"" + kv.Value.Text?.Replace("\n", "\\n") + "\""
                        + (kv.Value.BigText != null ? " \"" + kv.Value.BigText.Replace("\n", "\\n") + "\"" : "")
                        + string.Concat(kv.Value.Actions.Select((a, i) => " [" + i + " " + a.Title + "]"))));
                case "notification":
                {
                    int id = Num(arg(1));
                    if (!notes.TryGetValue(id, out var n)) throw new ArgumentException("no notification " + id);
                    var pending = words.Length > 2 ? n.Actions[Num(words[2])].Intent : n.ContentIntent;
                    if (words.Length == 2 && n.AutoCancel) notes.Remove(id);
                    if (pending == null) return "nothing happens";
                    Send(pending);
                    break;
                }
                case "broadcast": SendBroadcast(new Intent(arg(1))); break;
                case "intents":
                    return OtherApps.Count == 0 ? "no intents" : string.Join("\n", OtherApps.Select((x, i) => i + ": " + x));
                default: throw new ArgumentException("unknown command: " + words[0]);
            }
            return "";
        }

        /// <summary>
        /// The start's loop: prints the screen, then takes one command a line until quit or the end
        /// of input. Between lines the app's UI thread keeps running.
        /// </summary>
        public static void Run(TextReader input, TextWriter output)
        {
            Log = m => output.WriteLine(m);
            var lines = new BlockingCollection<string>();
            var reader = new Thread(() => { string l; while ((l = input.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true };
            reader.Start();
            output.Write(SafeScreen() + News());
            while (true)
            {
                string line;
                while (!lines.TryTake(out line, 0))
                {
                    if (lines.IsCompleted) return;
                    Pump(50);
                }
                output.WriteLine("> " + line);
                string said;
                try { said = Command(line); }
                catch (Exception e) when (e is ArgumentException || e is InvalidCastException)
                {
                    output.WriteLine("error: " + e.Message);
                    continue;
                }
                catch (Exception e)
                {
                    Crash(e);   // thrown by the app's own handler
                    said = "";
                }
                if (said == null) return;
                if (said.Length > 0) output.WriteLine(said);
                Drain();
                output.Write(SafeScreen() + News());
            }
        }

        /// <summary>Lets the app run by itself for a while (timers tick, posted work runs).</summary>
        public static void Pump(int millis) => OnUi(() => { PumpQueue(millis); return 0; });

        static void PumpQueue(int millis)
        {
            long end = Now + millis;
            while (Now < end) Step(10);
        }
    }
}
