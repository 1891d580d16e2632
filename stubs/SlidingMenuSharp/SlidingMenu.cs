// Stand-in for the SlidingMenuSharp side-menu control: it holds the activity's content view and
// the menu views behind it (left and right); Toggle shows or hides the menu.
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SlidingMenuSharp
{
    public enum MenuMode { Left = 0, Right = 1, LeftRight = 2 }
    public enum SlideStyle { Window = 0, Content = 1 }
    public enum TouchMode { Margin = 0, Fullscreen = 1, None = 2 }

    public class SlidingMenu : RelativeLayout
    {
        Activity activity;
        public View Menu { get; private set; }
        public View SecondaryMenu { get; private set; }
        /// <summary>Which menu is out: none, the left one or the right one.</summary>
        public View Showing { get; private set; }

        public SlidingMenu(Context context) : base(context) { }

        /// <summary>
        /// In this stub the behind, fade, touch, mode and shadow settings are only stored and
        /// change nothing shown, whereas the real control lays itself out and takes touches by
        /// them.
        /// </summary>
        public int BehindOffsetRes { get; set; }
        public int BehindWidth { get; set; }
        public float BehindScrollScale { get; set; }
        public bool FadeEnabled { get; set; }
        public TouchMode TouchModeAbove { get; set; }
        public MenuMode Mode { get; set; }
        public Android.Graphics.Drawables.Drawable ShadowDrawable { get; set; }
        public bool IsMenuShowing => Showing != null;
        public bool IsSecondaryMenuShowing => Showing != null && Showing == SecondaryMenu;

        /// <summary>Takes the activity's content view into the menu's content, as the control does.</summary>
        public void AttachToActivity(Activity activity, SlideStyle style)
        {
            this.activity = activity;
            Android.Device.AttachMenu(activity, this);
        }

        public void SetMenu(int layoutId) => SetMenu(new LayoutInflater(Context).Inflate(layoutId, null));
        public void SetMenu(View view) { if (Menu != null) RemoveView(Menu); Menu = view; Menu.Visibility = ViewStates.Gone; AddView(view); }
        public void SetSecondaryMenu(int layoutId) => SetSecondaryMenu(new LayoutInflater(Context).Inflate(layoutId, null));
        public void SetSecondaryMenu(View view) { if (SecondaryMenu != null) RemoveView(SecondaryMenu); SecondaryMenu = view; SecondaryMenu.Visibility = ViewStates.Gone; AddView(view); }

        void Show(View menu)
        {
            if (Showing != null) Showing.Visibility = ViewStates.Gone;
            Showing = menu;
            if (menu != null) menu.Visibility = ViewStates.Visible;
        }
        public void ShowMenu() => Show(Menu);
        /// <summary>
        /// The animate flag is ignored here, and so are the ShowSecondaryMenu and ShowContent
        /// overloads below: the menu changes at once, whereas the real control slides it when
        /// animate is true.
        /// </summary>
        public void ShowMenu(bool animate) => Show(Menu);
        public void ShowSecondaryMenu() => Show(SecondaryMenu);
        public void ShowSecondaryMenu(bool animate) => Show(SecondaryMenu);
        public void ShowContent() => Show(null);
        public void ShowContent(bool animate) => Show(null);
        /// <summary>Opens the left menu when none is out, closes the one that is.</summary>
        public void Toggle() => Show(IsMenuShowing ? null : Menu);
        public void Toggle(bool animate) => Toggle();
    }

    /// <summary>The control's resource ids, which the app's Resource.UpdateIdValues assigns.</summary>
    public class Resource
    {
        public class Attribute
        {
            public static int behindOffset, behindScrollScale, behindWidth, fadeDegree, fadeEnabled, mode, selectorDrawable,
                selectorEnabled, shadowDrawable, shadowWidth, touchModeAbove, touchModeBehind, viewAbove, viewBehind;
        }
        public class Id { public static int fullscreen, left, margin, right, selected_view, slidingmenumain; }
        public class Layout { public static int slidingmenumain; }
        public class Styleable
        {
            public static int[] SlidingMenu;
            public static int SlidingMenu_behindOffset, SlidingMenu_behindScrollScale, SlidingMenu_behindWidth, SlidingMenu_fadeDegree,
                SlidingMenu_fadeEnabled, SlidingMenu_mode, SlidingMenu_selectorDrawable, SlidingMenu_selectorEnabled,
                SlidingMenu_shadowDrawable, SlidingMenu_shadowWidth, SlidingMenu_touchModeAbove, SlidingMenu_touchModeBehind,
                SlidingMenu_viewAbove, SlidingMenu_viewBehind;
        }
    }
}
