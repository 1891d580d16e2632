/*
 * Binds ExtraChapter objects to MenuListContent rows, showing each ExtraChapterName as plain text.
 * The text view is found once, when a row is inflated, and kept in a ViewHolder on the row's Tag
 * so recycled rows skip the lookup.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Content;
using Java.Lang;
using HadithCore;
using Android.App;
using Android.Text;

namespace CalraNia
{
	class ExtraChapterMenuListAdapter : BaseAdapter<ExtraChapter>
	{
		List<ExtraChapter> items;
		Activity context;
		public ExtraChapterMenuListAdapter(Activity context,List<ExtraChapter> items)
		{
			this.context = context;
			this.items = items;
		}
		/// <summary>
		/// The position is used as the id, so ids change if the list order changes.
		/// </summary>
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
				holder = new ViewHolder ();
				holder.ExtraChapterName = convertView.FindViewById<MyTextView> (Resource.Id.mItemName);
				convertView.Tag = holder;
			}

			// On a reused row, holder is still null at this point and is read back from the Tag.
			if (holder == null)
			{
				holder = (ViewHolder)convertView.Tag;
			}


			holder.ExtraChapterName.Text = (items[position].ExtraChapterName);
			return convertView;
		}
		public override int Count
		{
			get { return items.Count; }
		}

		public override ExtraChapter this[int index]
		{
			get { return items[index]; }
		}
		class ViewHolder : Java.Lang.Object
        {
            public MyTextView ExtraChapterName;
        }
	}
}
