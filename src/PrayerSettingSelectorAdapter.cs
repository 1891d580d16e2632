/*
 * Backs a dialog list of prayer setting options, where each row is a name and a toggle, working in
 * multi-select or single-select mode. GetView recycles rows through a holder in the view's Tag and
 * sets each toggle from the item's Value. A tap goes to NativeToggleHandler. In multi-select mode
 * it writes the tapped row's new state to the Prayer table. In single-select mode it moves the
 * single 1 from the row at SelectedIndex to the tapped row, both in memory and in the table. The
 * redraw then re-derives SelectedIndex and every visible toggle's state from the values, and
 * cancelling the dialog sets or cancels alarm 666.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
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
    class PrayerSettingSelectorAdapter : BaseAdapter<PrayerSettingItem>
    {
        Dialog context;
        List<PrayerSettingItem> items;
        private Context ParentContext;
        private bool MultiSelect;

        public override Java.Lang.Object GetItem(int position)
        {
            return base.GetItem(position);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count { get { return items.Count; } }
        public override PrayerSettingItem this[int index] { get { return items[index]; } }

        public int SelectedIndex = -1;
        public int SettingIndex = -1;

        public PrayerSettingSelectorAdapter(Dialog context, Context pcontext, List<PrayerSettingItem> items, bool MultiSelect
            , string Line1, string Line2) : base()
        {
            this.context = context;
            this.items = items;
            // FindLastIndex gives -1 when no item has Value 1; with values 0,1,0,1 it gives 3.
            SelectedIndex = items.FindLastIndex(item => item.Value == 1);
            ParentContext = pcontext;
            this.MultiSelect = MultiSelect;
            context.FindViewById<TextView>(Resource.Id.TitleTextView).Text = Line1;
            context.FindViewById<TextView>(Resource.Id.VersionTextView).Text = Line2;
            context.CancelEvent += async delegate { await RescheduleAlarm(); };
        }

        async Task RescheduleAlarm()
        {
            await Task.Run(() =>
            {
                Database mydb = new Database();
                MyGlobals.ShowPrayerTimes = mydb.GetIntQuery("select value from Prayer where id =14;");
                Intializer myintializer = new Intializer();
                if (MyGlobals.ShowPrayerTimes == 1 & MyGlobals.Latitude != 99999999 & MyGlobals.Longitude != 99999999)
                {
                    myintializer.SetNextAlarm(ParentContext, 666);
                }
                else
                {
                    myintializer.CancelAlarm(ParentContext, 666);
                }
                myintializer = null;
            });
        }

        void NativeToggleHandler(object sender, System.EventArgs e, SettingItemViewHolder holder)
        {
            Database mydb = new Database();
            if (MultiSelect)
            {
                // Click fires after the toggle has flipped, so Checked is already the state the
                // user chose.
                if ((sender as ToggleButton).Checked)
                {
                    items[holder.Index].Value = 1;
                    mydb.ExecuteQuery("update Prayer set Value = 1 where id = " + holder.ID.ToString() + " and methodid =" + holder.Index.ToString() + ";");
                }
                else
                {
                    items[holder.Index].Value = 0;
                    mydb.ExecuteQuery("update Prayer set Value = 0 where id = " + holder.ID.ToString() + " and methodid =" + holder.Index.ToString() + ";");
                }
            }
            else
            {
                // Tapping the already-selected row writes nothing. The toggle has flipped off, but
                // the redraw below turns it back on because its Value is still 1, so in
                // single-select mode a choice cannot be cleared by tapping it.
                if (holder.Index != SelectedIndex)
                {
                    // Clearing every row with this setting id first leaves the tapped row as the
                    // only one of that id set to 1.
                    mydb.ExecuteQuery("update Prayer set Value = 0 where id = " + holder.ID.ToString() + ";");
                    mydb.ExecuteQuery("update Prayer set Value = 1 where id = " + holder.ID.ToString() + " and methodid =" + holder.Index.ToString() + ";");
                    items[holder.Index].Value = 1;
                    mydb.ExecuteQuery("update Prayer set Value = 1 where id = " + holder.ID.ToString() + " and methodid =" + holder.Index.ToString() + ";");
                    // When SelectedIndex is -1 (nothing chosen yet), indexing throws and the empty
                    // catch skips the reset. SelectedIndex itself is not moved here; GetView sets
                    // it when the redraw binds the tapped row.
                    try { items[SelectedIndex].Value = 0; } catch { }
                    mydb.ExecuteQuery("update Prayer set Value = 0 where id = " + holder.ID.ToString() + " and methodid =" + SelectedIndex.ToString() + ";");
                }
            }
            mydb = null;
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            SettingItemViewHolder holder = null;

            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.PrayerSettingListRow, null);
                holder = new SettingItemViewHolder();
                holder.SettingName = convertView.FindViewById<MyTextView>(Resource.Id.myTextView1);
                holder.Toggle = convertView.FindViewById<ToggleButton>(Resource.Id.mySwitch1);
                // The lambda captures the holder, so the handler reads the Index of the row the
                // view shows at tap time.
                holder.ToggleHandler = new System.EventHandler((object s, System.EventArgs e) => { NativeToggleHandler(s, e, holder); });
                convertView.Tag = holder;
            }

            if (holder == null)
            {
                holder = (SettingItemViewHolder)convertView.Tag;
                // Removes the handler from the previous binding so it is attached only once at the
                // add below.
                holder.Toggle.Click -= holder.ToggleHandler;
            }

            var v = items[position];
            holder.ID = v.ID;
            holder.MethodID = v.MethodID;
            holder.SettingName.Text = v.Description;
            holder.Value = v.Value;
            holder.Toggle.Click += holder.ToggleHandler;
            holder.Index = position;
            holder.Toggle.Tag = position;
            // Binding records the last row with value 1 as SelectedIndex, as the constructor did
            // for the rows not drawn yet.
            if (v.Value == 1)
            {
                SelectedIndex = position;
                holder.Toggle.Checked = true;
            }
            else
            {
                holder.Toggle.Checked = false;
            }

            return convertView;
        }

        class SettingItemViewHolder : Java.Lang.Object
        {
            public MyTextView SettingName;
            public ToggleButton Toggle;
            public int ID;
            public int MethodID;
            public int Value;
            public System.EventHandler ToggleHandler;
            public int Index;
        }
    }
}
