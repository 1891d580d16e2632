// Stand-in for Java.Util / Java.Util.Concurrent / Java.Text of Mono.Android, with Java's behaviour
// (lazy lenient Calendar, 0-based months, zone offsets, SimpleDateFormat patterns) handed on to
// System.DateTime and TimeZoneInfo.
using System;
using System.Globalization;

namespace Java.Util
{
    public enum CalendarField { Era = 0, Year = 1, Month = 2, Date = 5, DayOfMonth = 5, DayOfWeek = 7, HourOfDay = 11, Minute = 12, Second = 13, Millisecond = 14 }

    public class Date : Java.Lang.Object
    {
        public long Time { get; set; }
        public Date() : this(Android.Device.NowMillis) { }
        public Date(long time) { Time = time; }
        public bool After(Date other) => Time > other.Time;
        public bool Before(Date other) => Time < other.Time;
        public override bool Equals(object other) => other is Date d && d.Time == Time;
        public override int GetHashCode() => Time.GetHashCode();
        internal DateTime Local(TimeZone zone) => zone.ToLocal(Time);
        /// <summary>
        /// Java's Date.toString also prints the zone between the time and the year; this pattern
        /// leaves it out.
        /// </summary>
        public override string ToString() => new Java.Text.SimpleDateFormat("EEE MMM dd HH:mm:ss yyyy", Locale.Us).Format(this);
    }

    public class Locale : Java.Lang.Object
    {
        public static Locale Us { get; } = new Locale();
        /// <summary>
        /// Always Us in this stub; Java's default locale follows the system.
        /// </summary>
        public static Locale Default => Us;
    }

    public class TimeZone : Java.Lang.Object
    {
        internal readonly TimeZoneInfo Info;
        public string ID { get; }
        TimeZone(TimeZoneInfo info, string id) { Info = info; ID = id; }

        public static TimeZone Default => new TimeZone(TimeZoneInfo.Local, TimeZoneInfo.Local.Id);
        public static TimeZone GetTimeZone(string id)
        {
            try { return new TimeZone(TimeZoneInfo.FindSystemTimeZoneById(id), id); }
            catch (Exception) { return new TimeZone(TimeZoneInfo.Utc, "GMT"); }
        }
        public static string[] GetAvailableIDs()
        {
            var zones = TimeZoneInfo.GetSystemTimeZones();
            var ids = new string[zones.Count];
            for (int i = 0; i < ids.Length; i++) ids[i] = zones[i].Id;
            return ids;
        }
        /// <summary>The standard offset from UTC, in milliseconds.</summary>
        public int RawOffset => (int)Info.BaseUtcOffset.TotalMilliseconds;
        /// <summary>The amount that daylight saving adds, in milliseconds, all year round for a zone
        /// that keeps it from today on; 0 for a zone that no longer does.</summary>
        public int DSTSavings
        {
            get
            {
                if (!Info.SupportsDaylightSavingTime) return 0;
                var now = DateTime.UtcNow;
                foreach (var rule in Info.GetAdjustmentRules())
                    if (now <= rule.DateEnd && rule.DaylightDelta != TimeSpan.Zero)
                        return (int)rule.DaylightDelta.TotalMilliseconds;
                return 0;
            }
        }

        internal DateTime ToLocal(long millis) =>
            TimeZoneInfo.ConvertTimeFromUtc(DateTime.UnixEpoch.AddMilliseconds(millis), Info);
        internal long ToMillis(DateTime local)
        {
            local = DateTime.SpecifyKind(local, DateTimeKind.Unspecified);
            while (Info.IsInvalidTime(local)) local = local.AddMinutes(30);
            return (long)(TimeZoneInfo.ConvertTimeToUtc(local, Info) - DateTime.UnixEpoch).TotalMilliseconds;
        }
    }

    /// <summary>Java's Calendar: fields set lazily and leniently, months from 0, the default zone.</summary>
    public class Calendar : Java.Lang.Object
    {
        public const int January = 0;
        public static readonly CalendarField Month = CalendarField.Month;

        readonly TimeZone zone = TimeZone.Default;
        // year, month (0-based), day, hour, minute, second, millisecond, as set (maybe out of range)
        readonly int[] fields = new int[7];

        Calendar() { TimeInMillis = Android.Device.NowMillis; }

        public static Calendar Instance => new Calendar();
        public static Calendar GetInstance(Locale locale) => new Calendar();

