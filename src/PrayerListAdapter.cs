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
	/// Fills the daily prayer list; rows are recycled, so the margin and chain line are set on
	/// every call to undo what a previous position left behind.
	/// </summary>
	class PrayerListAdapter : BaseAdapter<Prayer>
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
		public PrayerListAdapter (Activity context, List<Prayer> items, int timeformat) 
		{
			this.context = context;
			this.items = items;
		}

		/// <summary>
		/// The id is just the position, so ids are not stable when the list changes.
		/// </summary>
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
				convertView = context.LayoutInflater.Inflate (Resource.Layout.prayerlistitem, null);
				holder = new PrayerViewHolder ();
				holder.PrayerName = convertView.FindViewById<MyTextView> (Resource.Id.PrayerName);
				holder.PrayTopLeft = convertView.FindViewById<MyTextView> (Resource.Id.PrayTopLeft);
				holder.PrayTopRight= convertView.FindViewById<MyTextView> (Resource.Id.PrayTopRight);
				holder.PrayBottomLeft = convertView.FindViewById<MyTextView> (Resource.Id.PrayBottomLeft);
				holder.PrayBottomRight = convertView.FindViewById<MyTextView> (Resource.Id.PrayBottomRight);
				holder.PrayerInfo = convertView.FindViewById<MyTextView>(Resource.Id.PrayInfo);
				holder.PrayerChain = convertView.FindViewById<View>(Resource.Id.PrayerChainView);
				holder.OuterLayout = convertView.FindViewById <LinearLayout>(Resource.Id.OuterPrayLayout);

				convertView.Tag = holder;
			}

			//recycled views from viewgroup
			if(holder == null) 
			{
				holder = (PrayerViewHolder)convertView.Tag;
			}

			Prayer c = items[position];

			// Each row gets a layoutparam object of its own, so setting one row's margins leaves
			// the other rows' margins as they are.
			layoutparam = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
			if(position == 0)
			{
				
				// The first row alone gets a 10dp top margin, converted to pixels with rounding;
				// e.g. density 2.0 gives 20 px.
				layoutparam.SetMargins (0,(int) (10* context.Resources.DisplayMetrics.Density + 0.5f), 0, 0);
				holder.OuterLayout.LayoutParameters = layoutparam;
			}
			else
			{
				
				layoutparam.SetMargins (0, 0, 0, 0);
				holder.OuterLayout.LayoutParameters = layoutparam;
			}

			// Position 10 is treated as the last row and hides the connecting chain line; any
			// other position shows it, so the list length is assumed to match this index.
			if(position == 10)
			{
				holder.PrayerChain.Visibility = ViewStates.Gone;
				
			}
			else
			{
				holder.PrayerChain.Visibility = ViewStates.Visible;
			}

			holder.PrayerName.Text = c.ArabicName;

			holder.PrayTopRight.Text = c.EnglishName;

			// StartTime is shown upper-cased, e.g. 5:30 am becomes 5:30 AM; a null StartTime would
			// throw here.
			holder.PrayBottomRight.Text = c.StartTime.ToUpper ();

			holder.PrayerInfo.Text = c.SalahInfo;

			return convertView;
		}


		/// <summary>
		/// Replaces the second paramenter "pattern" from first one "original" and replaces with the third one "replacement"
		/// </summary>

		private static string ReplaceEx(string original, string pattern, string replacement)
		{
			int count = 0, position0 = 0, position1 = 0;
			string upperString = original.ToUpper();
			string upperPattern = pattern.ToUpper();
			int inc = (original.Length / pattern.Length) * (replacement.Length - pattern.Length);
			char[] chars = new char[original.Length + (inc < 0 ? 0 : inc)];
			while ((position1 = upperString.IndexOf(upperPattern, position0)) != -1)
			{
				for (int i = position0; i < position1; ++i)
					chars[count++] = original[i];
				for (int i = 0; i < replacement.Length; ++i)
					chars[count++] = replacement[i];
				position0 = position1 + pattern.Length;
			}
			if (position0 == 0) return original;
			for (int i = position0; i < original.Length; ++i)
				chars[count++] = original[i];
			return new string(chars, 0, count);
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

		//holds information
		private class PrayerViewHolder : Java.Lang.Object
		{
			public MyTextView PrayerName;
			public MyTextView PrayTopLeft;
			public MyTextView PrayTopRight;
			public MyTextView PrayBottomLeft;
			public MyTextView PrayBottomRight;
			public View PrayerChain;
			public MyTextView PrayerInfo;
			public LinearLayout OuterLayout;
		}

	}
}
