/*
 * Adapts a list of Chapter objects for a list view, showing each ShortChapterName as plain text in
 * a MenuListContent row. Rows are recycled: the text view is looked up once, when a row is
 * inflated, and kept in a ViewHolder stored on the row's Tag.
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
	class ChapterMenuListAdapter : BaseAdapter<Chapter>
	{
		List<Chapter> items;
		Activity context;
		public ChapterMenuListAdapter(Activity context,List<Chapter> items)
		{
			this.context = context;
			this.items = items;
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
				holder = new ViewHolder ();
				holder.ChapterName = convertView.FindViewById<MyTextView> (Resource.Id.mItemName);
				convertView.Tag = holder;
			}

			// A recycled row reaches here with holder still null. Its holder is read back from the
			// Tag set when that row was first inflated.
			if (holder == null)
			{
				holder = (ViewHolder)convertView.Tag;
			}


			holder.ChapterName.Text = (items[position].ShortChapterName);
			return convertView;
		}
		public override int Count
		{
			get { return items.Count; }
		}

		public override Chapter this[int index]
		{
			get { return items[index]; }
		}
		/// <summary>
		/// Derives from Java.Lang.Object because View.Tag only holds Java objects.
		/// </summary>
		class ViewHolder : Java.Lang.Object
        {
            public MyTextView ChapterName;
        }
	}
}