        /// <summary>
        /// Only these seven fields are stored, so Set on any other field, such as Era or DayOfWeek,
        /// throws ArgumentException, where Java accepts it; Get handles DayOfWeek before reaching
        /// here.
        /// </summary>
        static int Slot(CalendarField field) => field switch
        {
            CalendarField.Year => 0, CalendarField.Month => 1, CalendarField.DayOfMonth => 2,
            CalendarField.HourOfDay => 3, CalendarField.Minute => 4, CalendarField.Second => 5,
            CalendarField.Millisecond => 6, _ => throw new ArgumentException("field " + field)
        };

        DateTime Wall => new DateTime(fields[0], 1, 1).AddMonths(fields[1]).AddDays(fields[2] - 1)
            .AddHours(fields[3]).AddMinutes(fields[4]).AddSeconds(fields[5]).AddMilliseconds(fields[6]);

        void Load(DateTime t)
        {
            fields[0] = t.Year; fields[1] = t.Month - 1; fields[2] = t.Day;
            fields[3] = t.Hour; fields[4] = t.Minute; fields[5] = t.Second; fields[6] = t.Millisecond;
        }

        public void Set(CalendarField field, int value) { fields[Slot(field)] = value; }

        public int Get(CalendarField field)
        {
            TimeInMillis = TimeInMillis;   // normalise, as Java's complete() does
            if (field == CalendarField.DayOfWeek) return (int)Wall.DayOfWeek + 1;
            return fields[Slot(field)];
        }

        public void Add(CalendarField field, int amount)
        {
            var t = Wall;
            // Fields other than year, month, day and the time fields below leave the date
            // unchanged here; Java's add on DayOfWeek, for instance, moves the date by that many
            // days.
            t = field switch
            {
                CalendarField.Year => t.AddYears(amount),
                CalendarField.Month => t.AddMonths(amount),
                CalendarField.DayOfMonth => t.AddDays(amount),
                _ => t,
            };
            if (field == CalendarField.HourOfDay || field == CalendarField.Minute || field == CalendarField.Second || field == CalendarField.Millisecond)
            {
                long step = field switch { CalendarField.HourOfDay => 3600000L, CalendarField.Minute => 60000L, CalendarField.Second => 1000L, _ => 1L };
                TimeInMillis = TimeInMillis + step * amount;
                return;
            }
            Load(t);
        }

        /// <summary>
        /// Fields outside these five throw here, while Java answers for them too, Year for one.
        /// </summary>
        public int GetActualMaximum(CalendarField field)
        {
            var t = zone.ToLocal(TimeInMillis);
            return field switch
            {
                CalendarField.DayOfMonth => DateTime.DaysInMonth(t.Year, t.Month),
                CalendarField.Month => 11,
                CalendarField.HourOfDay => 23,
                CalendarField.Minute or CalendarField.Second => 59,
                _ => throw new ArgumentException("field " + field)
            };
        }

        public long TimeInMillis
        {
            get => zone.ToMillis(Wall);
            set => Load(zone.ToLocal(value));
        }

        public Date Time
        {
            get => new Date(TimeInMillis);
            set => TimeInMillis = value.Time;
        }

        public override string ToString() => Time.ToString();
    }
}

namespace Java.Util.Concurrent
{
    public class TimeUnit : Java.Lang.Object
    {
        readonly long millis;
        TimeUnit(long millis) { this.millis = millis; }
        public static TimeUnit Milliseconds { get; } = new TimeUnit(1);
        public static TimeUnit Hours { get; } = new TimeUnit(3600000);
        // Java truncates toward zero on conversion to a larger unit.
        public long ToMinutes(long d) => d * millis / 60000;
        /// <summary>
        /// A product past the range of long wraps around here, while Java's TimeUnit saturates at
        /// Long.MAX_VALUE or Long.MIN_VALUE.
        /// </summary>
        public long ToHours(long d) => d * millis / 3600000;
    }
}

namespace Java.Text
{
    using Java.Util;

    public class ParseException : Java.Lang.Exception
    {
        public ParseException(string message) : base(message) { }
    }

    public abstract class DateFormat : Java.Lang.Object
    {
        public abstract string Format(Date date);
        public abstract Date Parse(string text);
    }

    /// <summary>Java's SimpleDateFormat for the letters y M d H h m s S a E, in English, in the default zone.</summary>
    public class SimpleDateFormat : DateFormat
    {
        readonly string pattern;
        readonly string dotnet;
        public SimpleDateFormat(string pattern, Locale locale) { this.pattern = pattern; dotnet = Translate(pattern); }
        public SimpleDateFormat(string pattern) : this(pattern, Locale.Us) { }

