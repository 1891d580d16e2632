/*
 * Lists Extra objects, one MenuListContent row each, showing ExtraName as plain text.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Content;
using HadithCore;
using Android.App;
using Android.Text;


namespace CalraNia
{
	class ExtraListAdapter : BaseAdapter<Extra>
    {
		List<Extra> items;
		Activity context;

		public ExtraListAdapter(Activity context,List<Extra> items)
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
            Extra item = items[position];
            // convertView is not used, so every call inflates a fresh row instead of reusing a
            // scrolled-off one.
            View view = context.LayoutInflater.Inflate(Resource.Layout.MenuListContent, null);
            view.FindViewById<TextView>(Resource.Id.mItemName).Text = items[position].ExtraName;
           
            return view;
        }

        public override int Count
        {
            get { return items.Count; }
        }

		public override Extra this[int index]
        {
            get { return items[index]; }
        }


    }
}
