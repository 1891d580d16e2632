/*
 * Shows date strings in DateChooserItem rows and highlights one of them with the PrayerGreen
 * background and black text. Until a selection is made, the highlighted row is the one at index
 * day; after that it is the selected index. All other rows get a transparent background and light
 * text. SetSelectedIndex stores the choice and makes the list redraw.
 */
using System;
using System.Linq;
using Android.Widget;
using Android.Views;
using Android.Content;
using Java.Lang;
using HadithCore;
using Android.App;
using Android.Text;
using CalraNia;
using Android.Graphics;

namespace CalraNia
{
	class DateAdapter : BaseAdapter<string>
	{
		string[] Dates;
		Activity context;
        /// <summary>
        /// -1 means nothing has been chosen yet, so day decides which row is highlighted.
        /// </summary>
        int SelectedIndex;
		int day;
		int SelectedColor = Color.ParseColor("#1b1b1b");
		public DateAdapter(Activity context, string[] dates,int day)
        {
            this.context = context;
            this.Dates = dates;
            this.SelectedIndex = -1;
			this.day = day;
        }
		public override long GetItemId(int position)
		{
			return position;
		}
		public void SetSelectedIndex(int index)
		{
			this.SelectedIndex = index;
			// This makes the list call GetView again, which clears the old highlight and draws the
			// new one.
			this.NotifyDataSetChanged();
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ViewHolder holder = null;
			if (convertView == null)
			{
				convertView = context.LayoutInflater.Inflate(Resource.Layout.DateChooserItem, null);
				holder = new ViewHolder ();
				holder.PrayerDate = convertView.FindViewById<MyTextView> (Resource.Id.PrayerDate);
				convertView.Tag = holder;
			}

			if (holder == null)
			{
				holder = (ViewHolder)convertView.Tag;
			}


			holder.PrayerDate.Text =(Dates[position]);
			
			// Every branch sets both background and text colour, because a recycled row may still
			// carry another row's highlight. For example, with day 3 and no selection, row 3 is
			// green; after SetSelectedIndex(5), row 5 is green and row 3 is plain.
			if(SelectedIndex == -1 && position == day)
			{
				convertView.SetBackgroundColor(new Android.Graphics.Color(context.Resources.GetColor(Resource.Color.PrayerGreen)));
				holder.PrayerDate.SetTextColor(Color.Black);
			}
			else if(SelectedIndex != -1 && position == SelectedIndex)
			{
				convertView.SetBackgroundColor(new Android.Graphics.Color(context.Resources.GetColor(Resource.Color.PrayerGreen)));
				holder.PrayerDate.SetTextColor(Color.Black); 
			}
			else
			{
				convertView.SetBackgroundColor(Color.Transparent);
				holder.PrayerDate.SetTextColor(Color.ParseColor("#E6E7E8")); 
			}
			return convertView;
		}
		public override int Count
		{
			// Count() is the LINQ extension on the array and equals its Length.
			get { return Dates.Count(); }
		}

		public override string this[int index]
		{
			get { return Dates[index]; }
		}
        class ViewHolder : Java.Lang.Object
        {
            public MyTextView PrayerDate;
            public View MyView;
        }
	}
}
