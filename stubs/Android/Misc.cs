// Stand-ins for the smaller parts of Mono.Android that the app calls: Android.Graphics (a plain
// renderer: a blank image of the asked size), Text (Html.FromHtml strips tags), Util, Net,
// Locations, Media, Provider, Manifest, Android.Resource, and namespaces only imported.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Android.Content;

namespace Android
{
    /// <summary>
    /// Mimics small Android APIs with fixed or recorded behaviour. Drawing and compressing produce
    /// no pixels, and the network always reports connected. Location and playback only record
    /// requests, and location fixes arrive only through Report.
    /// </summary>
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
        }
    }

    /// <summary>The framework's own resources; their layouts are built into the Device.</summary>
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
        public static class Animation
        {
            public const int FadeIn = 17432576;
            public const int FadeOut = 17432577;
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public int Value { get; }
        public Color(int argb) { Value = argb; }
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Transparent => new Color(0);
        /// <summary>
        /// Android requires a leading # and also accepts colour names. This stub trims any # and
        /// reads the rest as hex, so a name throws FormatException. Six digits get full alpha, so
        /// "#00FF00" gives 0xFF00FF00.
        /// </summary>
        public static Color ParseColor(string text)
        {
            var hex = text.TrimStart('#');
            uint v = Convert.ToUInt32(hex, 16);
            if (hex.Length == 6) v |= 0xFF000000;
            return new Color(unchecked((int)v));
        }
        public static implicit operator int(Color c) => c.Value;
        public override string ToString() => "#" + Value.ToString("X8");
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Typeface : Java.Lang.Object
    {
        public string Asset { get; }
        public TypefaceStyle Style { get; }
        Typeface(string asset, TypefaceStyle style) { Asset = asset; Style = style; }
        public static Typeface Default { get; } = new Typeface(null, TypefaceStyle.Normal);
        /// <summary>Opens the font asset, as Android does; a missing file fails.</summary>
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager assets, string path)
        {
            // The asset is only opened and closed, never parsed as a font, so any readable file
            // passes.
            using (assets.Open(path)) { }
            return new Typeface(path, TypefaceStyle.Normal);
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        public enum Config { Argb8888 = 5, Rgb565 = 3 }
        public enum CompressFormat { Jpeg = 0, Png = 1, Webp = 2 }
        public int Width { get; }
        public int Height { get; }
        Bitmap(int w, int h) { Width = w; Height = h; }
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        /// <summary>Writes a blank image of the bitmap's size in the asked format.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            // Unlike Android, no pixels are encoded and quality is ignored. It writes a fixed
            // header, then the size as text (a 100x50 bitmap writes " 100x50 "), then two more
            // bytes for non-PNG formats. Webp takes the Jpeg path.
            var header = format == CompressFormat.Png
                ? new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }
                : new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 };
            stream.Write(header, 0, header.Length);
            var size = System.Text.Encoding.ASCII.GetBytes(" " + Width + "x" + Height + " ");
            stream.Write(size, 0, size.Length);
            if (format != CompressFormat.Png) stream.Write(new byte[] { 0xFF, 0xD9 }, 0, 2);
            stream.Flush();
            return true;
        }
        public void Recycle() { }
    }

    public class Canvas : Java.Lang.Object
    {
        public Bitmap Bitmap { get; }
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }
        /// <summary>
        /// Both draw methods are empty, so the bitmap stays blank, whereas Android paints into it.
        /// </summary>
        public void DrawColor(Color color) { }
        public void DrawRect(Rect rect, Paint paint) { }
    }

    public class Paint : Java.Lang.Object { public Color Color { get; set; } }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public int ResourceId { get; }
        public Drawable() { }
        public Drawable(int resourceId) { ResourceId = resourceId; }
    }
    public class ColorDrawable : Drawable
    {
        public Android.Graphics.Color Color { get; }
        public ColorDrawable(Android.Graphics.Color color) { Color = color; }
    }
}
namespace Android.Graphics.Drawables.Shapes { /* only imported by the app */ public static class Marker { } }

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence { }

    public class SpannedString : Java.Lang.String, ISpanned { public SpannedString(string text) : base(text) { } }

    public static class Html
    {
        /// <summary>The text of HTML: line breaks and paragraphs as newlines, other tags dropped, entities decoded.</summary>
        public static ISpanned FromHtml(string source)
        {
            // Unlike Android, no styling spans survive. A br tag becomes one newline and a closing
            // p tag two, and every other tag is removed. Whitespace around newlines then collapses
            // to one or two newlines, and entities are decoded before trailing newlines are
            // trimmed.
            var text = Regex.Replace(source ?? "", @"<\s*br\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</\s*p\s*>", "\n\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", "");
            text = Regex.Replace(text, @"[ \t\r\n]*\n[ \t\r]*", m => m.Value.Contains("\n\n") ? "\n\n" : "\n");
            return new SpannedString(System.Net.WebUtility.HtmlDecode(text).TrimEnd('\n'));
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public IEnumerable<char> Text { get; }
        public int Start { get; } public int BeforeCount { get; } public int AfterCount { get; }
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
    }

    public class ClipboardManager : Java.Lang.Object
    {
        public string Text { get; set; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }
    public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod { }
}
namespace Android.Text.Util { /* only imported by the app */ public static class Marker { } }
namespace Android.Text.Style { /* only imported by the app */ public static class Marker { } }

namespace Android.Util
{
    public interface IAttributeSet { }

    /// <summary>A layout element's attributes by local name, as the inflater read them.</summary>
    public class AttributeSet : Java.Lang.Object, IAttributeSet
    {
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
    }
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2f;
    }

    public static class TypedValue
    {
        /// <summary>
        /// Sp scales by Density here, where Android uses the scaled density that follows the user's
        /// font size.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) =>
            unit == ComplexUnitType.Px ? value : value * metrics.Density;
    }

}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string text) => new Uri(text);
        public static Uri FromParts(string scheme, string ssp, string fragment) => new Uri(scheme + ":" + ssp + (fragment != null ? "#" + fragment : ""));
        public string Path => text.StartsWith("file://") ? text.Substring(7) : new System.Uri(text, UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new System.Uri(text).AbsolutePath : text;
        public override string ToString() => text;
        public override bool Equals(object other) => other is Uri u && u.text == text;
        public override int GetHashCode() => text.GetHashCode();
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => true;
    }

    /// <summary>The device is online: its web services are the replacements in stubs/WebServices.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>
        /// Never null and always connected, where Android returns null when no network is active.
        /// </summary>
        public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo();
    }
}

