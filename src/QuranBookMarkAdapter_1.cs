/*
 * Drives a three-level bookmark picker inside one dialog, reusing the Para type for every level.
 * The id field is the level: 0 lists paras, 1 the surahs of the chosen para, and 2 the ayahs of
 * the chosen surah. At levels 0 and 1, a row tap records the tapped id, loads the next level from
 * the QuranBookmark table and rebuilds the list. At level 2 it records the ayah and cancels the
 * dialog, and the cancel handler then writes the chosen para, surah and ayah as the bookmark. Rows
 * whose BookMark is 1 are highlighted.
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
using Android.Support.V4.Content;

namespace CalraNia
{
    class QuranBookMarkAdapter_1 : BaseAdapter<Para>
    {
        private int SelectedColor = Color.ParseColor("#1b1b1b");
        private int SelectedPara = 0;

        internal List<Para> items;
        internal Dialog context;
        internal string keyword = string.Empty;
        /// <summary>
        /// Current level, 0, 1 or 2; it decides both the row text and what a tap does.
        /// </summary>
        internal int id;
        /// <summary>
        /// The para, surah and ayah chosen so far; 0 means not chosen yet.
        /// </summary>
        internal int paraid = 0;
        internal int surahid = 0;
        internal int aayahid = 0;
        internal string paraname;
        internal string surahname;

        public QuranBookMarkAdapter_1(Dialog context, List<Para> items, int id)
        {
            this.context = context;
            this.items = items;
            this.id = id;
            this.context.CancelEvent += Context_CancelEvent;
        }

        public void SetSelectedPara(int number)
        {
            SelectedPara = number;
            NotifyDataSetChanged();
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ParaViewHolder holder = null;
            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.QuranBookMark, null);
                holder = new ParaViewHolder();
                holder.ParaName = convertView.FindViewById<MyTextView>(Resource.Id.ParaNameTextView);
                holder.ListViewItemLayout = convertView.FindViewById<LinearLayout>(Resource.Id.llayout1);
                // The lambda reads the id field when the tap happens, not when the row is created,
                // so a recycled row acts on the current level.
                holder.ClickHandler = new System.EventHandler((object s, System.EventArgs e) => { NativeClickHandler(s, e, holder, id); });
                convertView.Tag = holder;
            }

            if (holder == null)
            {
                holder = (ParaViewHolder)convertView.Tag;
                holder.ListViewItemLayout.Click -= holder.ClickHandler;
            }

            var v = items[position];
            // Level 1 and 2 rows carry the path as a prefix. Because surahname is taken from a
            // level-1 row that already holds the para prefix, para "A", surah "B" and ayah "C"
            // show as "A ◀ B ◀  ﴿C﴾".
            if (id == 0) { holder.ParaName.Text = v.ParaNameArabic; }
            else if (id == 1) { holder.ParaName.Text = paraname + " ◀ " + v.ParaNameArabic; }
            else if (id == 2) { holder.ParaName.Text = surahname + " ◀  ﴿" + v.ParaNameArabic + "﴾"; }
            holder.ParaID = v.ParaID;
            holder.ListViewItemLayout.Click += holder.ClickHandler;

            // Both branches set background and text colour, so a recycled row that was highlighted
            // is reset.
            if (v.BookMark == 1)
            {
                Color mycolor = new Color(ContextCompat.GetColor(context.Context, Resource.Color.DarkYellow));
                convertView.SetBackgroundColor(mycolor);
                holder.ParaName.SetTextColor(Color.Black);
            }
            else
            {
                convertView.SetBackgroundColor(Color.Transparent);
                holder.ParaName.SetTextColor(Color.ParseColor("#E6E7E8"));
            }

            return convertView;
        }

        private void Context_CancelEvent(object sender, System.EventArgs e)
        {
            // All three ids are nonzero only once an ayah has been picked, so cancelling at an
            // earlier level leaves the table unchanged.
            if (paraid != 0 && surahid != 0 && aayahid != 0)
            {
                Database mydb = new Database();
                // Clearing every row first leaves only rows matching the chosen ids at 1.
                mydb.ExecuteQuery("update QuranBookmark set bookmark = 0;");
                mydb.ExecuteQuery("update QuranBookmark set bookmark = 1 where paraid =" + paraid.ToString() + " and surahid =" + surahid.ToString() + " and ayahid=" + aayahid.ToString() + ";");
            }
        }

        private void NativeClickHandler(object s, System.EventArgs e, ParaViewHolder holder, int id)
        {
            Database mydb = new Database();
            if (id == 0)
            {
                // Surah columns are aliased to Para's column names so surah rows load into Para.
                // The left join on bookmarked rows gives 1 for the surah holding the current
                // bookmark, and ifnull turns no match into 0.
                string que = "select distinct q1.SurahID as paraid ,q1.SurahNameEnglish as ParaNameEnglish ,  q1.SurahNameArabic as ParaNameArabic, ifnull(q2.bookmark, 0) as bookmark FROM QuranBookmark as q1  left join QuranBookmark q2 on q1.paraid = q2.paraid and q1.SurahID = q2.SurahID and q2.bookmark = 1 where q1.paraid = " + holder.ParaID.ToString() + ";";
                paraid = holder.ParaID;
                items = mydb.GetQuery<Para>(que);
                this.id = 1;
                paraname = holder.ParaName.Text;
                // NotifyDataSetInvalidated makes the list rebuild from the replaced items, now
                // rendered at the new level.
                NotifyDataSetInvalidated();
                this.id = 1;
            }
            else if (id == 1)
            {
                string que = "select distinct q1.AyahId as paraid ,q1.AyahId as ParaNameEnglish , q1.AyahIdArabic as ParaNameArabic, ifnull(q2.bookmark, 0) as bookmark FROM QuranBookmark as q1 left join QuranBookmark q2 on q1.paraid = q2.paraid and q1.SurahID = q2.SurahID and q1.AyahId = q2.AyahId and q2.bookmark = 1 where q1.paraid = " + paraid.ToString() + " and q1.surahid = " + holder.ParaID.ToString() + ";";
                surahid = holder.ParaID;
                items = mydb.GetQuery<Para>(que);
                this.id = 2;
                surahname = holder.ParaName.Text;
                NotifyDataSetInvalidated();
                this.id = 2;
            }
            else
            {
                aayahid = holder.ParaID;
                // Cancel raises CancelEvent, which writes the bookmark through
                // Context_CancelEvent.
                context.Cancel();
            }

            mydb = null;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override Para this[int position]
        {
            get { return items[position]; }
        }

        class ParaViewHolder : Java.Lang.Object
        {
            public MyTextView ParaName;
            public int ParaID;
            public LinearLayout ListViewItemLayout;
            public System.EventHandler ClickHandler;
        }
    }
}
