/*
 * Backs a dialog list of city search results, each with a toggle, and keeps at most one city
 * chosen. SelectedIndex holds the chosen position and CurrentToggle the toggle that currently
 * shows it. Checking a toggle unchecks the previous one, switches the dialog's button text to
 * "Set" and disables the search box, and unchecking reverses both. GetView recycles rows through a
 * holder in the view's Tag, copies the location into it, and sets each toggle's state from
 * SelectedIndex.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text.Method;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Android.Content.Res;

namespace CalraNia
{
    class SearchedCitiesListAdapter : BaseAdapter<MyLocation>
    {
        Dialog context;
        List<MyLocation> items;
        /// <summary>
        /// The toggle showing the chosen city, or null, used to uncheck it when another city is
        /// chosen.
        /// </summary>
        ToggleButton CurrentToggle;

        public override Java.Lang.Object GetItem(int position)
        {
            return base.GetItem(position);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count { get { return items.Count; } }
        public override MyLocation this[int index] { get { return items[index]; } }
        /// <summary>
        /// Position of the chosen city, or -1 when none is chosen.
        /// </summary>
        public int SelectedIndex = -1;

        public SearchedCitiesListAdapter(Dialog context,  List<MyLocation> items)
        {
            this.context = context;
            this.items = items;
        }

        void NativeToggleHandler(object sender, System.EventArgs e, CitiesViewHolder holder)
        {
            if ((sender as ToggleButton).Checked)
            {
                // Setting Checked in code does not raise Click, so unchecking the previous toggle
                // does not re-enter this handler.
                if (CurrentToggle != null) { CurrentToggle.Checked = false; }
                SelectedIndex = holder.Index;
                CurrentToggle = (ToggleButton)sender;
                context.FindViewById<MyTextView>(Resource.Id.timeXtv).Text = "Set";
                context.FindViewById<EditText>(Resource.Id.editText1).Enabled = false;
            }
            else
            {
                CurrentToggle = null;
                SelectedIndex = -1;
                context.FindViewById<MyTextView>(Resource.Id.timeXtv).Text = "Search";
                context.FindViewById<EditText>(Resource.Id.editText1).Enabled = true;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CitiesViewHolder holder = null;

            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.PopWindowRow, null);
                holder = new CitiesViewHolder();
                holder.Title = convertView.FindViewById<MyTextView>(Resource.Id.myTextView1);
                holder.Toggle = convertView.FindViewById<ToggleButton>(Resource.Id.mySwitch1);
                // The lambda captures the holder, so the handler reads the Index of the row the
                // view shows at tap time.
                holder.ToggleHandler = new System.EventHandler((object s, System.EventArgs e) => { NativeToggleHandler(s, e, holder); });
                convertView.Tag = holder;
            }

            if (holder == null)
            {
                holder = (CitiesViewHolder)convertView.Tag;
                // Removes the handler from the previous binding so it is attached only once at the
                // add below.
                holder.Toggle.Click -= holder.ToggleHandler;
            }

            var v = items[position];
            // Copies every location field into the holder, so the row's view carries the full
            // location it displays.
            holder.Latitude = v.Latitude;
            holder.Longitude = v.Longitude;
            holder.Name = v.Name;
            holder.Country = v.Country;
            holder.AdminName1 = v.AdminName1;
            holder.AdminName2 = v.AdminName2;
            holder.AdminName3 = v.AdminName3;
            holder.AdminName4 = v.AdminName4;
            holder.AdminName5 = v.AdminName5;
            holder.Timezone = v.Timezone;
            holder.DSTTimezone = v.DSTTimezone;
            holder.TimezoneId = v.TimezoneId;

            holder.Toggle.Click += holder.ToggleHandler;
            // Example: Name "X" and AdminName1 "Y" show as "X, Y"; a null AdminName1 leaves "X, ".
            holder.Title.Text = v.Name + ", " + v.AdminName1;
            holder.Index = position;
            // The checked state comes from SelectedIndex, so a recycled view never shows a stale
            // check, and CurrentToggle follows the view that shows the selected city.
            if (position == SelectedIndex) { holder.Toggle.Checked = true; CurrentToggle = holder.Toggle; } else { holder.Toggle.Checked = false; if (CurrentToggle == holder.Toggle) { CurrentToggle = null; } }

            return convertView;
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in a View's Tag.
        /// </summary>
        class CitiesViewHolder : Java.Lang.Object
        {
            public MyTextView Title;
            public ToggleButton Toggle;
            public double Latitude;
            public double Longitude;
            public double Timezone;
            public string Name;
            public string AdminName1;
            public string AdminName2;
            public string AdminName3;
            public string AdminName4;
            public string AdminName5;
            public string Country;
            public double DSTTimezone;
            public string TimezoneId;
            public System.EventHandler ToggleHandler;
            public int Index;
        }
    }
}
