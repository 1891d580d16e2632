/*
 * Holds one prayer entry: an index, English and Arabic names, a start time both as display text
 * and as a Java Calendar, a date string, and info text exposed as SalahInfo.
 */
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
using SQLite;
using HadithCore;
using Java.Util;

namespace CalraNia
{
	public class Prayer
	{
		private int prayerIndex;
		private string englishName;
		private string arabicName;
		private string startTime;
		private string date;
		private string info;
		/// <summary>
		/// StartTime and StartTimeLong are set independently, so the text and the Calendar can
		/// disagree; PrayerParcelable's parcel constructor leaves this null.
		/// </summary>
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
	}
}
