/*
 * Checks the computed prayer times against an independent solar calculation and against settings
 * changes: Asr school, time format, a daylight-saving place and the Tahajjud time. The
 * PrayerTimeTests and TahajjudTests tests start with Karachi installed and rewrite PraySettings or
 * Prayer rows before asking Intializer for a day's list. JavaTimeTests needs no device and pins
 * down Java calendar and date-format behaviour: field rollover, zero-based months and 12-hour
 * parsing.
 */
using System.Globalization;
using Java.Util;
using Calendar = Java.Util.Calendar;

namespace CalraNia.Tests
{
    public class PrayerTimeTests : Phone
    {
        // Karachi, as the location setup stores it
        const double Lat = 24.86, Lng = 67.01, Zone = 5;

        public PrayerTimeTests() { InstallWithKarachi(); }

        static double Rad(double d) => d * Math.PI / 180;
        static double Deg(double r) => r * 180 / Math.PI;

        /// <summary>
        /// An independent reference (NOAA's solar equations): the local clock hour at which the sun
        /// is at the given altitude, morning or evening, and the solar noon.
        /// </summary>
        static (double Noon, Func<double, bool, double> At) Sun(DateTime day)
        {
            // g is the fractional year in radians, counting from 0 on 1 January; for 21 March
            // 2026, day 80, g = 2π/365*79 ≈ 1.36.
            double g = 2 * Math.PI / 365 * (day.DayOfYear - 1);
            // The series gives the equation of time in radians of a day; 229.18 is 1440/2π, which
            // turns it into minutes.
            double eqTime = 229.18 * (0.000075 + 0.001868 * Math.Cos(g) - 0.032077 * Math.Sin(g) - 0.014615 * Math.Cos(2 * g) - 0.040849 * Math.Sin(2 * g));
            // decl is the sun's declination in radians, from the same Fourier series in g.
            double decl = 0.006918 - 0.399912 * Math.Cos(g) + 0.070257 * Math.Sin(g) - 0.006758 * Math.Cos(2 * g) + 0.000907 * Math.Sin(2 * g) - 0.002697 * Math.Cos(3 * g) + 0.00148 * Math.Sin(3 * g);
            // Solar noon in local clock hours is 720 minutes, less 4 minutes per degree of east
            // longitude, less the equation of time, plus the zone. For Karachi, 720 - 268.04 =
            // 451.96 minutes, about 7.53 h UTC, which is near 12:32 local before eqTime.
            double noon = (720 - 4 * Lng - eqTime) / 60 + Zone;
            double At(double altitude, bool morning)
            {
                // Cosine of the hour angle from the altitude equation; for an altitude the sun
                // never reaches that day it falls outside [-1, 1] and Acos gives NaN.
                double cosH = (Math.Sin(Rad(altitude)) - Math.Sin(Rad(Lat)) * Math.Sin(decl)) / (Math.Cos(Rad(Lat)) * Math.Cos(decl));
                // Converts the hour angle from degrees to hours at 15 degrees per hour, which is
                // then subtracted from noon for the morning or added for the evening.
                double h = Deg(Math.Acos(cosH)) / 15;
                return morning ? noon - h : noon + h;
            }
            // For Asr the shadow equals factor times the object plus its noon shadow, so altitude
            // = atan(1/(factor + tan|lat - decl|)).
            double AsrAltitude(double factor) => Deg(Math.Atan(1 / (factor + Math.Tan(Math.Abs(Rad(Lat) - decl)))));
            // An altitude above 90 encodes an Asr shadow factor of alt - 90, always in the
            // afternoon: 91 means factor 1 and 92 means factor 2.
            return (noon, (alt, morning) => alt > 90 ? At(AsrAltitude(alt - 90), false) : At(alt, morning));
        }

        static double Hours(string text) =>
            DateTime.ParseExact(text, "h:mm tt", CultureInfo.InvariantCulture).TimeOfDay.TotalHours;

