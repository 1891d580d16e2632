// The Android device stand-in, resource part: the app's Resource ids by name, its values
// (strings, string-arrays, colours), its manifest, and layouts inflated from Resources/layout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
    public static partial class Device
    {
        public static ResourceTable Resources { get; private set; }
        public static LayoutInflaterEngine Layouts { get; private set; }
        static string ResourcesDir => Path.Combine(AppContext.BaseDirectory, "Resources");

        static class AppManifest
        {
            static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
            public static string Package()
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml");
                return File.Exists(file) ? (string)XDocument.Load(file).Root.Attribute("package") : null;
            }
        }

        /// <summary>Takes the activity's content into the side menu, which becomes the activity's view.</summary>
        public static void AttachMenu(Android.App.Activity activity, ViewGroup menu)
        {
            if (activity.Content != null) menu.AddView(activity.Content);
            activity.Content = menu;
        }
    }

    /// <summary>The app's Resource constants, both ways, and the values files.</summary>
    public class ResourceTable
    {
        readonly Dictionary<(string Kind, int Id), string> names = new Dictionary<(string, int), string>();
        readonly Dictionary<(string Kind, string Name), int> ids = new Dictionary<(string, string), int>();
        readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        readonly Dictionary<string, string[]> arrays = new Dictionary<string, string[]>();
        readonly Dictionary<string, string> colors = new Dictionary<string, string>();

        public ResourceTable(Assembly app)
        {
            var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            if (resource != null)
                foreach (var kind in resource.GetNestedTypes())
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int value = (int)f.GetValue(null);
                        names.TryAdd((kind.Name, value), f.Name);
                        ids[(kind.Name, f.Name)] = value;
                    }
            var values = Path.Combine(AppContext.BaseDirectory, "Resources", "values");
            if (Directory.Exists(values))
                foreach (var file in Directory.GetFiles(values, "*.xml"))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                    {
                        var name = (string)e.Attribute("name");
                        if (name == null) continue;
                        // Only string, string-array and color entries are kept; other value kinds
                        // such as dimen, integer or plurals are skipped here, though Android
                        // compiles them as resources too.
                        switch (e.Name.LocalName)
                        {
                            case "string": strings[name] = Unescape(e.Value); break;
                            case "string-array": arrays[name] = e.Elements("item").Select(i => Unescape(Value(i.Value))).ToArray(); break;
                            case "color": colors[name] = e.Value.Trim(); break;
                        }
                    }
        }

        static string Unescape(string s) => s.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");

        public string Name(string kind, int id) => names.TryGetValue((kind, id), out var n) ? n : null;
        public int Id(string kind, string name) => ids.TryGetValue((kind, name), out var v) ? v : 0;

        /// <summary>A layout's @string/x reference or plain text.</summary>
        public string Value(string text) =>
            text != null && text.StartsWith("@string/") ? (strings.TryGetValue(text.Substring(8), out var s) ? s : text) : text;

        public string String(int id)
        {
            var name = Name("String", id);
            if (name == null || !strings.TryGetValue(name, out var s)) throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            return s;
        }
        public string[] StringArray(int id)
        {
            var name = Name("Array", id);
            if (name == null || !arrays.TryGetValue(name, out var a)) throw new Android.Content.Res.Resources.NotFoundException("Array resource ID #0x" + id.ToString("x"));
            return a;
        }
        public Android.Graphics.Color Color(int id)
        {
            var name = Name("Color", id);
            // An id with no colour gives black in this stub, whereas Android's Resources.GetColor
            // throws Resources.NotFoundException.
            return name != null && colors.TryGetValue(name, out var c) ? Android.Graphics.Color.ParseColor(c) : Android.Graphics.Color.Black;
        }
    }

    /// <summary>Builds view trees from Resources/layout/NAME.axml, NAME from the app's Resource.Layout field.</summary>
    public class LayoutInflaterEngine
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        readonly Assembly app;
        public LayoutInflaterEngine(Assembly app) { this.app = app; }

        public View Inflate(Context context, int layoutId)
        {
            switch (layoutId)
            {
                case Android.Resource.Layout.SimpleSpinnerItem:
                case Android.Resource.Layout.SimpleSpinnerDropDownItem:
                    // Both built-in spinner layouts give a plain TextView with the text1 id,
                    // without the styling of Android's own layout files. On Android the drop-down
                    // one is a CheckedTextView.
                    return new TextView(context) { Id = 16908308, IdName = "text1" };
            }
            var name = Device.Resources.Name("Layout", layoutId) ?? throw new Android.Content.Res.Resources.NotFoundException("Layout resource ID #0x" + layoutId.ToString("x"));
            return InflateFile(context, name);
        }

        View InflateFile(Context context, string name)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", "layout", name + ".axml");
            if (!File.Exists(file)) throw new Android.Content.Res.Resources.NotFoundException("layout/" + name + ".axml");
            return Build(context, XDocument.Load(file).Root);
        }

        View Build(Context context, XElement e)
        {
            var tag = e.Name.LocalName;
            if (tag == "include")
            {
                var included = InflateFile(context, ((string)e.Attribute("layout")).Replace("@layout/", ""));
                Apply(included, e);
                return included;
            }
            if (tag == "fragment") return Fragment(context, e);
            var view = Create(context, tag, e.HasElements, e);
            Apply(view, e);
            if (view is ViewGroup group)
                foreach (var child in e.Elements())
                    group.AddView(Build(context, child));
            return view;
        }

        View Create(Context context, string tag, bool hasChildren, XElement e)
        {
            var attrs = new Android.Util.AttributeSet();
            foreach (var a in e.Attributes()) attrs.Values[a.Name.LocalName] = a.Value;
            Type type = tag.Contains('.') ? FindType(tag) : typeof(TextView).Assembly.GetType("Android.Widget." + tag) ?? typeof(View).Assembly.GetType("Android.Views." + tag);
            // A tag that names no known view class becomes a LinearLayout or a bare View here,
            // whereas Android's LayoutInflater throws an InflateException.
            if (type == null || !typeof(View).IsAssignableFrom(type)) type = hasChildren ? typeof(LinearLayout) : typeof(View);
            var withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(Android.Util.IAttributeSet) });
            // Framework widgets are made with the context alone, so their XML attributes reach
            // them only through Apply. Android calls the (Context, IAttributeSet) constructor for
            // every view it inflates.
            if (withAttrs != null && type.Assembly != typeof(View).Assembly) return (View)withAttrs.Invoke(new object[] { context, attrs });
            return (View)Activator.CreateInstance(type, context);
        }

        Type FindType(string fullName) =>
            app.GetType(fullName) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null)
            ?? app.GetTypes().FirstOrDefault(t => t.FullName.Equals(fullName, StringComparison.OrdinalIgnoreCase) || t.Name == fullName.Split('.').Last());

        void Apply(View view, XElement e)
        {
            var id = (string)e.Attribute(A + "id");
            if (id != null)
            {
                var idName = id.Substring(id.IndexOf('/') + 1);
                view.IdName = idName;
                view.Id = Device.Resources.Id("Id", idName);
            }
            switch ((string)e.Attribute(A + "visibility"))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
            }
            var tagValue = (string)e.Attribute(A + "tag");
            if (tagValue != null) view.Tag = Device.Resources.Value(tagValue);
            if (view is TextView tv)
            {
                var text = (string)e.Attribute(A + "text");
                if (text != null) tv.Text = Device.Resources.Value(text);
            }
            if (view is CompoundButton cb && (string)e.Attribute(A + "checked") == "true") cb.Checked = true;
            if (view is ProgressBar pb)
            {
                if (int.TryParse((string)e.Attribute(A + "max"), out var max)) pb.Max = max;
                if (int.TryParse((string)e.Attribute(A + "progress"), out var p)) pb.Progress = p;
            }
        }

        /// <summary>A &lt;fragment&gt;: the named class is made and started in a frame that stands for it.</summary>
        View Fragment(Context context, XElement e)
        {
            var frame = new FrameLayout(context);
            Apply(frame, e);
            var className = (string)e.Attribute(A + "name") ?? (string)e.Attribute("class");
            var fragment = (Android.Support.V4.App.Fragment)Activator.CreateInstance(FindType(className), true);
            fragment.ContainerId = frame.Id;
            if (context is Android.Support.V4.App.FragmentActivity fa)
            {
                fa.SupportFragmentManager.Fragments.Add(fragment);
                fragment.Attach(fa, frame);
            }
            return frame;
        }
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        public class NotFoundException : Exception { public NotFoundException(string m) : base(m) { } }
    }
}
