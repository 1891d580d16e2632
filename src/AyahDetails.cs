/*
 * Holds an ayah's para, surah and ayah ids along with its surah and para names in English and
 * Arabic, a global ayah id, its number inside its para, and the ayah totals for its surah and its
 * para. It does not derive from Ayah and keeps its own copies of the shared fields.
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
using Java.Util;
using Java.Text;
using HadithCore;
using Android.Support.V4.Graphics.Drawable;
using SlidingMenuSharp;

namespace CalraNia
{
	public class AyahDetails
	{
		private int paraID;
		private int surahID;
		private int ayahID;
		private string ayahIdArabic;
		/// <summary>
		/// Names are stored on each instance rather than looked up, so every object carries its
		/// surah and para names itself.
		/// </summary>
		private string surahNameEnglish;
		private string surahNameArabic;
		private string paraNameEnglish;
		private string paraNameArabic;
		/// <summary>
		/// GlobalAyahID, InParaAyahID and the two totals are set independently; nothing here
		/// computes one from another or keeps a position within its total.
		/// </summary>
		private int globalAyahID;
		private int inParaAyahID;
		private int totalAyahInSurah;
		private int  totalAyahInPara;

		public int GlobalAyahID
		{
			get { return globalAyahID;}
			set { globalAyahID = value;}
		}
		public int InParaAyahID
		{
			get { return inParaAyahID;}
			set { inParaAyahID = value;}
		}
		public int TotalAyahInSurah
		{
			get { return totalAyahInSurah;}
			set { totalAyahInSurah = value;}
		}
		public int TotalAyahInPara
		{
			get { return totalAyahInPara;}
			set { totalAyahInPara = value;}
		}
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
		public string ParaNameEnglish
		{
			get { return paraNameEnglish;}
			set { paraNameEnglish = value;}
		}
		public string ParaNameArabic
		{
			get { return paraNameArabic;}
			set { paraNameArabic = value;}
		}
	}
}
