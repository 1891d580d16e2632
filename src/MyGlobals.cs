using Android.Media;
using System;

namespace CalraNia
{
    /// <summary>
    /// App-wide settings and state flags shared between screens.
    /// </summary>
    static class MyGlobals
    {
        #region Static Fields

        /// <summary>
        /// Plain static fields with no locking; every screen reads and writes the same values for
        /// the whole process lifetime.
        /// </summary>
        public static bool ShowInterstitial = true;
        public static Double Latitude = 0;
        public static Double Longitude = 0;
        /// <summary>
        /// Stored as an integer rather than a flag.
        /// </summary>
        public static Int32 ShowPrayerTimes = 0;
        public static Boolean SplashState = false;
        public static Boolean FooterHidden = true;
        public static Boolean DailyH = true;
        /// <summary>
        /// Font adjustments start at zero, meaning no change from the default size.
        /// </summary>
        public static float EnglishFontAdjustment = 0;
        public static float ArabicFontAdjustment = 0;
        public static string SavedArabicTypeName = "DroidNaskh-Regular.ttf";
        public static Boolean ShowRater = false;
        public static Boolean Setting = false;
        public static Boolean ShowNext = false;
        public static Boolean OnActivityReturned = false;
        /// <summary>
        /// The user agent that PrayerMethod sends with its web request.
        /// </summary>
        public static string AndroidUserAgent = "Mozilla/5.0 (Linux; Android)";
        #endregion Static Fields
    }
}