        [Fact]
        public void DayTimesMatchTheSunForKarachiMethod()
        {
            var list = new Intializer().GetPrayer(2026, 3, 21).GetPrayerList(2026, 3, 21);
            var times = list.ToDictionary(p => p.EnglishName, p => Hours(p.StartTime));
            var (noon, at) = Sun(new DateTime(2026, 3, 21));
            // Each time must lie within two minutes of the reference, compared in minutes.
            void Near(double expected, string name) => Assert.InRange(times[name] * 60, expected * 60 - 2, expected * 60 + 2);
            Near(at(-18, true), "Fajr");
            // -0.833 degrees is the usual sunrise and sunset altitude, allowing for refraction and
            // the sun's radius.
            Near(at(-0.833, true), "Sunrise");
            Near(noon, "Dhuhr");
            // 91 selects the factor-1 Asr, which the installed Karachi settings are expected to
            // give.
            Near(at(90 + 1, false), "Asr");
            Near(at(-0.833, false), "Maghrib");
            Near(at(-18, false), "Isha");
            Assert.Equal(11, list.Count);
            // PrayerIndex must run from 0 to 10 in list order.
            Assert.Equal(Enumerable.Range(0, 11), list.Select(p => p.PrayerIndex));
        }

        [Fact]
        public void HanafiAsrComesLater()
        {
            double Asr() => Hours(new Intializer().GetPrayer(2026, 3, 21).GetPrayerList(2026, 3, 21)[5].StartTime);
            double shafii = Asr();
            // Clearing every id-2 row and then flagging methodid 1 leaves the same rows that
            // choosing Hanafi on the settings screen leaves.
            new Database().ExecuteQuery("update Prayer set value = 0 where id = 2;");
            new Database().ExecuteQuery("update Prayer set value = 1 where id = 2 and methodid = 1;");
            double hanafi = Asr();
            // Hanafi Asr must come 30 to 120 minutes after Shafii and within two minutes of the
            // factor-2 reference (92).
            Assert.InRange((hanafi - shafii) * 60, 30, 120);
            Assert.InRange(hanafi * 60, Sun(new DateTime(2026, 3, 21)).At(92, false) * 60 - 2, Sun(new DateTime(2026, 3, 21)).At(92, false) * 60 + 2);
        }

        [Fact]
        public void EveryTimeFormatGivesTheSameStartTimes()
        {
            // StartTimeLong is compared in whole minutes, so the check does not depend on how the
            // StartTime text is formatted.
            long[] Starts() => new Intializer().GetPrayer(2026, 3, 21).GetPrayerList(2026, 3, 21).Select(p => p.StartTimeLong.TimeInMillis / 60000).ToArray();
            var twelveHour = Starts();
            foreach (int format in new[] { 0, 2, 3 })   // 24 hour, 12 hour with no suffix, decimal hours
            {
                // In SQLite, (methodid = ?) evaluates to 1 or 0, so only rows whose methodid
                // equals the format get the flag.
                new Database().ExecuteQuery("update Prayer set value = (methodid = ?) where id = 7;", format);
                Assert.Equal(twelveHour, Starts());
            }
        }

        [Fact]
        public void SummerDayOfADaylightSavingPlaceIsOnSummerTimeWithAllPrayers()
        {
            var db = new Database();
            // Moves the stored location to London with zone 0 and the Europe/London zone name,
            // while the expected times below are in summer time.
            foreach (var (id, value) in new (int, object)[] { (22, 51.5085), (23, -0.1257), (24, 0), (57, 0), (65, "Europe/London") })
                db.ExecuteQuery("update PraySettings set value = ? where id = ?;", value, id);
            var times = new Intializer().GetPrayer(2026, 6, 21).GetPrayerList(2026, 6, 21).ToDictionary(p => p.EnglishName, p => Hours(p.StartTime));
            Assert.InRange(times["Sunrise"] * 60, 4 * 60 + 41, 4 * 60 + 45);      // 4:43 BST
            Assert.InRange(times["Dhuhr"] * 60, 13 * 60, 13 * 60 + 4);            // 1:02 PM BST
            Assert.InRange(times["Mid Day"], times["Fajr"], times["Sunset"]);   // Fajr has no 18° dawn here: the night's portion
            // Tahajjud is shifted a day later, so it must fall after Isha and before the next
            // day's Fajr.
            Assert.InRange(times["Tahajjud"] + 24, times["Isha"], times["Fajr"] + 24);
        }
    }

