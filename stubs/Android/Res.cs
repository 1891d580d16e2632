// Stand-in for Android.Content.Res of Mono.Android: resources read from the app's
// Resources/values files, and assets from the Assets folder beside the built app.
using System;
using System.IO;

namespace Android.Content.Res
{
    /// <summary>
    /// Reads resources through Device and assets from an Assets folder under the app's base
    /// directory. GetDrawable only wraps the id, and AssetFileDescriptor.Close does nothing.
    /// TypedArray.GetDimension accepts only px, dp, dip or sp, gives the default for anything else,
    /// and scales sp by density like dp.
    /// </summary>
    public class Configuration : Java.Lang.Object { }

    public partial class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public Configuration Configuration { get; } = new Configuration();
        public string GetString(int id) => Device.Resources.String(id);
        public string[] GetStringArray(int id) => Device.Resources.StringArray(id);
        public Android.Graphics.Color GetColor(int id) => Device.Resources.Color(id);
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => new Android.Graphics.Drawables.Drawable(id);
    }

    public class AssetManager : Java.Lang.Object
    {
        public static AssetManager Instance { get; } = new AssetManager();
        static string Root => Path.Combine(AppContext.BaseDirectory, "Assets");
        static string Full(string name) => Path.Combine(Root, name);

        public Stream Open(string name) => File.OpenRead(Full(name));
        public AssetFileDescriptor OpenFd(string name) =>
            File.Exists(Full(name)) ? new AssetFileDescriptor(Full(name)) : throw new Java.IO.FileNotFoundException(name);
        public string[] List(string path)
        {
            var dir = Full(path);
            if (!Directory.Exists(dir)) return new string[0];
            var names = Directory.GetFileSystemEntries(dir);
            for (int i = 0; i < names.Length; i++) names[i] = Path.GetFileName(names[i]);
            global::System.Array.Sort(names, StringComparer.Ordinal);
            return names;
        }
    }

    public class AssetFileDescriptor : Java.Lang.Object
    {
        readonly string path;
        internal AssetFileDescriptor(string path) { this.path = path; }
        public Java.IO.FileDescriptor FileDescriptor => new Java.IO.FileDescriptor(path);
        public long StartOffset => 0;
        public long Length => new FileInfo(path).Length;
        public Stream CreateInputStream() => File.OpenRead(path);
        public void Close() { }
    }

    /// <summary>Styled attributes: the layout's own attributes (app:customFont="...") for the ids asked.</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly string[] values;
        internal TypedArray(Android.Util.IAttributeSet set, int[] attrs)
        {
            values = new string[attrs.Length];
            if (set is Android.Util.AttributeSet a)
                for (int i = 0; i < attrs.Length; i++)
                {
                    var name = Device.Resources.Name("Attribute", attrs[i]);
                    if (name != null) a.Values.TryGetValue(name, out values[i]);
                }
        }
        public string GetString(int index) => values[index];
        /// <summary>A dimension in pixels: sp and dp scale by the display's density.</summary>
        public float GetDimension(int index, float defaultValue)
        {
            var v = values[index];
            if (v == null) return defaultValue;
            var m = global::System.Text.RegularExpressions.Regex.Match(v, @"^([0-9.]+)(px|dp|dip|sp)?$");
            if (!m.Success) return defaultValue;
            float n = float.Parse(m.Groups[1].Value, global::System.Globalization.CultureInfo.InvariantCulture);
            return m.Groups[2].Value == "px" || m.Groups[2].Value == "" ? n : n * Resources.System.DisplayMetrics.Density;
        }
        public void Recycle() { }
    }
}

namespace Java.IO
{
    public class FileNotFoundException : global::System.IO.FileNotFoundException
    {
        public FileNotFoundException(string name) : base(name) { }
    }
}
