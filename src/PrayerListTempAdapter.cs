using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.App;

namespace CalraNia
{
	/// <summary>
	/// Fills the simpler prayer grid with the English name, Arabic name and start time per row; no
	/// per-row state is kept beyond the recycled holder.
	/// </summary>
	class PrayerListTempAdapter : BaseAdapter<Prayer>
	{

		//List of Names
		private List<Prayer> items;
		//Context of the main activity
		private Activity context;
		//one time initiailization of the time format
		Java.Text.SimpleDateFormat tf2 = new Java.Text.SimpleDateFormat("hh:mm aa", Java.Util.Locale.Us);
		Java.Text.SimpleDateFormat sdf = new Java.Text.SimpleDateFormat("HH:mm:ss",Java.Util.Locale.Us);
		Android.Widget.LinearLayout.LayoutParams layoutparam = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
		private string keyword = string.Empty;

		//Constructor that sets the context and items
		public PrayerListTempAdapter (Activity context, List<Prayer> items, int timeformat) 
		{
			this.context = context;
			this.items = items;
		}

		public override long GetItemId (int position)
		{
			return position;
		}


		public override View GetView (int position, View convertView, ViewGroup parent) 
		{
			PrayerViewHolder holder = null;

			//one time view setting
			if (convertView == null) 
			{
				convertView = context.LayoutInflater.Inflate (Resource.Layout.grid_list_prayer, null);
				holder = new PrayerViewHolder ();
				holder.PrayerNameEnglish = convertView.FindViewById<MyTextView> (Resource.Id.PrayerAudioName);
				holder.PrayerNameArabic = convertView.FindViewById<MyTextView> (Resource.Id.PrayerAudioArabicName);
				holder.PrayerTime = convertView.FindViewById<MyTextView> (Resource.Id.PrayerAudioTime);

				convertView.Tag = holder;
			}

			//recycled views from viewgroup
			if(holder == null) 
			{
				// On a recycled row the holder set on first inflate is reused, so all three texts
				// are overwritten below.
				holder = (PrayerViewHolder)convertView.Tag;
			}

			Prayer c = items[position];

			holder.PrayerNameEnglish.Text = c.EnglishName;
			holder.PrayerNameArabic.Text = c.ArabicName;
			// StartTime is shown upper-cased; a null StartTime would throw here.
			holder.PrayerTime.Text = c.StartTime.ToUpper();


			return convertView;
		}

		//count of the list of the ite,s
		public override int Count 
		{
			get 
			{
				return items.Count;
			}
		}

		//turns the position of element in the list to the actual element itself
		public override Prayer this[int index] 
		{
			get 
			{
				return items[index];
			}
		}

		private class PrayerViewHolder : Java.Lang.Object
		{
			public MyTextView PrayerNameEnglish;
			public MyTextView PrayerNameArabic;
			public MyTextView PrayerTime;
		}

	}
}