namespace Android.Locations
{
    public enum Accuracy { NoRequirement = 0, Fine = 1, Coarse = 2 }
    public enum Power { NoRequirement = 0, Low = 1, Medium = 2, High = 3 }
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
        public Power PowerRequirement { get; set; }
    }

    public class Location : Java.Lang.Object
    {
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public Location(string provider) { Provider = provider; }
    }

    public interface ILocationListener : IDisposable
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras);
    }

    /// <summary>Providers are on; the listeners get a fix when the device reports one.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps", NetworkProvider = "network", PassiveProvider = "passive";
        public readonly List<(string Provider, ILocationListener Listener)> Listeners = new List<(string, ILocationListener)>();

        /// <summary>
        /// Every provider reports enabled and the best provider is always network, whatever the
        /// criteria. Android can return null when none fits.
        /// </summary>
        public bool IsProviderEnabled(string provider) => true;
        public string GetBestProvider(Criteria criteria, bool enabledOnly) => NetworkProvider;
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener) => Listeners.Add((provider, listener));
        public void RemoveUpdates(ILocationListener listener) => Listeners.RemoveAll(l => ReferenceEquals(l.Listener, listener));

        /// <summary>A fix arrives: each listener is told, on the UI thread.</summary>
        public void Report(double latitude, double longitude)
        {
            foreach (var (provider, listener) in Listeners.ToArray())
            {
                listener.OnLocationChanged(new Location(provider) { Latitude = latitude, Longitude = longitude });
            }
        }
    }
}

namespace Android.Media
{
    public enum RingerMode { Silent = 0, Vibrate = 1, Normal = 2 }
    public enum AudioContentType { Unknown = 0, Speech = 1, Music = 2, Movie = 3, Sonification = 4 }
    public enum AudioUsageKind { Unknown = 0, Media = 1, Alarm = 4, Notification = 5 }

