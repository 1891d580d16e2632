/*
 * Lets prayer data cross Android Parcels. PrayerParcelable writes its fields into a parcel, and
 * its parcel constructor reads them back into both itself and a nested Prayer. Android finds the
 * exported static CREATOR, a GenericParcelableCreator whose delegate calls that constructor, and
 * uses it to rebuild objects and arrays.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Json;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using System.Net.Http;
using Android.Locations;
using Android.OS;
using Android.Webkit;
using Android.Support.V4.App;
using Android.Database.Sqlite;
using Android.Database;
using Android.Runtime;
using Java.IO;
using Java.Interop;
using SQLite;
using HadithCore;
using Exception = System.Exception;
using Java.Util;

namespace CalraNia
{
	public class PrayerParcelable : Java.Lang.Object, IParcelable
	{
		private int prayerIndex;
		private string englishName;
		private string arabicName;
		private string startTime;
		private string date;
		private string info;
		private Java.Util.Calendar startTimeLong;
		public int PrayerIndex
		{
			get { return prayerIndex;}
			set { prayerIndex = value;}
		}
		public string EnglishName
		{
			get { return englishName;}
			set { englishName = value;}
		}
		public string ArabicName
		{
			get { return arabicName;}
			set { arabicName = value;}
		}
		public string StartTime
		{
			get { return startTime;}
			set { startTime = value;}
		}
		public string Date
		{
			get { return date;}
			set { date = value;}
		}
		public string SalahInfo
		{
			get { return info;}
			set { info = value;}
		}
		public Java.Util.Calendar StartTimeLong
		{
			get { return startTimeLong;}
			set { startTimeLong = value;}
		}
		public PrayerParcelable ()
		{
			
		}
		/// <summary>
		/// A return of 0 says the parcel holds no file descriptors.
		/// </summary>
		public int DescribeContents ()
		{
			return 0;
		}

		/// <summary>
		/// Filled by the parcel constructor; the parameterless constructor leaves it null.
		/// </summary>
		public Prayer Prayer { get; set; }

		/// <summary>
		/// Writes an int and then five strings in the order the parcel constructor reads them, so
		/// any change here must be matched there. The Calendar is not written, so it comes back
		/// null.
		/// </summary>
		public void WriteToParcel (Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
		{
			dest.WriteInt (prayerIndex);
			dest.WriteString (englishName);
			dest.WriteString (arabicName);
			dest.WriteString (StartTime);
			dest.WriteString (date);
			dest.WriteString (info);

		}
		/// <summary>
		/// Fills this object's own fields, so it can be read and parcelled again, and the nested
		/// Prayer with the same values.
		/// </summary>
		public PrayerParcelable(Parcel parcel) 
		{
			this.Prayer = new Prayer
			{
				PrayerIndex = prayerIndex = parcel.ReadInt (),
				EnglishName = englishName = parcel.ReadString (),
				ArabicName = arabicName = parcel.ReadString(),
				StartTime = startTime = parcel.ReadString (),
				Date = date = parcel.ReadString (),
				SalahInfo = info = parcel.ReadString (),
				StartTimeLong = null
			};
		}

		/// <summary>
		/// ExportField publishes this method's result to Java as the static CREATOR field that
		/// Android looks up to unparcel this type.
		/// </summary>
		[ExportField("CREATOR")]
		public static GenericParcelableCreator<PrayerParcelable> GetCreator()
		{
			return _creator;
		}
		private static readonly GenericParcelableCreator<PrayerParcelable> _creator =
			new GenericParcelableCreator<PrayerParcelable>((parcel) => new PrayerParcelable(parcel));
	}
	/// <summary>
	/// Objects come from the delegate given to the constructor; NewArray returns an array of the
	/// requested size with every slot null.
	/// </summary>
	public class GenericParcelableCreator <T> : Java.Lang.Object, IParcelableCreator 
		where T : Java.Lang.Object, new()
	{
		readonly Func<Parcel, T> _createFunc;

		public GenericParcelableCreator(Func<Parcel, T> createFromParcelFunc)
		{
			_createFunc = createFromParcelFunc;
		}

		public Java.Lang.Object CreateFromParcel (Parcel parcel)
		{
			return _createFunc(parcel);
		}

		public Java.Lang.Object[] NewArray (int size)
		{
			return new T[size];
		}
	}
}
