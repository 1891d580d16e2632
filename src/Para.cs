/*
 * Describes one para by its id, its English and Arabic names and an integer BookMark, with no
 * logic beyond property access.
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
	public class Para
	{
		private int paraID;
		private string paraNameEnglish;
		private string paraNameArabic;
		/// <summary>
		/// Stored as an int; nothing here limits its range or ties it to a particular ayah.
		/// </summary>
		private int bookmark;
		public int ParaID
		{
			get { return paraID;}
			set { paraID = value;}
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
		public int BookMark
		{
			get { return bookmark;}
			set { bookmark = value;}
		}
	}
}