    public class AudioAttributes : Java.Lang.Object
    {
        public AudioContentType ContentType { get; private set; }
        public AudioUsageKind Usage { get; private set; }
        public class Builder : Java.Lang.Object
        {
            readonly AudioAttributes a = new AudioAttributes();
            public Builder SetContentType(AudioContentType t) { a.ContentType = t; return this; }
            public Builder SetUsage(AudioUsageKind u) { a.Usage = u; return this; }
            public AudioAttributes Build() => a;
        }
    }

    /// <summary>The ringer mode lives in the device; a change is broadcast as on Android.</summary>
    public class AudioManager : Java.Lang.Object
    {
        public const string RingerModeChangedAction = "android.media.RINGER_MODE_CHANGED";
        public RingerMode RingerMode
        {
            get => Device.RingerMode;
            set { if (Device.RingerMode == value) return; Device.RingerMode = value; Device.SendBroadcast(new Intent(RingerModeChangedAction)); }
        }
    }

    /// <summary>Plays nothing: it records which file it was given and when it started and stopped.</summary>
    public class MediaPlayer : Java.Lang.Object
    {
        public string Source { get; private set; }
        public bool IsPlaying { get; private set; }
        public event EventHandler Completion;
        public void SetDataSource(Java.IO.FileDescriptor fd) { Source = fd.Path; }
        public void SetDataSource(Java.IO.FileDescriptor fd, long offset, long length) { Source = fd.Path; }
        public void SetDataSource(string path) { Source = path; }
        /// <summary>
        /// Only checks that the file exists, where Android decodes the media. Start here does not
        /// require Prepare first.
        /// </summary>
        public void Prepare() { if (Source == null || !File.Exists(Source)) throw new Java.IO.IOException("no data source"); }
        public void Start() { IsPlaying = true; Device.Played.Add(Source); }
        /// <summary>
        /// Raises Completion on Stop, whereas Android fires completion only when playback reaches
        /// the end.
        /// </summary>
        public void Stop() { if (!IsPlaying) return; IsPlaying = false; Completion?.Invoke(this, EventArgs.Empty); }
        public void Reset() { Stop(); Source = null; }
        public void Release() { IsPlaying = false; }
        /// <summary>Milliseconds: the stand-in counts one second per 16 kB of the file (128 kbit/s).</summary>
        public int Duration => Source != null && File.Exists(Source) ? (int)(new FileInfo(Source).Length * 1000 / 16000) : 0;
    }

}

namespace Java.IO { public class IOException : global::System.IO.IOException { public IOException(string m) : base(m) { } } }

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionAppNotificationSettings = "android.settings.APP_NOTIFICATION_SETTINGS";
    }

    public static class MediaStore
    {
        public static class MediaColumns
        {
            public const string Data = "_data", DisplayName = "_display_name", MimeType = "mime_type", Size = "_size", Title = "title";
        }
        public static class Audio
        {
            public interface IAudioColumns
            {
                const string Artist = "artist", IsAlarm = "is_alarm", IsMusic = "is_music", IsNotification = "is_notification", IsRingtone = "is_ringtone";
            }
            public static class AudioColumns
            {
                public const string Artist = "artist", IsAlarm = "is_alarm", IsMusic = "is_music", IsNotification = "is_notification", IsRingtone = "is_ringtone";
            }
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/audio/media");
                /// <summary>
                /// Every path maps to the external URI, where Android gives the internal one for
                /// internal-storage paths.
                /// </summary>
                public static Android.Net.Uri GetContentUriForPath(string path) => ExternalContentUri;
            }
        }
    }
}

// Namespaces the app imports and takes nothing from.
namespace Android.Webkit { /* only imported by the app */ public static class Marker { } }
namespace Android.Database { /* only imported by the app */ public static class Marker { } }
namespace Android.Database.Sqlite { /* only imported by the app */ public static class Marker { } }
namespace Android.Speech { /* only imported by the app */ public static class Marker { } }
namespace Android.Preferences { /* only imported by the app */ public static class Marker { } }
namespace Android.Renderscripts { /* only imported by the app */ public static class Marker { } }
namespace Android.Print { public class PrintAttributes : Java.Lang.Object { } }
namespace Com.Google.Android.Gms.Ads { /* only imported by the app */ public static class Marker { } }
