/*
 * Holds one place as plain properties: its names, country, coordinates, two time zone offsets, a
 * time zone id and a DST flag.
 */
using System;

namespace CalraNia
{
	public class MyLocation
	{
		string shortname;
		string country;
		string name;
		double latitude;
		double longitude;
		double timezone;
		/// <summary>
		/// Timezone and DSTTimezone are kept as separate doubles; nothing here chooses between them
		/// based on SupportsDST.
		/// </summary>
		double dsttimezone;
		string adminname1;
		string adminname2;
		string adminname3;
		string adminname4;
		string adminname5;
		string timezoneid;
		bool supportsDST;
		public string ShortName { get {return shortname;} set {shortname=value;}}
		public string Country { get {return country;} set {country=value;}}
		public string Name { get {return name;} set {name=value;}}
		public double Latitude { get {return latitude;} set {latitude=value;}}
		public double Longitude { get {return longitude;} set {longitude=value;}}
		public double Timezone { get {return timezone;} set {timezone=value;}}
		public double DSTTimezone { get {return dsttimezone;} set {dsttimezone=value;}}
		public string AdminName1 { get {return adminname1;} set {adminname1=value;}}
		public string AdminName2 { get {return adminname2;} set {adminname2=value;}}
		public string AdminName3 { get {return adminname3;} set {adminname3=value;}}
		public string AdminName4 { get {return adminname4;} set {adminname4=value;}}
		public string AdminName5 { get {return adminname5;} set {adminname5=value;}}
		public string TimezoneId { get {return timezoneid;} set {timezoneid=value;}}
		public bool SupportsDST { get {return supportsDST;} set {supportsDST=value;}}

		/// <summary>
		/// Sets every field except ShortName and SupportsDST, which stay null and false until
		/// assigned. The parameter TimeZone fills Timezone, and TimezoneId goes through its
		/// property setter to the same field. The argument order differs from the property order:
		/// DSTTimezone and TimezoneId come after Country.
		/// </summary>
		public MyLocation(double Latitude, double Longitude,string Name,string AdminName1,string AdminName2,string AdminName3,string AdminName4,string AdminName5,double TimeZone,string Country, double DSTTimezone,string TimezoneId)
		{
			latitude=Latitude;
			longitude=Longitude;
			name = Name;
			adminname1=AdminName1;
			adminname2=AdminName2;
			adminname3=AdminName3;
			adminname4=AdminName4;
			adminname5=AdminName5;
			timezone=TimeZone;
			country = Country;
			dsttimezone = DSTTimezone;
			this.TimezoneId = TimezoneId;
		}
	}
}
