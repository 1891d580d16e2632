/*
 * Data holders for the Quran's structure. QuranItem groups lists of Para, Surah and Ayah, and
 * Surah carries its own id, the id of its para, and its English and Arabic names.
 */
using System.Collections.Generic;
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
using Java.Util;
using Java.Text;
using HadithCore;
using Android.Support.V4.Graphics.Drawable;
using SlidingMenuSharp;


namespace CalraNia
{
	public class QuranItem
	{
		/// <summary>
		/// All three lists are null until assigned; the class neither creates them nor checks them.
		/// </summary>
		List<Para> p;
		List<Surah> s;
		List<Ayah> a;
		public List<Para> QuranPara 
		{ 
			get{ return p;}
			set{ p = value;}
		}
		public List<Surah> QuranSuran 
		{ 	
			get { return s;}
			set { s = value;}
		}
		public List<Ayah> QuranAyah 
		{ 	
			get { return a;}
			set { a = value;}
		}
	}

	public class Surah
	{
		/// <summary>
		/// ParaID links a surah to one para; nothing here checks that it matches a Para in
		/// QuranPara.
		/// </summary>
		private int paraID;
		private int surahID;
		private string surahNameEnglish;
		private string surahNameArabic;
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
		public string SurahNameEnglish
		{
			get { return surahNameEnglish;}
			set { surahNameEnglish = value;}
		}
		public string SurahNameArabic
		{
			get { return surahNameArabic;}
			set { surahNameArabic = value;}
		}
	}
}
