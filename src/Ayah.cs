/*
 * Holds one ayah's position as para, surah and ayah ids, plus an Arabic string form of the ayah
 * id, as plain properties with no checks.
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
using Android.Support.V4.Graphics.Drawable;
using SlidingMenuSharp;

namespace CalraNia
{
	public class Ayah
	{
		private int paraID;
		private int surahID;
		private int ayahID;
		/// <summary>
		/// Kept apart from AyahID and never derived from it, so the two can be set to values that
		/// disagree.
		/// </summary>
		private string ayahIdArabic;

		public int ParaID
		{
			get { return paraID;}
			set { paraID = value;}
		}
		public int SurahID
		{
			get { return surahID;}
			set { surahID = value;}
		}
		public int AyahID
		{
			get { return ayahID;}
			set { ayahID = value;}
		}
		public string AyahIdArabic
		{
			get { return ayahIdArabic;}
			set { ayahIdArabic = value;}
		}
	}
}