        static string Translate(string p)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < p.Length;)
            {
                char c = p[i]; int n = 1;
                while (i + n < p.Length && p[i + n] == c) n++;
                switch (c)
                {
                    case 'a': sb.Append("tt"); break;
                    case 'E': sb.Append(n >= 4 ? "dddd" : "ddd"); break;
                    // Java's S is the millisecond count and 'f' is a fraction of a second, so they
                    // agree only for three letters: 123 ms prints 123 in Java but 1 here for a
                    // single S.
                    case 'S': sb.Append(new string('f', Math.Min(n, 7))); break;
                    case 'y': case 'M': case 'd': case 'H': case 'h': case 'm': case 's': sb.Append(c, n); break;
                    case '\'': sb.Append('\''); break;
                    case ' ': sb.Append(' ', n); break;
                    default:
                        if (char.IsLetter(c)) throw new ArgumentException("pattern letter " + c);
                        for (int k = 0; k < n; k++) sb.Append('\\').Append(c);
                        break;
                }
                i += n;
            }
            return sb.ToString();
        }

        public override string Format(Date date) =>
            date.Local(TimeZone.Default).ToString(dotnet, CultureInfo.InvariantCulture);

        /// <summary>
        /// Java's lenient parse: number fields of any width where no other number field stands
        /// beside them, am/pm in either case, out-of-range values rolled over (day 32 is the 1st
        /// of the next month, day 0 the last of the one before).
        /// </summary>
        public override Date Parse(string text)
        {
            var rx = new System.Text.StringBuilder(@"^\s*");
            var fields = new System.Collections.Generic.List<char>();
            bool Numeric(char c, int n) => "ydHhmsS".IndexOf(c) >= 0 || (c == 'M' && n <= 2);
            for (int i = 0; i < pattern.Length;)
            {
                char c = pattern[i]; int n = 1;
                while (i + n < pattern.Length && pattern[i + n] == c) n++;
                int next = i + n, nextN = 0;
                while (next + nextN < pattern.Length && pattern[next + nextN] == pattern[next]) nextN++;
                bool besideNumber = nextN > 0 && Numeric(pattern[next], nextN);
                if (Numeric(c, n)) { rx.Append(besideNumber ? @"(\d{" + n + "})" : @"(\d+)"); fields.Add(c); }
                else if (c == 'M') { rx.Append("([A-Za-z]+)"); fields.Add('N'); }
                else if (c == 'E') rx.Append("[A-Za-z]+");
                else if (c == 'a') { rx.Append("([AaPp][Mm])"); fields.Add('a'); }
                else if (c == ' ') rx.Append(@"\s+");
                else rx.Append(System.Text.RegularExpressions.Regex.Escape(new string(c, n)));
                i += n;
            }
            // The whole text must match here, while Java's parse stops after the pattern and
            // ignores any trailing text.
            var m = System.Text.RegularExpressions.Regex.Match(text ?? "", rx + @"\s*$");
            if (!m.Success) throw new ParseException("Unparseable date: \"" + text + "\"");
            int y = 1970, mo = 1, d = 1, hh = 0, h12 = -1, mi = 0, sec = 0, ms = 0;
            bool pm = false;
            for (int f = 0; f < fields.Count; f++)
            {
                var v = m.Groups[f + 1].Value;
                switch (fields[f])
                {
                    case 'y': y = int.Parse(v); break;
                    case 'M': mo = int.Parse(v); break;
                    case 'N': mo = DateTime.ParseExact(v.Length > 3 ? v : v.Substring(0, 1).ToUpper() + v.Substring(1).ToLower(), v.Length > 3 ? "MMMM" : "MMM", CultureInfo.InvariantCulture).Month; break;
                    case 'd': d = int.Parse(v); break;
                    case 'H': hh = int.Parse(v); break;
                    case 'h': h12 = int.Parse(v); break;
                    case 'm': mi = int.Parse(v); break;
                    case 's': sec = int.Parse(v); break;
                    case 'S': ms = int.Parse(v); break;
                    case 'a': pm = char.ToLowerInvariant(v[0]) == 'p'; break;
                }
            }
            if (h12 >= 0) hh = h12 % 12 + (pm ? 12 : 0);
            var t = new DateTime(y, 1, 1).AddMonths(mo - 1).AddDays(d - 1).AddHours(hh).AddMinutes(mi).AddSeconds(sec).AddMilliseconds(ms);
            return new Date(TimeZone.Default.ToMillis(t));
        }
    }
}
