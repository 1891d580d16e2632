/*
 * Computes the daily Islamic prayer times for one place and date. It works them out from the sun's
 * position, or, when static mode is on, reads them from a StaticMethod row through Database.
 * Callers set location, time zone, method and minute offsets through the setters, then call
 * GetPrayerList or getDatePrayerTimes (month 1-based) or getPrayerTimes (month 0-based); these set
 * JDate, and GetPrayerList also sets MMDD, before computeDayTimes reads them. The computed path
 * refines estimates with two computeTimes passes, then runs adjustTimes, fixedAdjust and
 * adjustTimesFormat to fill eleven text slots: Fajr, Sunrise, Ishraq, Mid Day, Dhuhr, Asr, Sunset,
 * Maghrib, Awwabin, Isha, Tahajjud. GetPrayerList wraps those slots in Prayer objects with
 * Calendar start times, and GetNextPrayer and GetCurrentPrayer compare these with the clock,
 * reaching into the previous or next day around midnight.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Java.Text;
using Java.Util;
using Android.Util;
using System.Globalization;
using Calendar = Java.Util.Calendar;

namespace CalraNia
{
    /// <summary>
    /// Each instance carries one set of location and method settings, and every day computed
    /// overwrites its JDate and MMDD fields.
    /// </summary>
    public class PrayTimesV2
    {

        /// <summary>
        /// Method ids double as row indexes into methodParams; they run from 0 to 43 with no gaps,
        /// and the constructor fills a row for each.
        /// </summary>
        public static int Karachi = 0;
        public static int ISNA = 1;
        public static int MWL = 2;
        public static int Makkah = 3;
        public static int MCW = 4;
        public static int Algerian = 5;
        public static int Asia = 6;
        public static int Austria = 7;
        public static int Belgium = 8;
        public static int Canada = 9;
        public static int Czech = 10;
        public static int Egypt = 11;
        public static int FranceOrleans = 12;
        public static int FranceUOIOF = 13;
        public static int Germany = 14;
        public static int Indonesia = 15;
        public static int IraqSunni = 16;
        public static int Jafari = 17;
        public static int Jordan = 18;
        public static int Kazakhstan = 19;
        public static int Kuwait = 20;
        public static int Libya = 21;
        public static int Luxembourg = 22;
        public static int Malaysia = 23;
        public static int MalaysiaJAKIM = 24;
        public static int Maldives = 25;
        public static int Morocco = 26;
        public static int Oman = 27;
        public static int Muscat = 28;
        public static int Palestine = 29;
        public static int Israel = 30;
        public static int Qatar = 31;
        public static int Russia = 32;
        public static int SingaporeMUIS = 33;
        public static int Sudan = 34;
        public static int Switzerland = 35;
        public static int Syria = 36;
        public static int Tajikistan = 37;
        public static int Tunisia = 38;
        public static int Turkey = 39;
        public static int UAEDubai = 40;
        public static int UAE = 41;
        public static int UK = 42;
        public static int Custom = 43;

        /// <summary>
        /// One row of twelve numbers per method id, laid out as the constructor's comment
        /// describes; setCustomParams rewrites the first five entries of the Custom row.
        /// </summary>
        private double[][] methodParams;
        /// <summary>
        /// Asr juristic ids stored in asrJuristic; computeAsr receives 1 + id as the shadow factor,
        /// so Shafii waits for a shadow one object length longer than the noon shadow and Hanafi
        /// two lengths longer.
        /// </summary>
        public static int Shafii = 0;
        public static int Hanafi = 1;

        /// <summary>
        /// High-latitude modes read by nightPortion: None skips adjustHighLatTimes altogether,
        /// MidNight uses half the night, OneSeventh a seventh and AngleBased angle / 60 of it.
        /// </summary>
        public static int None = 0;
        public static int MidNight = 1;
        public static int OneSeventh = 2;
        public static int AngleBased = 3;

        /// <summary>
        /// In the computed path Time24 gives HH:mm, Time12 adds an am/pm suffix, Time12NS leaves it
        /// off and Floating writes raw fractional hours; the static path writes HH:mm for Time24
        /// and hh:mm tt for any other value.
        /// </summary>
        public static int Time24 = 0;
        public static int Time12 = 1;
        public static int Time12NS = 2;
        public static int Floating = 3;

        /// <summary>
        /// Eleven names in the same slot order as every times array here, so index i of a result
        /// array, of TimeNamesArabic and of SalahInfo all describe one entry; GetPrayerList copies
        /// them by that index.
        /// </summary>
        public static String[] TimeNamesEnglish = new String[] { "Fajr", "Sunrise", "Ishraq", "Mid Day",
            "Dhuhr", "Asr", "Sunset", "Maghrib", "Awwabin", "Isha", "Tahajjud" };

        public static String[] TimeNamesArabic = new String[] { "فجر", "زوال", "اشراق", "زوال",
            "ظهر", "عصر", "زوال", "مغرب", "أوابين", "عشاء", "تهجد" };

        /// <summary>
        /// Text that the 24 and 12 hour formatters return for a negative time.
        /// </summary>
        static String InvalidTime = "----";
        public static String[] SalahInfo = new String[]{
            "First obligatory prayer of the day, two rakat sunnat mokadda followed by two rakat fard",
            "Sunraise zawal time and no Prayer is allowed during this time which usually lasts around 20 minutes",
            "Nafl prayer, A person prayers between 2 and 12 units of prayers in multiples of 2",
            "Midday zawal time and no Prayer is allowed during this time",
            "Second obligatory prayer of the day, Four rakat sunnat mokadda followed by Four rakat fard, Two rakat sunnat mokadda and two rakat nafl(optional)",
            "Third obligatory prayer of the day, Four rakat sunnat ghair mokadda(optional) followed by four rakat fard",
            "Sunset zawal time and no Prayer is allowed during this time which usually lasts around 2-5 minutes",
            "Fourth obligatory prayer of the day, Three rakat fard followed by Two rakat sunnat mokadda and two rakat nafl(optional)",
            "Nafl prayer, One may perfom from 6 to maximum of 20 rakat nafl in sets of 2 units",
            "Last obligatory prayer of the day, Four rakat sunnat ghair mokadda (optional) followed by Four rakat fard, Two rakat sunnat mokadda, Two rakat nafl(optional), Three rakal wajib and Two rakat nafl (optional)",
            "Late night nafl prayer, The number of rakat prayed should be between 4 to 12 rakats, offered in even numbers, in units of two or four rakat each"};

        // --------------------- Global Variables --------------------
        private int calcMethod = 3; // caculation method
        private int asrJuristic; // Juristic method for Asr
        private int dhuhrMinutes;
        /// <summary>
        /// Defaults to MidNight, so high-latitude clamping runs unless setHighLatsMethod picks
        /// None.
        /// </summary>
        private int adjustHighLats = 1; // adjusting method for higher latitudes

        /// <summary>
        /// Defaults to Time12.
        /// </summary>
        private int timeFormat = 1; // time format
        private double lat, lng; // latitude / longitude
        /// <summary>
        /// Offset from UTC in hours, added to every computed time in adjustTimes; fractional zones
        /// such as 5.5 work because the shift is a double.
        /// </summary>
        public double timeZone; // time-zone
        /// <summary>
        /// Julian day of the requested date minus lng / 360, set by getDatePrayerTimes and
        /// GetPrayerList; the sun functions add a day fraction to it, so it must be set before
        /// computeDayTimes runs.
        /// </summary>
        private double JDate; // Julian date

        private int[] times;

        /// <summary>
        /// Minute offsets from the setters, divided by 60 where they are added to fractional hours
        /// and used directly as minutes in the static path. SunraiseDuration places Ishraq after
        /// sunrise, AwwabinMinutes places Awwabin after Maghrib, and in the computed path
        /// MagribMinutes and MagribMinutes2 both move Maghrib.
        /// </summary>
        double SunraiseDuration;
        double MagribMinutes;
        double AwwabinMinutes;
        double FajirMinutes;
        double DhurMinutes;
        double AsrMinutes;
        double MagribMinutes2;
        double IshaMinutes;

        /// <summary>
        /// Place names matched against the StaticMethod table when IsStatic is 1; computeDayTimes
        /// strips their spaces in place and calls Replace on each, so all must be set, non-null,
        /// before that path runs.
        /// </summary>
        string Country;
        string Name;
        string AdminName1;
        string AdminName2;
        string AdminName3;
        string AdminName4;
        string AdminName5;
        /// <summary>
        /// Set to 1 by setStaticMethod to try the database lookup first; any other value skips the
        /// lookup.
        /// </summary>
        int IsStatic = 0;
        /// <summary>
        /// Per-slot flags indexed by PrayerIndex and read only by GetNextPrayer, where 1 marks a
        /// prayer to consider; it needs an entry for each of the eleven slots.
        /// </summary>
        int[] Alarms;
        /// <summary>
        /// Month and day padded to two digits each, used by the static lookup; only GetPrayerList
        /// assigns it, so getDatePrayerTimes leaves the last value in place.
        /// </summary>
        string MMDD;
        /// <summary>
        /// 0 puts Tahajjud halfway through the night span, and any other value puts it two thirds
        /// of the way through.
        /// </summary>
        int TahajudJuristic = 0;
        /// <summary>
        /// Hours added to each stored time in the static path only; the computed path uses timeZone
        /// instead.
        /// </summary>
        double DaylightSaving = 0.0;
        /// <summary>
        /// Number of computeTimes passes in computeDayTimes; the first uses fixed default estimates
        /// and each later pass feeds back the previous results.
        /// </summary>
        int numIterations = 2;

        // ------------------------ Constructors --------------------------

        public PrayTimesV2()
        {
            times = new int[10];
            // One row per method id from 0 to 43; each row must keep twelve values because
            // fixedAdjust reads index 11.
            methodParams = new double[44][];

            // fajr angle, maghrib selector (0 = angle, 1 = minutes), maghrib value, isha selector (0 = angle, 1 = minutes), isha value,
            // tahajjud method, then minute offsets for fajr, sunrise, dhuhr, asr, maghrib and isha
            methodParams[Karachi] = new double[] { 18, 1, 2, 0, 18, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[ISNA] = new double[] { 15, 1, 2, 0, 15, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[MWL] = new double[] { 18, 1, 2, 0, 17, 0, 0, 0, 0, 0, 0, 0 };
            // Isha selector 1 with value 90 makes adjustTimes set Isha 90 minutes after sunset;
            // fixedAdjust then also adds this row's Maghrib offset, 0 here, to Isha.
            methodParams[Makkah] = new double[] { 18.5, 1, 2, 1, 90, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[MCW] = new double[] { 18, 1, 2, 0, 18, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Algerian] = new double[] { 18, 1, 3, 0, 17, 0, 0, 0, 0, 0, 3, 0 };
            methodParams[Asia] = new double[] { 20, 1, 2, 0, 18, 0, 1, 0, 1, 2, 2, 0 };
            methodParams[Austria] = new double[] { 18, 1, 2, 0, 17, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Belgium] = new double[] { 18, 1, 2, 0, 18, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Canada] = new double[] { 15, 1, 2, 0, 15, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Czech] = new double[] { 12.04, 1, 2, 0, 12.04, 0, 0, 0, 5, 0, 0, 0 };
            methodParams[Egypt] = new double[] { 19.5, 1, 2, 0, 17.5, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[FranceOrleans] = new double[] { 15, 1, 2, 0, 12.34, 0, 0, 0, 5, 0, 0, 0 };
            methodParams[FranceUOIOF] = new double[] { 12, 1, 2, 0, 12, 0, -5, 0, 5, 0, 4, 5 };
            methodParams[Germany] = new double[] { 18, 1, 2, 0, 17, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[IraqSunni] = new double[] { 18, 1, 2, 0, 17, 0, 0, 0, 5, 3, 2, 0 };
            // Maghrib selector 0 makes Maghrib the moment the sun is 4 degrees below the horizon
            // instead of a minute offset, and the sixth value 1 makes GetAdditionalPrayers measure
            // Tahajjud from sunset to sunrise.
            methodParams[Jafari] = new double[] { 16, 0, 4, 0, 14, 1, 0, 0, 0, 0, 0, 0 };
            methodParams[Jordan] = new double[] { 18.12, 1, 2, 0, 17.975, 0, 0, 0, 0, 0, 1, 0 };
            // Maghrib in angle mode with angle 0 is the moment the sun's centre is at the horizon,
            // slightly later than the 0.833 degree sunset.
            methodParams[Kazakhstan] = new double[] { 14.97, 0, 0, 0, 14.96, 0, 0, 0, 4.5, 5.5, 0, 0 };
            methodParams[Kuwait] = new double[] { 18, 1, 2, 0, 17.5, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Libya] = new double[] { 17.72, 1, 2, 0, 17.43, 0, -3.89, -1, 4, 0, 0, 3.18 };
            methodParams[Luxembourg] = new double[] { 18, 1, 2, 0, 17, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Malaysia] = new double[] { 20, 1, 2, 0, 18.46, 0, 0, 0, 3, 2, 1, 0 };
            methodParams[MalaysiaJAKIM] = new double[] { 20, 1, 2, 0, 18, 0, 0, 0, 1, 0, 0, 0 };
            methodParams[Indonesia] = new double[] { 20, 1, 2, 0, 18, 0, 2, -2, 2, 2, 2, 2 };
            methodParams[Maldives] = new double[] { 19, 1, 2, 0, 19, 0, 0, -1, 4, 1, 1, 1 };
            methodParams[Morocco] = new double[] { 19.09, 1, 2, 0, 17, 0, 0, -2, 5, 0, 3, 0 };
            methodParams[Muscat] = new double[] { 17.74, 1, 2, 0, 18.229, 0, 0, 1, 6, 6, 6, 0 };
            methodParams[Oman] = new double[] { 18, 1, 5, 0, 18, 0, 0, 0, 5, 5, 0, 1 };
            methodParams[Palestine] = new double[] { 20.11, 1, 2, 0, 17.9, 0, 0, -10, 0, 0, 8, 0 };
            methodParams[Israel] = new double[] { 20.11, 1, 2, 0, 17.9, 0, 0, -5, 0, 0, 4, 0 };
            methodParams[Qatar] = new double[] { 18, 1, 2, 1, 90, 0, 0, 0, 0, 0, 2, 0 };
            methodParams[Russia] = new double[] { 9.025, 1, 2, 0, 9.018, 0, 0, 0, 1, 1, 1, 0 };
            methodParams[SingaporeMUIS] = new double[] { 20, 1, 2, 0, 18, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Sudan] = new double[] { 18.12, 1, 2, 0, 17.88, 0, 0, 0, 3, 0, -1, 0 };
            methodParams[Switzerland] = new double[] { 17.879, 1, 2, 1, 100, 0, 0, -1, 0, 0, 1, 0 };
            methodParams[Syria] = new double[] { 19.5, 1, 2, 0, 17.5, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Tajikistan] = new double[] { 18, 1, 2, 0, 18, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Tunisia] = new double[] { 18, 1, 2, 0, 18, 0, -1, 0, 7, 0, 3, 1 };
            methodParams[Turkey] = new double[] { 18, 1, 2, 0, 16.93, 0, 0, -6, 6, 4, 5, 0 };
            methodParams[UAEDubai] = new double[] { 19.5, 1, 2, 1, 90, 0, 0, 0, 0, 0, 0, 0 };
            // Offsets may be fractional: Sunrise moves by -3.5 minutes, that is -3.5 / 60 hours in
            // fixedAdjust.
            methodParams[UAE] = new double[] { 18, 1, 2, 0, 18, 0, -1, -3.5, 2.5, 0.5, 2.5, 0.5 };
            methodParams[UK] = new double[] { 18, 1, 2, 0, 17, 0, 0, 0, 0, 0, 0, 0 };
            methodParams[Custom] = new double[] { 18, 1, 2, 0, 17, 0, 0, 0, 0, 0, 0, 0 };
        }

        public void setTahajudJuristic(int tahajudjuristic)
        {
            this.TahajudJuristic = tahajudjuristic;
        }

        public void setDaylightSaving(double daylightsaving)
        {
            this.DaylightSaving = daylightsaving;
        }

        public void setCountry(String country)
        {
            this.Country = country;
        }
        public void setName(String name)
        {
            this.Name = name;
        }
        public void setAdminName1(String adminname1)
        {
            this.AdminName1 = adminname1;
        }
        public void setAdminName2(String adminname2)
        {
            this.AdminName2 = adminname2;
        }

        public void setAdminName3(String adminname3)
        {
            this.AdminName3 = adminname3;
        }

        public void setAdminName4(String adminname4)
        {
            this.AdminName4 = adminname4;
        }

        public void setAdminName5(String adminname5)
        {
            this.AdminName5 = adminname5;
        }

        /// <summary>
        /// Pass 1 to make computeDayTimes query the StaticMethod table before computing.
        /// </summary>
        public void setStaticMethod(int flag)
        {
            this.IsStatic = flag;
        }
        public void setAlarms(int[] alarms)
        {
            this.Alarms = alarms;
        }
        public void setLatitude(double lat)
        {
            this.lat = lat;
        }
        public void setLongitude(double lng)
        {
            this.lng = lng;
        }

        public void setTimezone(double tz)
        {
            timeZone = tz;
        }

        /// <summary>
        /// Minutes from sunrise to Ishraq, kept as a double for the hour arithmetic.
        /// </summary>
        public void setSunRaiseDurationMinutes(int minutes)
        {
            SunraiseDuration = minutes;
        }
        public void setAwwabinMinutes(int minutes)
        {
            AwwabinMinutes = minutes;
        }
        public void setMaghribMinutes(int minutes)
        {
            MagribMinutes = minutes;
        }

        // return prayer times for a given date
        public String[] getPrayerTimes(int year, int month, int day)
        {

            //  MonthIndex starts with  zero-based which means January is 0 .. so add month by 1
            return getDatePrayerTimes(year, month + 1, day);
        }


        //  set the calculation method
        public void setCalcMethod(int methodID)
        {
            // No range check is made: the id must lie in 0..43, or the later methodParams reads
            // throw IndexOutOfRangeException.
            calcMethod = methodID;
        }

        // set the juristic method for Asr
        public void setAsrMethod(int methodID)
        {
            // Only 0 (Shafii) and 1 (Hanafi) are accepted; any other value leaves the current
            // setting as it is.
            if (methodID < 0 || methodID > 1)
                return;

            asrJuristic = methodID;
        }
        //  set the angle for calculating Fajr
        public void setFajrAngle(double angle)
        {
            // Each angle setter passes -1 for the entries to keep, so setCustomParams copies those
            // from the current method; the angle is cast to int before it is stored.
            setCustomParams(new int[] { (int)angle, -1, -1, -1, -1 });
        }

        //  set the angle for calculating Maghrib
        public void setMaghribAngle(double angle)
        {
            // Selector 0 in slot 1 switches Maghrib to angle mode, with the angle in slot 2.
            setCustomParams(new int[] { -1, 0, (int)angle, -1, -1 });
        }

        //  set the angle for calculating Isha
        public void setIshaAngle(double angle)
        {
            // Selector 0 in slot 3 switches Isha to angle mode, with the angle in slot 4.
            setCustomParams(new int[] { -1, -1, -1, 0, (int)angle });
        }

        public void setFajirMinutes(double minutes)
        {
            FajirMinutes = minutes;
        }
        public void setDhuhrMinutes(int minutes)
        {
            DhurMinutes = minutes;
        }
        public void setAsrMinutes(int minutes)
        {
            AsrMinutes = minutes;
        }
        public void setMagribMinutes2(int minutes)
        {
            MagribMinutes2 = minutes;
        }
        /// <summary>
        /// Minutes added to Isha after it is found, in both paths; unlike setIshaMinutes it leaves
        /// the Isha rule unchanged.
        /// </summary>
        public void SetIshaDelayMinutes(int minutes)
        {
            IshaMinutes = minutes;
        }
        public void setIshaMinutes(int minutes)
        {
            // Switches Isha to minutes mode through the Custom row, so Isha becomes this many
            // minutes after sunset.
            setCustomParams(new int[] { -1, -1, -1, 1, minutes });
        }
        public void setCustomParams(int[] param)
        {
            // Entries 0 to 4 are the Fajr angle and the Maghrib and Isha selectors and values;
            // entries 5 to 11 of Custom keep their own values, and param needs at least five
            // elements. From Karachi, setIshaMinutes(90) gives Custom entries 18, 1, 2, 1, 90.
            for (int i = 0; i < 5; i++)
            {
                if (param[i] == -1)
                {
                    methodParams[Custom][i] = methodParams[calcMethod][i];
                }
                else
                {
                    methodParams[Custom][i] = param[i];
                }
            }
            // Switching to Custom is what puts the change into effect; later calls build on it
            // because -1 then copies from the Custom row itself.
            calcMethod = Custom;
        }

        // set the adjusting method for higher latitudes
        public void setHighLatsMethod(int methodID)
        {
            this.adjustHighLats = methodID;
        }

        //  set the time format
        public void setTimeFormat(int timeFormat)
        {
            this.timeFormat = timeFormat;
        }

        // covert float hours to 24h format
        public string floatToTime24(double time)
        {
            // Adding 1/120 hour, 30 seconds, makes the minute floor round to the nearest minute:
            // 13.9958 h (13:59:45) becomes 14.0042 h and prints 14:00. FixHour wraps values of 24
            // and above.
            if (time < 0)
                return InvalidTime;
            time = FixHour(time + 0.0083333333333333332);
            var hours = Math.Floor(time);
            var minutes = Math.Floor((time - hours) * 60);
            return twoDigitsFormat((int)hours) + ":" + twoDigitsFormat((int)minutes);
        }

        //  convert float hours to 12h format
        public string floatToTime12(double time, bool noSuffix)
        {
            if (time < 0)
                return InvalidTime;
            time = FixHour(time + 0.0083333333333333332);
            var hours = Math.Floor(time);

            var minutes = Math.Floor((time - hours) * 60);
            string suffix = hours >= 12 ? " pm" : " am";
            // The suffix is chosen before the hour is folded; (h + 11) % 12 + 1 maps 0 to 12, 13
            // to 1 and 12 to 12, so 0.5 prints 12:30 am.
            hours = (hours + 12 - 1) % 12 + 1;
            return ((int)hours).ToString() + ":" + twoDigitsFormat((int)minutes) + (noSuffix ? "" : suffix);
        }
        // convert float hours to 12h format with no suffix
        public string floatToTime12NS(double time)
        {
            return floatToTime12(time, true);
        }

        // get prayer times for a given date
        public String[] getDatePrayerTimes(int year, int month, int day)
        {
            // Subtracting lng / 360 shifts the Julian date by the longitude's fraction of a day,
            // so lng 90 moves it back a quarter day and the sun is sampled near local time.
            JDate = JulianDate(year, month, day) - (lng / 360);
            return computeDayTimes();
        }

        /// <summary>
        /// Finds the next prayer after the current moment whose Alarms flag is 1, starting from the
        /// given date with a 1-based month and moving a day ahead when none is left today.
        /// </summary>
        public int[] GetNextPrayer(int year, int month, int day)
        {
            // get the List of Prayers
            List<Prayer> prayerList = GetPrayerList(year, month, day);

            Calendar currDateTime;
            // CTime is now; currDateTime is the requested date at 00:00:00.
            Calendar CTime = Calendar.GetInstance(Java.Util.Locale.Us);
            currDateTime = Calendar.Instance;
            currDateTime.Set(CalendarField.Year, year);
            currDateTime.Set(CalendarField.Month, month - 1);
            currDateTime.Set(CalendarField.Date, day);
            currDateTime.Set(CalendarField.HourOfDay, 0);
            currDateTime.Set(CalendarField.Minute, 0);
            currDateTime.Set(CalendarField.Second, 0);
            int br_idx = -1;

            // Once now is past the start of the requested date, last night's Tahajjud may still be
            // ahead. GetPrayerList has already moved it past midnight, so when it is still to come
            // it replaces today's Tahajjud and the list is re-sorted by time, which lets the loop
            // below meet it first.
            if (CTime.TimeInMillis > currDateTime.TimeInMillis)
            {
                var yesterdayPrayers = GetPrayerList(year, month, day - 1);
                var yesterdayTahajjud = yesterdayPrayers[10].StartTimeLong;

                if (yesterdayTahajjud.TimeInMillis > CTime.TimeInMillis)
                {
                    prayerList[10].StartTimeLong = yesterdayTahajjud;
                    prayerList = prayerList.OrderBy(o => o.StartTimeLong.TimeInMillis).ToList();
                }

            }

            // Takes the earliest prayer after now whose flag is 1; br_idx holds its PrayerIndex
            // and not its list position, since the list may have been re-sorted.
            for (int i = 0; i < prayerList.Count; i++)
            {
                if (prayerList[i].StartTimeLong.Time.After(CTime.Time) && Alarms[prayerList[i].PrayerIndex] == 1)
                {
                    br_idx = prayerList[i].PrayerIndex;
                    break;
                }
            }

            // With no enabled prayer left today, the next one is the first enabled one tomorrow.
            if (br_idx == -1 && Alarms.Contains(1))
                return GetNextPrayer(year, month, day + 1);

            // Sorting by PrayerIndex again makes list position equal PrayerIndex, so
            // prayerList[br_idx] is the chosen prayer.
            prayerList = prayerList.OrderBy(o => o.PrayerIndex).ToList();

            // Returns the index, then year, Calendar month (zero-based), day, hour, minute and
            // second of that prayer's start.
            return new int[] { br_idx,
                prayerList[br_idx].StartTimeLong.Get(CalendarField.Year),
                prayerList[br_idx].StartTimeLong.Get(CalendarField.Month),
                prayerList[br_idx].StartTimeLong.Get(CalendarField.Date),
                prayerList[br_idx].StartTimeLong.Get(CalendarField.HourOfDay),
                prayerList[br_idx].StartTimeLong.Get(CalendarField.Minute),
                prayerList[br_idx].StartTimeLong.Get(CalendarField.Second)
            };

        }

        // return current prayer name and calcuate next and last prayer times
        public Object[] GetCurrentPrayer(int year, int month, int day)
        {
            try
            {
                string CPEnglish = string.Empty;
                string CPArabic = string.Empty;
                string CPDate = string.Empty;
                string CPStartTime = string.Empty;
                Calendar CPStartTimeLong, CPEndTimeLong;

                List<Prayer> prayerList = GetPrayerList(year, month, day);
                Calendar CTime = Calendar.GetInstance(Java.Util.Locale.Default);
                int br_idx = -1;
                int CPIndex = -1;
                int NPIndex = -1;
                // Moves Tahajjud past midnight when it falls before Isha, the same rule
                // GetPrayerList applies.
                if (prayerList[10].StartTimeLong.Time.Before(prayerList[9].StartTimeLong.Time))
                {
                    prayerList[10].StartTimeLong.Add(CalendarField.Date, 1);
                }
                // br_idx becomes the first slot that starts after now, and the current prayer is
                // the slot before it.
                for (int i = 0; i < prayerList.Count; i++)
                {
                    if (prayerList[i].StartTimeLong.Time.After(CTime.Time))
                    {
                        br_idx = i;
                        break;
                    }
                }
                CPIndex = br_idx - 1;

                // Now is before today's Fajr, so the current prayer comes from last night:
                // yesterday's Isha while yesterday's Tahajjud is still ahead, and Tahajjud after
                // that. Both returned times are today's Fajr.
                if (CPIndex == -1)
                {
                    var yesterdayPrayers = GetPrayerList(year, month, day - 1);
                    if (yesterdayPrayers[10].StartTimeLong.Time.Before(yesterdayPrayers[9].StartTimeLong.Time))
                    {
                        yesterdayPrayers[10].StartTimeLong.Add(CalendarField.Date, 1);
                    }
                    if (yesterdayPrayers[10].StartTimeLong.Time.After(CTime.Time))
                    {

                        CPEnglish = yesterdayPrayers[9].EnglishName;
                        CPArabic = yesterdayPrayers[9].ArabicName;
                        CPDate = yesterdayPrayers[9].Date;
                        CPStartTime = yesterdayPrayers[9].StartTime;
                    }
                    else
                    {
                        CPEnglish = yesterdayPrayers[10].EnglishName;
                        CPArabic = yesterdayPrayers[10].ArabicName;
                        CPDate = yesterdayPrayers[10].Date;
                        CPStartTime = yesterdayPrayers[10].StartTime;
                    }
                    CPStartTimeLong = prayerList[0].StartTimeLong;
                    CPEndTimeLong = prayerList[0].StartTimeLong;
                }
                else if (CPIndex == 7)
                {

                    // During Maghrib the returned window runs from Awwabin to Isha.
                    CPStartTimeLong = prayerList[8].StartTimeLong;
                    CPEndTimeLong = prayerList[9].StartTimeLong;

                }
                else if (CPIndex == 9)
                {

                    // During Isha the window runs from Tahajjud, the next slot, to tomorrow's
                    // Fajr.
                    var tomorrowPrayers = GetPrayerList(year, month, day + 1);

                    CPStartTimeLong = prayerList[br_idx].StartTimeLong;
                    CPEndTimeLong = tomorrowPrayers[0].StartTimeLong;

                }
                else if (CPIndex == 10)
                {
                    var tomorrowPrayers = GetPrayerList(year, month, day + 1);

                    CPStartTimeLong = tomorrowPrayers[0].StartTimeLong;
                    CPEndTimeLong = tomorrowPrayers[0].StartTimeLong;
                }
                else
                {
                    // In every other case NPIndex is the next slot and both returned times are its
                    // start.
                    NPIndex = br_idx;
                    CPStartTimeLong = prayerList[br_idx].StartTimeLong;
                    CPEndTimeLong = prayerList[NPIndex].StartTimeLong;
                }

                // For CPIndex -1 the names and times were already taken from yesterday's list.
                if (CPIndex != -1)
                {
                    CPEnglish = prayerList[CPIndex].EnglishName;
                    CPArabic = prayerList[CPIndex].ArabicName;
                    CPDate = prayerList[CPIndex].Date;
                    CPStartTime = prayerList[CPIndex].StartTime;
                }

                // The array holds the current index, the next slot index, NPIndex (-1 except in
                // the general case), the English and Arabic names, the date text, the start text,
                // then the two Calendar values.
                return new Object[] { CPIndex, br_idx, NPIndex, CPEnglish, CPArabic, CPDate, CPStartTime, CPStartTimeLong, CPEndTimeLong };
            }
            catch (Exception)
            {
                // Any exception, whether from GetPrayerList or from indexing, becomes a null
                // result.
                return null;
            }

        }
        /// <summary>
        /// Runs the same steps and returns the same array layout as GetCurrentPrayer.
        /// </summary>
        public Object[] GetCurrentPrayer_old(int year, int month, int day)
        {
            try
            {
                string CPEnglish = string.Empty;
                string CPArabic = string.Empty;
                string CPDate = string.Empty;
                string CPStartTime = string.Empty;
                Calendar CPStartTimeLong, CPEndTimeLong;

                List<Prayer> prayerList = GetPrayerList(year, month, day);
                Calendar CTime = Calendar.GetInstance(Java.Util.Locale.Default);
                int br_idx = -1;
                int CPIndex = -1;
                int NPIndex = -1;
                if (prayerList[10].StartTimeLong.Time.Before(prayerList[9].StartTimeLong.Time))
                {
                    prayerList[10].StartTimeLong.Add(CalendarField.Date, 1);
                }
                for (int i = 0; i < prayerList.Count; i++)
                {
                    if (prayerList[i].StartTimeLong.Time.After(CTime.Time))
                    {
                        br_idx = i;
                        break;
                    }
                }
                CPIndex = br_idx - 1;

                if (CPIndex == -1)
                {
                    var yesterdayPrayers = GetPrayerList(year, month, day - 1);
                    if (yesterdayPrayers[10].StartTimeLong.Time.Before(yesterdayPrayers[9].StartTimeLong.Time))
                    {
                        yesterdayPrayers[10].StartTimeLong.Add(CalendarField.Date, 1);
                    }
                    if (yesterdayPrayers[10].StartTimeLong.Time.After(CTime.Time))
                    {

                        CPEnglish = yesterdayPrayers[9].EnglishName;
                        CPArabic = yesterdayPrayers[9].ArabicName;
                        CPDate = yesterdayPrayers[9].Date;
                        CPStartTime = yesterdayPrayers[9].StartTime;
                    }
                    else
                    {
                        CPEnglish = yesterdayPrayers[10].EnglishName;
                        CPArabic = yesterdayPrayers[10].ArabicName;
                        CPDate = yesterdayPrayers[10].Date;
                        CPStartTime = yesterdayPrayers[10].StartTime;
                    }
                    CPStartTimeLong = prayerList[0].StartTimeLong;
                    CPEndTimeLong = prayerList[0].StartTimeLong;
                }
                else if (CPIndex == 7)
                {

                    CPStartTimeLong = prayerList[8].StartTimeLong;
                    CPEndTimeLong = prayerList[9].StartTimeLong;

                }
                else if (CPIndex == 9)
                {

                    var tomorrowPrayers = GetPrayerList(year, month, day + 1);

                    CPStartTimeLong = prayerList[br_idx].StartTimeLong;
                    CPEndTimeLong = tomorrowPrayers[0].StartTimeLong;

                }
                else if (CPIndex == 10)
                {
                    var tomorrowPrayers = GetPrayerList(year, month, day + 1);

                    CPStartTimeLong = tomorrowPrayers[0].StartTimeLong;
                    CPEndTimeLong = tomorrowPrayers[0].StartTimeLong;
                }
                else
                {
                    NPIndex = br_idx;
                    CPStartTimeLong = prayerList[br_idx].StartTimeLong;
                    CPEndTimeLong = prayerList[NPIndex].StartTimeLong;
                }

                if (CPIndex != -1)
                {
                    CPEnglish = prayerList[CPIndex].EnglishName;
                    CPArabic = prayerList[CPIndex].ArabicName;
                    CPDate = prayerList[CPIndex].Date;
                    CPStartTime = prayerList[CPIndex].StartTime;
                }

                return new Object[] { CPIndex, br_idx, NPIndex, CPEnglish, CPArabic, CPDate, CPStartTime, CPStartTimeLong, CPEndTimeLong };
            }
            catch (Exception)
            {
                return null;
            }

        }

        // get list of prayers for a given date
        public List<Prayer> GetPrayerList(int year, int month, int day)
        {
            // Month and day as four digits, for example month 3 and day 9 give 0309, read by the
            // static lookup in computeDayTimes.
            MMDD = month.ToString().PadLeft(2, '0') + day.ToString().PadLeft(2, '0');
            JDate = JulianDate(year, month, day) - (lng / 360);
            var prayerTimes = computeDayTimes();
            // The start times are read from 24-hour text, whichever format the shown text takes.
            var prayerTimes24 = prayerTimes;
            if (this.timeFormat != Time24)
            {
                // timeFormat is switched to Time24 for this one call and then restored, so
                // StartTime keeps the caller's format; the computation, and any database lookup,
                // runs twice.
                int shownFormat = this.timeFormat;
                this.timeFormat = Time24;
                prayerTimes24 = computeDayTimes();
                this.timeFormat = shownFormat;
            }

            Prayer prayer;
            SimpleDateFormat df2Us = new SimpleDateFormat("yyyyMMdd", Locale.Us);
            SimpleDateFormat df1Us = new SimpleDateFormat("MMMM dd", Locale.Us);

            // Parses the yyyyMMdd text and formats it as the US month name and two-digit day, so
            // month 3 day 9 gives the full month name followed by 09.
            var Dt = df1Us.Format(df2Us.Parse(year.ToString() + month.ToString("D2") + day.ToString("D2")));

            var _prayerList = new List<Prayer>();
            Calendar CEdate = Calendar.Instance;
            // computeDayTimes returns null for MCW without a static row, and the list is then
            // returned empty.
            if (prayerTimes != null)
            {

                for (int i = 0; i < prayerTimes.Length; i++)
                {
                    prayer = new Prayer();
                    prayer.ArabicName = TimeNamesArabic[i];
                    prayer.EnglishName = TimeNamesEnglish[i];
                    // StartTime keeps the text in the caller's format; only the copy in
                    // prayerTimes is replaced below.
                    prayer.StartTime = prayerTimes[i];
                    prayer.Date = Dt;
                    prayer.SalahInfo = SalahInfo[i];
                    prayer.PrayerIndex = i;

                    // Text in any other format, such as 7:12 with no suffix, becomes 24-hour 19:12
                    // so the split below can read hour and minute. In Time24 the text is already
                    // HH:mm.
                    if (this.timeFormat != Time24)
                    {
                        prayerTimes[i] = prayerTimes24[i];
                    }

                    // A new Calendar on every pass gives each Prayer its own StartTimeLong, so an
                    // Add on one entry leaves the others unchanged.
                    CEdate = Calendar.Instance;
                    CEdate.Set(CalendarField.Year, year);
                    CEdate.Set(CalendarField.Month, month - 1);
                    CEdate.Set(CalendarField.Date, day);

                    CEdate.Set(CalendarField.HourOfDay, int.Parse(prayerTimes[i].Split(':')[0]));
                    CEdate.Set(CalendarField.Minute, int.Parse(prayerTimes[i].Split(':')[1]));
                    CEdate.Set(CalendarField.Second, 00);

                    prayer.StartTimeLong = CEdate;
                    _prayerList.Add(prayer);
                }
                CEdate = Calendar.Instance;
                CEdate.Set(CalendarField.Year, year);
                CEdate.Set(CalendarField.Month, month - 1);
                CEdate.Set(CalendarField.Date, day);

                CEdate.Set(CalendarField.HourOfDay, 00);
                CEdate.Set(CalendarField.Minute, 00);
                CEdate.Set(CalendarField.Second, 00);

                // Tahajjud belongs to the night following this date: a clock time before Isha's
                // is after midnight, so it moves to the next calendar day.
                if (_prayerList[10].StartTimeLong.TimeInMillis < _prayerList[9].StartTimeLong.TimeInMillis)
                {
                    _prayerList[10].StartTimeLong.Add(CalendarField.Date, 1);
                }
            }
            prayer = null;
            return _prayerList;
        }

        // compute declination angle of sun and equation of time
        public double[] sunPosition(double jd)
        {
            // Days since the J2000.0 epoch, Julian day 2451545.0.
            var dL = jd - 2451545.0;
            // g is the sun's mean anomaly and q its mean longitude, both in degrees reduced to
            // 0..360; L adds the equation of centre terms to give the ecliptic longitude.
            var g = FixAngle(357.529 + 0.98560028 * dL);
            var q = FixAngle(280.459 + 0.98564736 * dL);
            var L = FixAngle(q + (1.915 * dsin(g)) + (0.020 * dsin(2 * g)));

            // e is the obliquity of the ecliptic; from it and L come d, the declination, and RA,
            // the right ascension turned from degrees into hours by dividing by 15.
            var e = 23.439 - 0.00000036 * dL;
            var d = darcsin(dsin(e) * dsin(L));
            var RA = darctan2(dcos(e) * dsin(L), dcos(L)) / 15;
            RA = FixHour(RA);
            // The equation of time in hours is the mean longitude in hours minus the right
            // ascension; slot 0 of the result is the declination and slot 1 the equation of time.
            var EqT = (q / 15) - RA;
            return new double[] { d, EqT };
        }
        // compute equation of time
        public double equationOfTime(double jd)
        {
            return sunPosition(jd)[1];
        }
        // compute declination angle of sun
        public double sunDeclination(double jd)
        {
            return sunPosition(jd)[0];
        }


        // compute mid-day (Dhuhr, Zawal) time
        public double computeMidDay(double t)
        {
            // Solar noon is 12 minus the equation of time, sampled at JDate + t, before the time
            // zone shift in adjustTimes; an EqT of 0.25 h gives 11.75.
            var T = equationOfTime(JDate + t);
            return FixHour(12 - T);
        }

        // compute time for a given angle G
        public double computeTime(double G, double t)
        {
            // V is the hour angle, in hours, at which the sun stands G degrees below the horizon.
            // Since sin(180 - a) = sin(a), Fajr's G of 180 - 18 = 162 gives the same V as 18, and
            // any G above 90 picks the morning side, Z - V. When the sun never reaches that
            // depression, Beg / Mid leaves -1..1, Acos gives NaN, and adjustHighLatTimes replaces
            // NaN Fajr or Isha.
            var D = sunDeclination(JDate + t);
            var Z = computeMidDay(t);
            var Beg = -dsin(G) - dsin(D) * dsin(lat);
            var Mid = dcos(D) * dcos(lat);
            var V = darccos(Beg / Mid) / 15;
            return Z + (G > 90 ? -V : V);
        }

        // compute the time of Asr/Ishraq
        // Step is 0 = Ishraq step is 1 = Asr
        public double computeAsr(int step, double t)
        {
            var D = sunDeclination(JDate + t);
            // G is minus the sun's altitude at the moment a shadow equals step plus the noon
            // shadow tan|lat - D|. With lat 30, D 10 and step 1, tan 20 = 0.364 and arccot 1.364
            // is about 36.2 degrees, so computeTime gets G = -36.2 and returns an afternoon time.
            var G = -darccot(step + dtan(Math.Abs(lat - D)));
            return computeTime(G, t);
        }

        // compute prayer times at given julian date
        public double[] computeTimes(double[] times)
        {
            // dayPortion divides the hour estimates by 24 in place, and each event's sun position
            // is sampled at its own day fraction.
            var t = dayPortion(times);
            // 180 minus an angle selects the morning side in computeTime; sunrise and sunset both
            // use 0.833 degrees below the horizon.
            var Fajr = computeTime(180 - methodParams[calcMethod][0], t[0]);
            var Sunrise = computeTime(180 - 0.833, t[1]);
            var Dhuhr = computeMidDay(t[2]);
            var Asr = computeAsr(1 + asrJuristic, t[3]);
            var Sunset = computeTime(0.833, t[4]);
            // Maghrib and Isha use the row's values as angles even in minutes mode; adjustTimes
            // then overwrites those slots from sunset.
            var Maghrib = computeTime(methodParams[calcMethod][2], t[5]);
            var Isha = computeTime(methodParams[calcMethod][4], t[6]);
            //               fajir      sunrise     Ishraq    zawal      dhuhr       asr         sunset      maghrib      awwabin    isha
            return new[] { Fajr, Sunrise, 0, 0, Dhuhr, Asr, Sunset, Maghrib, 0, Isha, 0 };
        }

        // adjust times for locations in higher latitudes
        public double[] adjustHighLatTimes(double[] times)
        {
            // Night length in hours from sunset forward to sunrise, wrapping past midnight: sunset
            // 20 and sunrise 5 give FixHour(-15) = 9.
            var nightTime = GetTimeDifference(times[6], times[1]);//sunset to sunrise

            // Adjust Fajr
            var FajrDiff = nightPortion(methodParams[calcMethod][0]) * nightTime;
            // Fajr may lie at most FajrDiff before sunrise; with AngleBased and a Fajr angle of
            // 18, a 9 h night allows 18 / 60 * 9 = 2.7 h, so a NaN or earlier Fajr becomes 5 - 2.7
            // = 2.3, that is 02:18.
            if (Double.IsNaN(times[0]) || GetTimeDifference(times[0], times[1]) > FajrDiff)
                times[0] = times[1] - FajrDiff;

            // Adjust Isha
            var IshaAngle = (methodParams[calcMethod][3] == 0) ? methodParams[calcMethod][4] : 18;
            var IshaDiff = nightPortion(IshaAngle) * nightTime;
            if (Double.IsNaN(times[9]) || GetTimeDifference(times[6], times[9]) > IshaDiff)
                times[9] = times[6] + IshaDiff;

            // Adjust Maghrib
            var MaghribAngle = (methodParams[calcMethod][1] == 0) ? methodParams[calcMethod][2] : 4;
            var MaghribDiff = nightPortion(MaghribAngle) * nightTime;
            if (GetTimeDifference(times[6], times[7]) > MaghribDiff)
                times[7] = times[6] + MaghribDiff;

            return times;
        }

        // the night portion used for adjusting times in higher latitudes
        public double nightPortion(double angle)
        {
            // Gives the night fraction for the current mode: angle / 60 for AngleBased, 0.5 for
            // MidNight, 1/7 for OneSeventh, and 0 for any other value.
            var val = 0.0;
            if (this.adjustHighLats == AngleBased)
                val = 0.016666666666666666 * angle;
            if (this.adjustHighLats == MidNight)
                val = 0.5;
            if (this.adjustHighLats == OneSeventh)
                val = 0.14285714285714285;

            return val;
        }
        public double[] dayPortion(double[] times)   // Divide all by 24 to get it into decimal form
        {
            // Changes the caller's array in place and returns that same array.
            for (int i = 0; i < times.Length; i++)
                times[i] /= 24;
            return times;
        }

        // compute prayer times
        public String[] computeDayTimes()
        {
            var staticTimesFound = false;
            if (calcMethod == MCW)
            {
                // MCW forces the place key to LOCAL and DEFAULT, overwriting Country and Name, so
                // the static lookup matches rows stored under that key.
                this.Country = "LOCAL";
                this.Name = "DEFAULT";
            }
            if (IsStatic == 1)
            {
                Database DB = new Database();
                // Names lose their spaces in the fields themselves, then are lower-cased and have
                // their quotes doubled for the query.
                this.Name = this.Name.Replace(" ", "");
                this.AdminName1 = this.AdminName1.Replace(" ", "");
                this.AdminName2 = this.AdminName2.Replace(" ", "");
                this.AdminName3 = this.AdminName3.Replace(" ", "");
                this.AdminName4 = this.AdminName4.Replace(" ", "");
                this.AdminName5 = this.AdminName5.Replace(" ", "");

                var country = escapeSql(this.Country.ToLower());
                var name = escapeSql(this.Name.ToLower());
                var admin1 = escapeSql(this.AdminName1.ToLower());
                var admin2 = escapeSql(this.AdminName2.ToLower());
                var admin3 = escapeSql(this.AdminName3.ToLower());
                var admin4 = escapeSql(this.AdminName4.ToLower());
                var admin5 = escapeSql(this.AdminName5.ToLower());

                // A row matches on equal country, the same MMDD and method id, and a place that
                // contains one of the six names or is contained in one; instr yields 0 when the
                // second text is absent from the first, so each pair of clauses tests containment
                // both ways.
                String getStaticCountQry = "select count(*) from StaticMethod where lower(country) = '" + country +
                    "' and ((instr(lower(place),'" + name + "') <> 0) or (instr(lower(place),'" + admin1 +
                    "') <> 0) or (instr(lower(place),'" + admin2 +
                    "') <> 0) or (instr(lower(place),'" + admin3 +
                    "') <> 0) or (instr(lower(place),'" + admin4 +
                    "') <> 0) or (instr(lower(place),'" + admin5 +
                    "') <> 0) or (instr('" + name + "',lower(place)) <> 0) or (instr('" + admin1 +
                    "',lower(place)) <> 0) or (instr('" + admin2 +
                    "',lower(place)) <> 0) or (instr('" + admin3 +
                    "',lower(place)) <> 0) or (instr('" + admin4 +
                    "',lower(place)) <> 0) or (instr('" + admin5 +
                    "',lower(place)) <> 0) ) and mmdd ='" + this.MMDD + "' and methodid =" +
                    this.calcMethod.ToString() + ";";

                // Matching rows are counted first; with none, control falls through to the
                // computed path, or to null for MCW.
                if (DB.GetIntQuery(getStaticCountQry) != 0)
                {
                    String getStaticTimeQry;
                    // Only MCW with Hanafi Asr reads the asr and isha columns; every other
                    // combination reads asr_s and isha_s.
                    if (calcMethod == MCW && asrJuristic == Hanafi)
                        getStaticTimeQry = "select fajir || ',' || sunrise || ',' || duhr || ',' || asr || ',' ||  magrib || ',' || isha ";
                    else
                        getStaticTimeQry = "select fajir || ',' || sunrise || ',' || duhr || ',' || asr_s || ',' ||  magrib || ',' || isha_s ";


                    getStaticTimeQry = getStaticTimeQry +
                     "from StaticMethod where lower(country) = '" + country +
                    "' and ((instr(lower(place),'" + name + "') <> 0) or (instr(lower(place),'" + admin1 +
                    "') <> 0) or (instr(lower(place),'" + admin2 +
                    "') <> 0) or (instr(lower(place),'" + admin3 +
                    "') <> 0) or (instr(lower(place),'" + admin4 +
                    "') <> 0) or (instr(lower(place),'" + admin5 +
                    "') <> 0) or (instr('" + name + "',lower(place)) <> 0) or (instr('" + admin1 +
                    "',lower(place)) <> 0) or (instr('" + admin2 +
                    "',lower(place)) <> 0) or (instr('" + admin3 +
                    "',lower(place)) <> 0) or (instr('" + admin4 +
                    "',lower(place)) <> 0) or (instr('" + admin5 +
                    "',lower(place)) <> 0) ) and mmdd ='" + this.MMDD + "' and methodid =" +
                    this.calcMethod.ToString() + ";";

                    // The query joins six stored times with commas; the split yields Fajr,
                    // sunrise, Dhuhr, Asr, Maghrib and Isha, each parsed as HH:mm.
                    var prayTimesStr = DB.GetStringQuery(getStaticTimeQry).Split(',');

                    string[] times = new string[11];

                    // Each stored time gets DaylightSaving hours and then its own minute offset;
                    // since ParseExact attaches today's date, a time pushed past midnight moves to
                    // the next day and prints its clock time.
                    DateTime storedTime = DateTime.ParseExact(prayTimesStr[0], "HH:mm", CultureInfo.InvariantCulture);
                    storedTime = storedTime.AddHours(this.DaylightSaving);
                    var fajir_time = storedTime.AddMinutes(this.FajirMinutes);

                    storedTime = DateTime.ParseExact(prayTimesStr[1], "HH:mm", CultureInfo.InvariantCulture);
                    storedTime = storedTime.AddHours(this.DaylightSaving);
                    var sunrise_time = storedTime;

                    storedTime = DateTime.ParseExact(prayTimesStr[1], "HH:mm", CultureInfo.InvariantCulture);
                    storedTime = storedTime.AddHours(this.DaylightSaving);
                    // Ishraq is the stored sunrise plus SunraiseDuration minutes, as in the
                    // computed path.
                    var ishraq_time = storedTime.AddMinutes(this.SunraiseDuration);

                    storedTime = DateTime.ParseExact(prayTimesStr[2], "HH:mm", CultureInfo.InvariantCulture);
                    storedTime = storedTime.AddHours(this.DaylightSaving);
                    var dhuhr_time = storedTime.AddMinutes(this.DhurMinutes);

                    storedTime = DateTime.ParseExact(prayTimesStr[3], "HH:mm", CultureInfo.InvariantCulture);
                    storedTime = storedTime.AddHours(this.DaylightSaving);
                    var asr_time = storedTime.AddMinutes(this.AsrMinutes);

                    // The Sunset slot takes the stored Maghrib unchanged; Maghrib comes 2 minutes
                    // plus MagribMinutes2 later, and Awwabin a further AwwabinMinutes after that.
                    // MagribMinutes has no effect here.
                    storedTime = DateTime.ParseExact(prayTimesStr[4], "HH:mm", CultureInfo.InvariantCulture);
                    storedTime = storedTime.AddHours(this.DaylightSaving);
                    var maghrib_time = storedTime;

                    storedTime = DateTime.ParseExact(prayTimesStr[4], "HH:mm", CultureInfo.InvariantCulture);
                    storedTime = storedTime.AddHours(this.DaylightSaving);
                    var maghrib2_time = storedTime.AddMinutes(2 + this.MagribMinutes2);

                    storedTime = DateTime.ParseExact(prayTimesStr[4], "HH:mm", CultureInfo.InvariantCulture);
                    storedTime = storedTime.AddHours(this.DaylightSaving);
                    var awwabin_time = storedTime.AddMinutes(2 + this.MagribMinutes2 + this.AwwabinMinutes);

                    storedTime = DateTime.ParseExact(prayTimesStr[5], "HH:mm", CultureInfo.InvariantCulture);
                    storedTime = storedTime.AddHours(this.DaylightSaving);
                    var isha_time = storedTime.AddMinutes(this.IshaMinutes);

                    // Mid Day is halfway from the adjusted Fajr to the stored Maghrib. Tahajjud is
                    // measured to the next day's Fajr: Maghrib 19:00 and Fajr 04:30 give 570
                    // minutes, so half places it at 23:45 and two thirds at 01:20.
                    var duhr_time = fajir_time.AddMinutes((maghrib_time - fajir_time).TotalMinutes / 2);
                    var tahajjud_time = maghrib_time.AddMinutes((fajir_time.AddDays(1) - maghrib_time).TotalMinutes * (TahajudJuristic == 0 ? 0.5 : 0.6666666666666666));

                    // Time24 writes HH:mm; every other format, Floating included, writes hh:mm tt
                    // in the invariant culture, such as 07:05 PM.
                    times[0] = fajir_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[1] = sunrise_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[2] = ishraq_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[3] = duhr_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[4] = dhuhr_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[5] = asr_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[6] = maghrib_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[7] = maghrib2_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[8] = awwabin_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[9] = isha_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    times[10] = tahajjud_time.ToString(this.timeFormat == Time24 ? "HH:mm" : "hh:mm tt", CultureInfo.InvariantCulture);
                    staticTimesFound = true;
                    return times;
                }
                else
                {
                    staticTimesFound = false;
                }

            }
            // MCW is never computed; without a matching static row this returns null.
            if (!staticTimesFound && calcMethod != MCW)
            {
                // Starting guesses in hours for Fajr, Sunrise, Dhuhr, Asr, Sunset, Maghrib and
                // Isha, the seven events computeTimes reads.
                double[] times = new[] { 5.0, 6, 12, 13, 18, 18, 18 }; //default times

                // Each pass feeds the previous results back as time estimates, refining the sun
                // position used for each event. A later pass takes the seven events back out of
                // the 11 slots.
                for (int i = 1; i <= numIterations; i++)
                {
                    times = computeTimes(times.Length == 7 ? times : new[] { times[0], times[1], times[4], times[5], times[6], times[7], times[9] });
                }
                // fixedAdjust runs after adjustTimes, so the method's own offsets land on the
                // final values, including the derived Ishraq and Awwabin slots, and are not undone
                // when minutes mode sets Maghrib or Isha from sunset.
                times = adjustTimes(times);
                times = this.fixedAdjust(times);
                return adjustTimesFormat(times);
            }
            return null;
        }

        // escape a value for use inside a quoted SQL string literal
        private static string escapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal: a'b becomes
            // a''b.
            return value.Replace("'", "''");
        }

        public double[] fixedAdjust(double[] times)
        {
            // Row entries 6 to 11 are minute offsets, divided by 60 into hours. The Sunrise offset
            // also moves Ishraq, the Maghrib offset moves Sunset, Maghrib and Awwabin, and Mid Day
            // and Tahajjud get no offset.
            times[0] = times[0] + (methodParams[this.calcMethod][6] / 60);
            times[1] = times[1] + (methodParams[this.calcMethod][7] / 60);
            times[2] = times[2] + (methodParams[this.calcMethod][7] / 60);
            times[4] = times[4] + (methodParams[this.calcMethod][8] / 60);
            times[5] = times[5] + (methodParams[this.calcMethod][9] / 60);
            times[6] = times[6] + (methodParams[this.calcMethod][10] / 60);
            times[7] = times[7] + (methodParams[this.calcMethod][10] / 60);
            times[8] = times[8] + (methodParams[this.calcMethod][10] / 60);
            // In minutes mode Isha was set from the sunset before its offset, so Isha also takes
            // the Maghrib offset to stay the same distance after the shifted sunset: Qatar's 90
            // minutes and offset 2 put Isha 92 minutes after the computed sunset, still 90 after
            // the adjusted one.
            if (methodParams[this.calcMethod][3] == 1)
                times[9] = times[9] + ((methodParams[this.calcMethod][11] / 60) + (methodParams[this.calcMethod][10] / 60));
            else
                times[9] = times[9] + (methodParams[this.calcMethod][11] / 60);
            return times;

        }
        /// <summary>
        /// Takes the same steps as adjustTimes, but clamps for high latitude first and adds the
        /// time zone shift last, to every slot including the derived ones.
        /// </summary>
        public double[] adjustTimes_old(double[] times)
        {
            // adjust Fajr, Sunrise and Isha for locations in higher latitudes
            if (this.adjustHighLats != None)
                times = adjustHighLatTimes(times);

            // adjust Maghrib
            if (methodParams[this.calcMethod][1] == 1)
                times[7] = times[6] + (methodParams[this.calcMethod][2] / 60);
            if (methodParams[this.calcMethod][3] == 1)
                times[9] = times[6] + (methodParams[this.calcMethod][4] / 60);

            times[7] += this.MagribMinutes / 60;
            times[0] += this.FajirMinutes / 60;
            times[4] += this.DhurMinutes / 60;
            times[5] += this.AsrMinutes / 60;
            times[7] += this.MagribMinutes2 / 60;
            times[9] += this.IshaMinutes / 60;

            // Additional prayers

            times = GetAdditionalPrayers(times);

            // add time zone and longitude correction
            for (int i = 0; i < times.Length; i++)
                times[i] += timeZone - lng / 15;

            return times;
        }
        /// <summary>
        /// Order matters here. The zone shift comes first, so minute-based Maghrib and Isha are
        /// measured from the shifted sunset. User offsets come next, then high-latitude clamping, and
        /// Ishraq, Mid Day, Awwabin and Tahajjud are derived last, from the clamped Fajr, Maghrib
        /// and Isha. The shift adds timeZone - lng / 15 hours: lng
        /// 67 in zone 5 gives 5 - 4.467 = +0.533 h, about 32 minutes.
        /// </summary>
        public double[] adjustTimes(double[] times)
        {
            // add time zone and longitude correction
            for (int i = 0; i < times.Length; i++)
                times[i] += timeZone - lng / 15;

            // In minutes mode Maghrib is the shifted sunset plus the row's value: Karachi's 2 puts
            // it 2 minutes after sunset.
            if (methodParams[this.calcMethod][1] == 1)
                times[7] = times[6] + (methodParams[this.calcMethod][2] / 60);
            if (methodParams[this.calcMethod][3] == 1)
                times[9] = times[6] + (methodParams[this.calcMethod][4] / 60);

            // MagribMinutes and MagribMinutes2 both add to Maghrib. These user offsets come before
            // the high-latitude clamp, which may therefore replace an offset Fajr or Isha.
            times[7] += this.MagribMinutes / 60;
            times[0] += this.FajirMinutes / 60;
            times[4] += this.DhurMinutes / 60;
            times[5] += this.AsrMinutes / 60;
            times[7] += this.MagribMinutes2 / 60;
            times[9] += this.IshaMinutes / 60;

            // adjust Fajr, Sunrise and Isha for locations in higher latitudes
            if (this.adjustHighLats != None)
                times = adjustHighLatTimes(times);

            // Additional prayers

            times = GetAdditionalPrayers(times);

            return times;
        }
        /// <summary>
        /// Fills the four derived slots, 2, 3, 8 and 10, from Fajr, Sunrise, Sunset and Maghrib, so
        /// it must run after those are final.
        /// </summary>
        public double[] GetAdditionalPrayers(double[] times)
        {

            times[2] = times[1] + (this.SunraiseDuration / 60); //Ishraq
            // Mid Day is halfway from Fajr forward to Sunset: Fajr 4.5 and Sunset 19 give 4.5 +
            // 14.5 / 2 = 11.75, that is 11:45.
            times[3] = (GetTimeDifference(times[0], times[6]) / 2) + times[0];
            times[8] = times[7] + (this.AwwabinMinutes / 60); //Awwabin 


            //Tahajjud (Jafari, Karachi ISE)
            switch (methodParams[this.calcMethod][5])
            {
                // Row entry 5 picks where the night ends: 0, held by every row except Jafari,
                // measures from sunset to Fajr, and any other value from sunset to sunrise.
                case 0:
                    // Sunset 19 and Fajr 4.5 give a 9.5 h span: half puts Tahajjud at 23.75, and
                    // two thirds at 25.33, which the formatters wrap to 01:20.
                    times[10] = (times[6] + (GetTimeDifference(times[6], times[0]) * (TahajudJuristic == 0 ? 0.5 : 0.6666666666666666)));  // Shia-Jafari
                    break;
                default:    //Karachi,ISNA
                    times[10] = (times[6] + (GetTimeDifference(times[6], times[1]) * (TahajudJuristic == 0 ? 0.5 : 0.6666666666666666)));  // Karachi,ISNA
                    break;
            }
            return times;

        }
        // convert times array to given time format
        public String[] adjustTimesFormat(double[] times)
        {
            String[] result = new String[times.Length];
            // Floating writes each double with ToString in the current culture, so the decimal
            // separator follows the device settings.
            if (this.timeFormat == Floating)
            {
                for (int i = 0; i < times.Length; i++)
                {
                    result[i] = times[i].ToString();
                }
                return result;
            }

            // Any format value other than Time12 and Time12NS, including values outside the
            // defined ids, falls through to 24-hour text.
            for (int i = 0; i < times.Length; i++)
                if (this.timeFormat == Time12)
                {
                    result[i] = floatToTime12(times[i], false);
                }

                else if (this.timeFormat == Time12NS)
                {
                    result[i] = floatToTime12NS(times[i]);
                }

                else
                {
                    result[i] = floatToTime24(times[i]);
                }


            return result;
        }
        public double GetTimeDifference(double c1, double c2)
        {
            // Hours from c1 forward to c2, in 0..24 and wrapping past midnight: from 22 to 2 is
            // FixHour(-20) = 4.
            return FixHour(c2 - c1);
        }
        public String twoDigitsFormat(int num)
        {
            // Pads 0 to 9 with a leading zero, so 7 gives 07.
            return (num < 10) ? "0" + num : num + "";
        }
        // calculate julian date from a calendar date
        public double JulianDate(int year, int month, int day)
        {
            // January and February count as months 13 and 14 of the year before, which puts the
            // leap day at the end of the counted year.
            if (month <= 2)
            {
                year -= 1;
                month += 12;
            }
            // B is the Gregorian calendar correction, built from the century A.
            var A = Math.Floor(year / 100.0);
            var B = 2 - A + Math.Floor(A / 4);

            // The result is the Julian day at 0h UT, ending in .5. For 2000, 1, 1 the month
            // becomes 13 of 1999: A = 19, B = -13, floor(365.25 * 6715) = 2452653 and
            // floor(30.6001 * 14) = 428, so 2452653 + 428 + 1 - 13 - 1524.5 = 2451544.5.
            var JD = Math.Floor(365.25 * (year + 4716)) + Math.Floor(30.6001 * (month + 1)) + day + B - 1524.5;
            return JD;
        }

        public bool UseDayLightaving(int year, int month, int day)
        {
            // Asks the device's current time zone whether daylight saving applies at local
            // midnight of the date; the month is 1-based, as DateTime expects.
            return System.TimeZone.CurrentTimeZone.IsDaylightSavingTime(new DateTime(year, month, day));
        }




        // ---------------------- Trigonometric Functions -----------------------

        // degree sin
        public double dsin(double d)
        {
            // Degree wrappers let the astronomy formulas keep every angle in degrees.
            return Math.Sin(DegreeToRadian(d));
        }

        // degree cos
        public double dcos(double d)
        {
            return Math.Cos(DegreeToRadian(d));
        }

        // degree tan
        public double dtan(double d)
        {
            return Math.Tan(DegreeToRadian(d));
        }

        // degree arcsin
        public double darcsin(double x)
        {
            double val = Math.Asin(x);
            return RadianToDegree(val);
        }

        // degree arccos
        public double darccos(double x)
        {
            double val = Math.Acos(x);
            return RadianToDegree(val);
        }

        // degree arctan
        public double darctan(double x)
        {
            var val = Math.Atan(x);
            return RadianToDegree(val);
        }

        // degree arctan2
        public double darctan2(double y, double x)
        {
            var val = Math.Atan2(y, x);
            return RadianToDegree(val);
        }

        // degree arccot
        public double darccot(double x)
        {
            // arccot computed as atan(1 / x), which gives 0..90 degrees for positive x, the case
            // computeAsr produces.
            var val = Math.Atan(1 / x);
            return RadianToDegree(val);
        }

        //  ---------------------- Misc Functions -----------------------

        public double RadianToDegree(double radian)
        {
            return (radian * 180.0) / Math.PI;
        }
        public double DegreeToRadian(double degree)
        {
            return (degree * Math.PI) / 180.0;
        }

        // range reduce angle in degrees.
        public double FixAngle(double angle)
        {
            // Reduces into 0..360 with floor, so -30 becomes 330 and 400 becomes 40.
            angle = angle - 360.0 * (Math.Floor(angle / 360.0));
            angle = angle < 0 ? angle + 360.0 : angle;
            return angle;
        }

        // range reduce hours to 0..23
        public double FixHour(double hour)
        {
            // The same reduction into 0..24 hours: -1.5 gives 22.5 and 25.33 gives 1.33.
            hour = hour - 24.0 * Math.Floor(hour / 24.0);
            hour = hour < 0 ? hour + 24.0 : hour;
            return hour;
        }
    }
}
