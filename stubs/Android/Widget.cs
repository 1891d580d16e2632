// Stand-in for Android.Widget of Mono.Android: text, buttons, lists and spinners that keep
// their state; list rows come from the adapter's own GetView, as on Android.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class Toast : Java.Lang.Object
    {
        public Context Context { get; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public string Text { get; private set; }
        public Toast(Context context) { Context = context; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.GetString(resId), duration);
        /// <summary>
        /// Ignored in this stub; on Android it places the toast on screen.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int x, int y) { }
        public void SetText(string text) { Text = text; }
        public void Show() => Device.ShowToast(Text ?? Device.TextOf(View));
    }

    public class TextView : View
    {
        public class EditorActionEventArgs : EventArgs
        {
            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId) { Handled = handled; ActionId = actionId; }
        }

        string text = "";
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context) { }
        public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context) { }
        protected TextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public string Text
        {
            get => text;
            set
            {
                var old = text;
                text = value ?? "";
                if (old != text) TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(text, 0, old.Length, text.Length));
            }
        }
        public Java.Lang.ICharSequence TextFormatted
        {
            get => new Java.Lang.String(text);
            set => Text = value?.ToString();
        }
        public float TextSize { get; private set; } = 14;
        public Typeface Typeface { get; set; }
        public Color TextColor { get; private set; }
        public int MaxLines { get; private set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        public void SetTextColor(Color color) { TextColor = color; }
        /// <summary>
        /// The unit is ignored and the size kept as given, while Android converts it to pixels,
        /// which TextSize then returns.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) { TextSize = size; }
        /// <summary>
        /// The style argument is ignored here; Android applies it, faking bold or italic when the
        /// typeface lacks them.
        /// </summary>
        public void SetTypeface(Typeface typeface, TypefaceStyle style) { Typeface = typeface; }
        public void SetMaxLines(int lines) { MaxLines = lines; }

        /// <summary>The keyboard's action key: the EditorAction handlers get it.</summary>
        public bool PerformEditorAction(Android.Views.InputMethods.ImeAction action)
        {
            if (EditorAction == null) return false;
            EditorAction(this, new EditorActionEventArgs(false, action));
            return true;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context) { }
    }

    public class CompoundButton : Button
    {
        public CompoundButton(Context context) : base(context) { }
        public bool Checked { get; set; }
        public void Toggle() => Checked = !Checked;
        /// <summary>A tap flips the state, then the click handlers run.</summary>
        public override bool PerformClick() { Toggle(); base.PerformClick(); return true; }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public int ImageResource { get; private set; }
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context) { }
        public void SetImageResource(int resId) { ImageResource = resId; }
    }

    public class ProgressBar : View
    {
        int progress;
        public ProgressBar(Context context) : base(context) { }
        public int Max { get; set; } = 100;
        public virtual int Progress { get => progress; set => progress = Math.Max(0, Math.Min(value, Max)); }
    }

    public class AbsSeekBar : ProgressBar { public AbsSeekBar(Context context) : base(context) { } }

    public class SeekBar : AbsSeekBar
    {
        public class ProgressChangedEventArgs : EventArgs
        {
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
        }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public SeekBar(Context context) : base(context) { }
        public override int Progress
        {
            get => base.Progress;
            set => SetProgress(value, false);
        }
        /// <summary>The user drags the bar: the ProgressChanged handlers get it as from the user.</summary>
        public void SetProgress(int value, bool fromUser)
        {
            int old = base.Progress;
            base.Progress = value;
            if (old != base.Progress) ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, base.Progress, fromUser));
        }
    }

    public class LinearLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public float Weight;
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
        }
        public Orientation Orientation { get; set; }
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public event EventHandler<ScrollChangeEventArgs> ScrollChange;
        public int ScrollX { get; private set; }
        public int ScrollY { get; private set; }
        public void ScrollTo(int x, int y)
        {
            int ox = ScrollX, oy = ScrollY;
            ScrollX = x; ScrollY = y;
            // Raised even when the position is unchanged, and the position is not kept within the
            // content, while Android's ScrollView clamps it and reports only a change.
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, ox, oy));
        }
    }


    public interface IAdapter { int Count { get; } Java.Lang.Object GetItem(int position); long GetItemId(int position); View GetView(int position, View convertView, ViewGroup parent); }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public BaseAdapter() { }
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual bool HasStableIds => false;
        /// <summary>
        /// Both do nothing here: rows come from the adapter anew on each GetChildAt, so there are
        /// no observers to notify.
        /// </summary>
        public void NotifyDataSetChanged() { }
        public void NotifyDataSetInvalidated() { }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) { object item = this[position]; return item as Java.Lang.Object ?? new Java.Lang.Boxed(item); }
    }

    /// <summary>An adapter over texts, one framework row each.</summary>
    public class ArrayAdapter : BaseAdapter
    {
        protected readonly Context context;
        protected readonly int resource;
        internal readonly List<object> Items = new List<object>();
        public ArrayAdapter(Context context, int resource) { this.context = context; this.resource = resource; }
        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId)
        {
            var adapter = new ArrayAdapter(context, textViewResId);
            adapter.Items.AddRange(context.Resources.GetStringArray(textArrayResId));
            return adapter;
        }
        /// <summary>
        /// Ignored in this stub; Android uses this layout for the drop-down rows.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }
        public override int Count => Items.Count;
        public override Java.Lang.Object GetItem(int position) => new Java.Lang.Boxed(Items[position]);
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Inflates a new row on each call and ignores convertView, which Android's
            // ArrayAdapter reuses when given.
            var view = (TextView)Device.Layouts.Inflate(context, resource);
            view.Text = Convert.ToString(Items[position]);
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource) { foreach (var o in objects) Items.Add(o); }
        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource) { foreach (var o in objects) Items.Add(o); }
    }

    public abstract class AdapterView : ViewGroup
    {
        public interface IOnItemClickListener { void OnItemClick(AdapterView parent, View view, int position, long id); }

        public class ItemClickEventArgs : EventArgs
        {
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
        }

        protected AdapterView(Context context) : base(context) { }
        internal abstract IAdapter RawAdapter { get; }
        public int Count => RawAdapter?.Count ?? 0;
        public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);
        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? -1;
        /// <summary>The row view for a position, made by the adapter's GetView.</summary>
        public override View GetChildAt(int index)
        {
            var adapter = RawAdapter;
            if (adapter == null || index < 0 || index >= adapter.Count) return null;
            // Each call gives a freshly made row, so two calls for one index return different
            // views; Android returns the laid-out child, counted from the first visible row.
            return adapter.GetView(index, null, this);
        }
    }

    public class ListView : AdapterView
    {
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public ListView(Context context) : base(context) { }
        public IListAdapter Adapter { get; set; }
        internal override IAdapter RawAdapter => Adapter;
        public IOnItemClickListener OnItemClickListener { get; set; }
        public Android.Graphics.Drawables.Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        public int SelectedPosition { get; private set; }
        public void SetSelection(int position) { SelectedPosition = position; }
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null && OnItemClickListener == null) return false;
            OnItemClickListener?.OnItemClick(this, view, position, id);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }
    }


    public abstract class AbsSpinner : AdapterView
    {
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        protected AbsSpinner(Context context) : base(context) { }
        public ISpinnerAdapter Adapter { get; set; }
        internal override IAdapter RawAdapter => Adapter;
        public int SelectedItemPosition { get; private set; }
        internal int ReportedPosition = -1;
        public void SetSelection(int position) { SelectedItemPosition = position; }
        public Java.Lang.Object SelectedItem => Count > 0 ? GetItemAtPosition(SelectedItemPosition) : null;
        /// <summary>As Android does once laid out: the handlers get the selection when it is new.</summary>
        internal void ReportSelection()
        {
            if (Adapter == null || Adapter.Count == 0 || ReportedPosition == SelectedItemPosition || ItemSelected == null) return;
            ReportedPosition = SelectedItemPosition;
            // Passes a null row view and the position as id, while Android passes the selected
            // row's view and the adapter's id for it.
            ItemSelected(this, new ItemSelectedEventArgs(this, null, SelectedItemPosition, SelectedItemPosition));
        }
    }

    public class Spinner : AbsSpinner { public Spinner(Context context) : base(context) { } }
}
