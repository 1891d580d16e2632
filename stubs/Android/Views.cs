// Stand-in for Android.Views of Mono.Android: a view tree without drawing. Views keep their
// state (id, tag, visibility, layout parameters) and raise their events when the Device
// performs a click, long click or touch on them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum WindowFeatures { NoTitle = 1 }
    [Flags] public enum WindowManagerFlags { DimBehind = 2, Fullscreen = 1024, KeepScreenOn = 128 }
    [Flags] public enum GravityFlags { Center = 17, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    public interface IViewParent { void RequestDisallowInterceptTouchEvent(bool disallow); }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; }
        public MotionEvent(MotionEventActions action) { Action = action; }
    }

    public class Menu : Java.Lang.Object { }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public int X { get; set; }
        public int Y { get; set; }
        /// <summary>
        /// Height starts as WrapContent here; Android's no-argument constructor makes both width
        /// and height MatchParent.
        /// </summary>
        public WindowManagerLayoutParams() : base(-1, -2) { }
    }

    public class Window : Java.Lang.Object
    {
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        /// <summary>
        /// Does nothing in this stub, unlike Android, which clears the given flags from the
        /// window's attributes.
        /// </summary>
        public void ClearFlags(WindowManagerFlags flags) { }
        public void SetBackgroundDrawable(Drawable drawable) { }
        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        public LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Device.Layouts.Inflate(context, resource);
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }
    }

    public class View : Java.Lang.Object
    {
        public interface IOnClickListener { void OnClick(View v); }
        public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }

        public class LongClickEventArgs : EventArgs
        {
            public bool Handled { get; set; }
            public LongClickEventArgs(bool handled) { Handled = handled; }
        }
        public class TouchEventArgs : EventArgs
        {
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
        }
        public class ScrollChangeEventArgs : EventArgs
        {
            public int ScrollX { get; } public int ScrollY { get; } public int OldScrollX { get; } public int OldScrollY { get; }
            public ScrollChangeEventArgs(View v, int x, int y, int oldX, int oldY) { ScrollX = x; ScrollY = y; OldScrollX = oldX; OldScrollY = oldY; }
        }

        public Context Context { get; }
        public int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        public int BackgroundResource { get; private set; }
        public IViewParent Parent => ParentGroup;
        internal ViewGroup ParentGroup;
        /// <summary>
        /// Always null in this stub; on Android an attached view gives its window's token.
        /// </summary>
        public Android.OS.IBinder WindowToken => null;
        /// <summary>The layout's name for the view's id (android:id), for the screen print.</summary>
        public string IdName { get; set; }
        readonly Dictionary<int, Java.Lang.Object> tags = new Dictionary<int, Java.Lang.Object>();
        IOnClickListener clickListener;

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;

        public View(Context context) { Context = context; }
        public View(Context context, Android.Util.IAttributeSet attrs) : this(context) { }
        public View(Context context, Android.Util.IAttributeSet attrs, int defStyle) : this(context) { }
        protected View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        /// <summary>
        /// Falls back to 480 by 48 without a positive layout size; Android reports the measured
        /// size, which is 0 before layout.
        /// </summary>
        public int Width => LayoutParameters?.Width > 0 ? LayoutParameters.Width : 480;
        public int Height => LayoutParameters?.Height > 0 ? LayoutParameters.Height : 48;

        public void SetTag(int key, Java.Lang.Object tag) => tags[key] = tag;
        public Java.Lang.Object GetTag(int key) => tags.TryGetValue(key, out var t) ? t : null;

        public virtual T FindViewById<T>(int id) where T : View => Find(id) as T;
        public View FindViewById(int id) => Find(id);
        /// <summary>
        /// A view whose Id is -1 matches a search for -1 here, while Android returns null for that
        /// id.
        /// </summary>
        internal virtual View Find(int id) => Id == id ? this : null;

        public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }
        public void SetBackgroundResource(int resid) { BackgroundResource = resid; }
        public void SetBackgroundDrawable(Drawable d) { Background = d; }
        public void SetOnClickListener(IOnClickListener listener) { clickListener = listener; Clickable = true; }

        public bool HasClickHandler => Click != null || clickListener != null;
        public virtual bool PerformClick()
        {
            if (Click == null && clickListener == null) return false;
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }
        public bool PerformLongClick()
        {
            // Returns true whenever a handler is attached and ignores Handled, while Android
            // returns whether the long click was handled.
            if (LongClick == null) return false;
            LongClick(this, new LongClickEventArgs(true));
            return true;
        }
        /// <summary>A tap as a touch: down then up, to the Touch handlers.</summary>
        public bool PerformTouch()
        {
            if (Touch == null) return false;
            Touch(this, new TouchEventArgs(true, new MotionEvent(MotionEventActions.Down)));
            Touch(this, new TouchEventArgs(true, new MotionEvent(MotionEventActions.Up)));
            return true;
        }
        /// <summary>
        /// Always false in this stub; Android's base View consumes the event and returns true when
        /// the view is clickable.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual void Draw(Canvas canvas) { }
    }

    public class ViewGroup : View, IViewParent
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public int Width { get; set; }
            public int Height { get; set; }
            public LayoutParams(int width, int height) { Width = width; Height = height; }
        }
        public class MarginLayoutParams : LayoutParams
        {
            public int LeftMargin, TopMargin, RightMargin, BottomMargin;
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }

        internal readonly List<View> Children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, Android.Util.IAttributeSet attrs) : base(context) { }

        public int ChildCount => Children.Count;
        public virtual View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;
        public virtual void AddView(View child)
        {
            // A child that already has a parent is moved here; Android throws
            // IllegalStateException instead.
            child.ParentGroup?.RemoveView(child);
            child.ParentGroup = this;
            Children.Add(child);
        }
        public void RemoveView(View child) { Children.Remove(child); child.ParentGroup = null; }
        public void RemoveAllViews() { foreach (var c in Children) c.ParentGroup = null; Children.Clear(); }
        public void RequestDisallowInterceptTouchEvent(bool disallow) { }
        public IEnumerable<View> ChildViews => Children;

        internal override View Find(int id)
        {
            if (Id == id) return this;
            foreach (var child in Children)
            {
                var found = child.Find(id);
                if (found != null) return found;
            }
            return null;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1 }
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6 }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(Android.OS.IBinder token, HideSoftInputFlags flags) => true;
    }
}

namespace Android.Views.Animations { /* only imported by the app */ public static class Marker { } }