    public class TahajjudTests : Phone
    {
        [Fact]
        public void TahajjudBeforeMidnightStaysOnTheNightAfterIsha()
        {
            InstallWithKarachi();
            var db = new Database();
            foreach (var (id, value) in new (int, object)[] { (22, 23.71), (23, 90.41), (24, 6), (57, 6), (65, "Asia/Dhaka") })
                db.ExecuteQuery("update PraySettings set value = ? where id = ?;", value, id);
            // 1 - methodid sets the row with methodid 0 to 1 and the row with methodid 1 to 0.
            db.ExecuteQuery("update Prayer set value = 1 - methodid where id = 56;");   // half of the night
            var list = new Intializer().GetPrayer(2026, 12, 10).GetPrayerList(2026, 12, 10);
            // The last entry must follow the one before it by more than zero and at most 12 hours,
            // so it stays on the same night.
            long gap = list[10].StartTimeLong.TimeInMillis - list[9].StartTimeLong.TimeInMillis;
            Assert.InRange(gap, 1, 12 * 3600000L);
        }
    }

    public class JavaTimeTests
    {
        [Fact]
        public void SettingDateFieldsInARowOnTheMonthEndDoesNotSpill()
        {
            var c = Calendar.Instance;
            c.Set(CalendarField.Year, 2026); c.Set(CalendarField.Month, 0); c.Set(CalendarField.DayOfMonth, 31);
            c.Set(CalendarField.HourOfDay, 10); c.Set(CalendarField.Minute, 0); c.Set(CalendarField.Second, 0);
            // The Get makes the calendar compute its fields; the Sets that follow then turn 31
            // January into 14 February without day 31 first spilling February into March.
            c.Get(CalendarField.Year);
            c.Set(CalendarField.Year, 2026); c.Set(CalendarField.Month, 1); c.Set(CalendarField.DayOfMonth, 14);
            Assert.Equal(1, c.Get(CalendarField.Month));
            Assert.Equal(14, c.Get(CalendarField.DayOfMonth));
        }

        [Fact]
        public void MinutesPastTheHourRollTheHourAndMonthsCountFromZero()
        {
            var c = Calendar.Instance;
            c.Set(CalendarField.Year, 2026); c.Set(CalendarField.Month, 11); c.Set(CalendarField.DayOfMonth, 31);
            // Adding 75 minutes at 23:00 on 31 December rolls over to 00:15 on 1 January 2027,
            // with the month reported as 0.
            c.Set(CalendarField.HourOfDay, 23); c.Set(CalendarField.Minute, 45 + 30);
            Assert.Equal(2027, c.Get(CalendarField.Year));
            Assert.Equal(0, c.Get(CalendarField.Month));
            Assert.Equal(1, c.Get(CalendarField.DayOfMonth));
            Assert.Equal(0, c.Get(CalendarField.HourOfDay));
            Assert.Equal(15, c.Get(CalendarField.Minute));
            // Going back one day from 1 January returns to December, month 11.
            c.Add(CalendarField.Date, -1);
            Assert.Equal(11, c.Get(CalendarField.Month));
        }

        [Fact]
        public void TwelveHourTimesParseLowerCaseAndFormatBack()
        {
            var f = new Java.Text.SimpleDateFormat("hh:mm aa", Locale.Us);
            // Lower-case pm parses under the US locale, and formatting writes it back as PM; the
            // 24-hour form shows the same instant as 19:05.
            var d = f.Parse("07:05 pm");
            Assert.Equal("07:05 PM", f.Format(d));
            Assert.Equal("19:05", new Java.Text.SimpleDateFormat("HH:mm", Locale.Us).Format(d));
        }
    }
}
