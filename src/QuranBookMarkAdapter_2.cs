/*
 * Lists surahs for an activity by English name and highlights the one whose SurahID equals
 * SelectedSurah. The marked surah comes from the constructor and can be changed through
 * SetSelectedSurah, which redraws the list; -1 means no highlight. GetView recycles rows through a
 * holder kept in the view's Tag and sets both colours on every bind, so a reused row never keeps
 * an old highlight.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Support.V4.Content;

namespace CalraNia
{
    class QuranBookMarkAdapter_2 : BaseAdapter<Surah>
    {
        List<Surah> items;
        Activity context;
        private int SelectedColor = Color.ParseColor("#1b1b1b");
        private int SelectedSurah = -1;
        string keyword = string.Empty;

        public QuranBookMarkAdapter_2(Activity context, List<Surah> items, int markedsurah)
        {
            this.context = context;
            this.items = items;
            SelectedSurah = markedsurah;
        }

        public void SetSelectedSurah(int number)
        {
            SelectedSurah = number;
            // NotifyDataSetChanged makes GetView run again for the visible rows, moving the
            // highlight.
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
                convertView = context.LayoutInflater.Inflate(Resource.Layout.QuranBookMark2, null);
                holder = new ParaViewHolder();
                holder.SurahName = convertView.FindViewById<MyTextView>(Resource.Id.ParaNameTextView);
                convertView.Tag = holder;
            }

            if (holder == null)
            {
                holder = (ParaViewHolder)convertView.Tag;
            }

            var v = items[position];
            holder.SurahName.Text = v.SurahNameEnglish;
            holder.ParaID = v.ParaID;
            holder.SurahID = v.SurahID;

            // Example: SelectedSurah 2 highlights only rows with SurahID 2, while -1 highlights
            // none, even a row whose SurahID is -1.
            if ((SelectedSurah != -1) && holder.SurahID == SelectedSurah)
            {
                convertView.SetBackgroundColor(new Color(ContextCompat.GetColor(context, Resource.Color.DarkYellow)));
                holder.SurahName.SetTextColor(Color.Black);
            }
            else
            {
                convertView.SetBackgroundColor(Color.Transparent);
                holder.SurahName.SetTextColor(Color.ParseColor("#E6E7E8"));
            }

            return convertView;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override Surah this[int position]
        {
            get { return items[position]; }
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in a View's Tag.
        /// </summary>
        class ParaViewHolder : Java.Lang.Object
        {
            public MyTextView SurahName;
            public int ParaID;
            public int SurahID;

        }
    }
}
