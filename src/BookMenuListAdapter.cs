/*
 * Supplies Book objects to an Android list view, one MenuListContent row per book, with the book
 * name rendered as HTML. The adapter keeps the caller's list itself, so later changes to that list
 * appear once the view asks again.
 */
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
	class BookMenuListAdapter : BaseAdapter<Book>
    {
		List<Book> items;
		Activity context;
		public BookMenuListAdapter(Activity context,List<Book> items)
        {
			this.context = context;
             this.items = items;
        }
        public override long GetItemId(int position)
        {
            // The row position doubles as the item id, so ids follow position and are not tied to
            // a particular book.
            return position;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
			Book item = items[position];
			View view = convertView;
			if (view == null) // no view to re-use, create new
				view = context.LayoutInflater.Inflate(Resource.Layout.MenuListContent, null);
			// Html.FromHtml turns any markup in BookName into styled text. The cast is needed
			// because TextFormatted takes a Java char sequence.
			view.FindViewById<TextView> (Resource.Id.mItemName).TextFormatted = (Html.FromHtml (items [position].BookName) as ICharSequence);
            return view;
        }
        public override int Count
        {
            get { return items.Count; }
        }

        public override Book this[int index]
        {
            get { return items[index]; }
        }


    }
}
