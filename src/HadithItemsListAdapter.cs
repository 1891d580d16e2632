/*
 * Binds Index entries to MenuListContent rows. Entries whose ParentIndexID is 28 or 29 show only
 * their text, limited to three lines. All others show "IndexID - IndexText" with no line limit.
 * Both forms are parsed as HTML, and views are recycled through a ViewHolder on the row's Tag.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Content;
using HadithCore;
using Android.App;
using Android.Text;
using Java.Lang;

namespace CalraNia
{
	class HadithItemsListAdapter : BaseAdapter<Index>
    {
		List<Index> items;
		Activity context;
		string Type = string.Empty;

		public HadithItemsListAdapter(Activity context,List<Index> items,string type)
        {
            this.context = context;
            this.items = items;
            this.Type = type;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder = null;
            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.MenuListContent, null);
                holder = new ViewHolder();
                holder.Hadith = convertView.FindViewById<MyTextView>(Resource.Id.mItemName);
                convertView.Tag = holder;
            }

            if (holder == null)
            {
                holder = (ViewHolder)convertView.Tag;
            }
            Index item = items[position];
           
                // The comparison uses the decimal text of ParentIndexID: 28 or 29 take the short
                // branch, and any other value, such as 30, takes the numbered one.
                if (item.ParentIndexID.ToString()!= "28" && item.ParentIndexID.ToString() != "29")
                {
                    // A recycled row may carry the three-line cap; other rows have no cap.
                    holder.Hadith.SetMaxLines(int.MaxValue);
					// For example, IndexID 5 with text "Intentions" shows "5 - Intentions".
					holder.Hadith.TextFormatted = (Html.FromHtml (items [position].IndexID.ToString () + " - " + items [position].IndexText) as ICharSequence);
                }
                else
                {
                    // This cap stays on the view until a later bind of another entry lifts it.
                    holder.Hadith.SetMaxLines(3);
					holder.Hadith.TextFormatted = (Html.FromHtml (items [position].IndexText) as ICharSequence);
                }


            return convertView;
        }

        public override int Count
        {
            get { return items.Count; }
        }

		public override Index this[int index]
        {
            get { return items[index]; }
        }
        class ViewHolder : Java.Lang.Object
        {
            public MyTextView Hadith;
        }

    }
}
