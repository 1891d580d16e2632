using System.Collections.Generic;
using Android.Content;
using Android.Graphics;

namespace CalraNia
{
    /// <summary>
    /// Each font asset is loaded once per process and kept, so repeated views do not create new
    /// Typeface objects.
    /// </summary>
    public class Typefaces
    {
        static Dictionary<string, Typeface> cache = new Dictionary<string, Typeface>();

        /// <summary>
        /// Gets the Custom Typefaces so that they are available to the Application
        /// </summary>
        /// <param name="c">Current Application Context</param>
        /// <param name="fontname">Font Name</param>
        /// <returns>Custom Typeface</returns>
        public static Typeface get(Context c, string fontname)
        {
            // The cache is a plain Dictionary with no lock, so calls are expected from the UI
            // thread. A null font name throws here.
            if (!cache.ContainsKey(fontname))
            {
                Typeface tf = Typeface.CreateFromAsset(c.Assets, fontname);
                cache.Add(fontname, tf);
            }
            return cache[fontname];
        }
    }
}
