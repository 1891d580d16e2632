using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace CalraNia
{
    /// <summary>
    /// TextView that takes its font file, base size and text type from the CustomFonts styleable.
    /// Its final size is the base size plus a global adjustment for Arabic or other text.
    /// </summary>
    public class MyTextView : TextView
    {
        #region Constructors
        float OriginalFontSize;
        protected MyTextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {

        }
        /// <summary>
        /// Need this constructor to use inside XML Layout
        /// </summary>
        public MyTextView(Context context)
            : this(context, null)
        {

        }
        /// <summary>
        /// Need this constructor to use inside XML Layout
        /// </summary>
        public MyTextView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {

        }
        float TextSizeAdjustment;

        public MyTextView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            TypedArray styledAttributes = context.ObtainStyledAttributes(attrs, Resource.Styleable.CustomFonts);
            string fontName = styledAttributes.GetString(0);
            // The base size in pixels defaults to 0 when the attribute is missing, so only the
            // adjustment would then set the size.
            OriginalFontSize = styledAttributes.GetDimension(1,0);
            string textType = styledAttributes.GetString(2);
            Refresh(textType);
            SetCustomFont(fontName);
            // Both values are read before Recycle; the typed array must not be used after that
            // call.
            styledAttributes.Recycle();
        }
        #endregion
        public void Refresh(string id)
        {
            // Only the exact text type "Arabic" uses the Arabic adjustment; any other value, null
            // included, gets the English one.
            if (id == "Arabic")
            {
                TextSizeAdjustment = MyGlobals.ArabicFontAdjustment;
            }
            else
            {
                TextSizeAdjustment = MyGlobals.EnglishFontAdjustment;
            }
            SetAdjustment(TextSizeAdjustment);
        }
        /// <summary>
        /// Adjust size of surrent text
        /// </summary>
        public void SetAdjustment(float topup)
        {
            // Px units are used because OriginalFontSize comes from GetDimension and is already in
            // pixels; the sum of 20 and 4 gives 24 px.
            SetTextSize(ComplexUnitType.Px, OriginalFontSize + topup);
        }
        /// <summary>
        /// This method is responsible in dynamically changing the Font of the Current TextView
        /// </summary>
        /// <param name="asset">Path to Custom Asset file</param>
        public void SetCustomFont(String asset)
        {
            Typeface tf = Typefaces.get(Context, asset);
            if (tf == null)
            {
                return;
            }

            TypefaceStyle style = TypefaceStyle.Normal;
            // The current style, such as bold from XML, is kept when the custom typeface is
            // applied.
            if (Typeface != null)
            {
                style = Typeface.Style;
            }

            SetTypeface(tf, style);
        }
    }
}
