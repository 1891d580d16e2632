/*
 * Backs a dialog list of numeric prayer settings, where each row shows a name, a two-digit value
 * and plus and minus controls. GetView inflates or recycles a row, keeps its views and click
 * handlers in a holder stored in the row's Tag, and binds it to the item at that position. A tap
 * goes to NativeAdjustmentHandler, which moves the value by one within Min and Max, writes it to
 * the Prayer table and redraws the list. Cancelling the dialog runs RescheduleAlarm, which reads
 * the Prayer row with id 14 and then sets or cancels alarm 666.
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
    class PrayerSettingAdjustmentAdapter : BaseAdapter<PrayerSettingItem>
    {
        /// <summary>
        /// The dialog that hosts the list: rows are inflated with its LayoutInflater and its title
        /// views are filled in the constructor, while ParentContext is the separate context passed
        /// to the alarm calls.
        /// </summary>
        Dialog context;
        List<PrayerSettingItem> items;
        private Context ParentContext;
        /// <summary>
        /// Inclusive bounds: a tap never moves a value above Max or below Min.
        /// </summary>
        private int Max, Min;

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

        public PrayerSettingAdjustmentAdapter(Dialog context, Context pcontext, List<PrayerSettingItem> items, int max, int min
            , string Line1, string Line2) : base()
        {
            this.context = context;
            this.items = items;
            ParentContext = pcontext;
            Max = max;
            Min = min;
            context.FindViewById<TextView>(Resource.Id.TitleTextView).Text = Line1;
            context.FindViewById<TextView>(Resource.Id.VersionTextView).Text = Line2;
            // Cancelling the dialog is the only point in this class where the alarm is
            // re-evaluated after rows have been edited.
            context.CancelEvent += async delegate { await RescheduleAlarm(); };
        }

        async Task RescheduleAlarm()
        {
            // The database read and the alarm call run on a thread-pool thread. The result goes
            // into the shared MyGlobals.ShowPrayerTimes, which the condition below then reads.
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

        void NativeAdjustmentHandler(object sender, System.EventArgs e, SettingItemViewHolder holder)
        {
            Database mydb = new Database();
            if ((sender as MyTextView).Text == "+")
            {
                // Example with Max 5: a value of 3 becomes 4, and a value of 5 stays 5. The
                // direction comes from the tapped view's text, so exactly "+" increments and any
                // other text decrements.
                items[holder.Index].Value = (items[holder.Index].Value < Max) ? items[holder.Index].Value + 1 : items[holder.Index].Value;
            }
            else
            {
                items[holder.Index].Value = (items[holder.Index].Value > Min) ? items[holder.Index].Value - 1 : items[holder.Index].Value;
            }
            // The row's list position, not the item's MethodID, is written as methodid. The list
            // order therefore has to line up with the table's methodid values for the intended row
            // to change.
            mydb.ExecuteQuery("update Prayer set Value = " + items[holder.Index].Value.ToString()
                + " where id = " + holder.ID.ToString() + " and methodid =" + holder.Index.ToString() + ";");
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            SettingItemViewHolder holder = null;

            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.PrayerSetting2Row, null);
                holder = new SettingItemViewHolder();
                holder.SettingName = convertView.FindViewById<MyTextView>(Resource.Id.SettingName);
                holder.Plus = convertView.FindViewById<MyTextView>(Resource.Id.PlusListItem);
                holder.Minus = convertView.FindViewById<MyTextView>(Resource.Id.MinusListItem);
                holder.NumberDisplay = convertView.FindViewById<MyTextView>(Resource.Id.NumberDisplayTextView);
                // Each holder owns its own delegate instances so they can be removed by reference
                // on reuse. The lambda reads holder.Index at tap time, so it acts on whatever row
                // the view currently shows.
                holder.PlusHandler = new System.EventHandler((object s, System.EventArgs e) => { NativeAdjustmentHandler(s, e, holder); });
                holder.MinusHandler = new System.EventHandler((object s, System.EventArgs e) => { NativeAdjustmentHandler(s, e, holder); });
                convertView.Tag = holder;
            }

            if (holder == null)
            {
                holder = (SettingItemViewHolder)convertView.Tag;
                // A recycled view still carries the handlers from its last binding. Removing them
                // before they are added again below keeps one tap from changing the value twice.
                holder.Plus.Click -= holder.PlusHandler;
                holder.Minus.Click -= holder.MinusHandler;
            }

            var v = items[position];
            holder.ID = v.ID;
            holder.MethodID = v.MethodID;
            holder.SettingName.Text = v.Description;
            holder.Value = v.Value;
            holder.Plus.SetTag(Resource.Id.PlusListItem, "+");
            holder.Minus.SetTag(Resource.Id.PlusListItem, "-");
            holder.Plus.Click += holder.PlusHandler;
            holder.Minus.Click += holder.MinusHandler;
            holder.Index = position;
            // D2 pads to two digits: 5 shows as "05" and -3 as "-03".
            holder.NumberDisplay.Text = v.Value.ToString("D2");

            return convertView;
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in a View's Tag.
        /// </summary>
        class SettingItemViewHolder : Java.Lang.Object
        {
            public MyTextView SettingName;
            public MyTextView NumberDisplay;
            public MyTextView Plus;
            public MyTextView Minus;
            public int ID;
            public int MethodID;
            public int Value;
            public System.EventHandler PlusHandler;
            public System.EventHandler MinusHandler;
            public int Index;
        }
    }
}
