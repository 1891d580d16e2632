/*
 * Lists ayahs for an activity by their AyahIdArabic text and highlights the one whose AyahID
 * equals SelectedAyah. The marked ayah comes from the constructor and can be changed through
 * SetSelectedAyah, which redraws the list; -1 means no highlight. GetView recycles rows through a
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
    class QuranBookMarkAdapter_3 : BaseAdapter<Ayah>
    {
        List<Ayah> items;
        Activity context;
        private int SelectedColor = Color.ParseColor("#1b1b1b");
        private int SelectedAyah = -1;
        string keyword = string.Empty;

        public QuranBookMarkAdapter_3(Activity context, List<Ayah> items, int markedayah)
        {
            this.context = context;
            this.items = items;
            SelectedAyah = markedayah;
        }

        public void SetSelectedAyah(int number)
        {
            SelectedAyah = number;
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
                holder.AyahName = convertView.FindViewById<MyTextView>(Resource.Id.ParaNameTextView);
                convertView.Tag = holder;
            }

            if (holder == null)
            {
                holder = (ParaViewHolder)convertView.Tag;
            }

            var v = items[position];
            holder.ParaID = v.ParaID;
            holder.SurahID = v.SurahID;
            holder.AyahID = v.AyahID;
            holder.AyahName.Text = v.AyahIdArabic;

            // Matching is by AyahID alone. Example: SelectedAyah 7 highlights rows with AyahID 7
            // and leaves the rest transparent, while -1 highlights none.
            if ((SelectedAyah != -1) && holder.AyahID == SelectedAyah)
            {
                convertView.SetBackgroundColor(new Color(ContextCompat.GetColor(context, Resource.Color.DarkYellow)));
                holder.AyahName.SetTextColor(Color.Black);
            }
            else
            {
                convertView.SetBackgroundColor(Color.Transparent);
                holder.AyahName.SetTextColor(Color.ParseColor("#E6E7E8"));
            }

            return convertView;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override Ayah this[int position]
        {
            get { return items[position]; }
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in a View's Tag.
        /// </summary>
        class ParaViewHolder : Java.Lang.Object
        {
            public MyTextView AyahName;
            public int ParaID;
            public int SurahID;
            public int AyahID;

        }
    }
}
