// Small replacements for the web services that the app calls, so that no request leaves the
// machine: GeoNames findNearbyPlaceNameJSON and searchJSON, Google's time-zone API and
// moonsighting's time_json.php. They answer from the city table beside this file (cities.tsv),
// with offsets from TimeZoneInfo and a year of daily prayer times computed from the sun's
// position. They are hooked in with WebRequest.RegisterPrefix when the device starts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace Android
{
    public static class WebServices
    {
        public record City(string Name, string Region, string Country, double Lat, double Lng, string Zone);

        static List<City> cities;
        public static List<City> Cities => cities ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "WebServices", "cities.tsv"))
            .Where(l => l.Length > 0 && l[0] != '#').Select(l => l.Split('\t'))
            .Select(f => new City(f[0], f[1], f[2], double.Parse(f[3], CultureInfo.InvariantCulture), double.Parse(f[4], CultureInfo.InvariantCulture), f[5])).ToList();

        /// <summary>Points the app's service addresses at the replacements (once per process).</summary>
        public static void Hook()
        {
#pragma warning disable SYSLIB0014
            foreach (var prefix in new[] { "http://api.geonames.org/", "https://maps.googleapis.com/", "http://maps.googleapis.com/", "https://www.moonsighting.com/" })
                WebRequest.RegisterPrefix(prefix, new Creator());
#pragma warning restore SYSLIB0014
        }

        /// <summary>The JSON text that the service at the address answers.</summary>
        public static string Answer(Uri uri)
        {
            // No username parameter is read or checked, while GeoNames itself refuses requests
            // that lack one.
            var q = HttpUtility.ParseQueryString(uri.Query);
            double D(string key) => double.Parse(q[key], CultureInfo.InvariantCulture);
            switch (uri.AbsolutePath)
            {
                case "/findNearbyPlaceNameJSON":
                {
                    var near = Cities.OrderBy(c => Distance(c, D("lat"), D("lng"))).First();
                    // Only the single nearest city in the table is returned, and only if it lies
                    // within 300 km; any radius parameter is ignored, while GeoNames searches its
                    // own database within the requested radius.
                    return Geonames(Distance(near, D("lat"), D("lng")) <= 300 ? new[] { near } : new City[0]);
                }
                case "/searchJSON":
                {
                    var name = (q["q"] ?? "").Trim();
                    // Matches only city names that begin with q, ignoring case; GeoNames treats q
                    // as a search over a place's fields and offers name_startsWith for prefix
                    // matching.
                    return Geonames(Cities.Where(c => name.Length > 0 && c.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase)));
                }
                case "/maps/api/timezone/json":
                {
                    var ll = q["location"].Split(',');
                    var near = Cities.OrderBy(c => Distance(c, double.Parse(ll[0], CultureInfo.InvariantCulture), double.Parse(ll[1], CultureInfo.InvariantCulture))).First();
                    var zone = TimeZoneInfo.FindSystemTimeZoneById(near.Zone);
                    var at = DateTimeOffset.FromUnixTimeSeconds(long.Parse(q["timestamp"]));
                    // The answer lacks the timeZoneName field that Google's Time Zone API also
                    // returns, and no API key is required here.
                    return JsonSerializer.Serialize(new Dictionary<string, object>
                    {
                        ["dstOffset"] = (zone.GetUtcOffset(at) - zone.BaseUtcOffset).TotalSeconds,
                        ["rawOffset"] = zone.BaseUtcOffset.TotalSeconds,
                        ["status"] = "OK", ["timeZoneId"] = near.Zone,
                    });
                }
                case "/time_json.php":
                    return Year(int.Parse(q["year"]), q["tz"], D("lat"), D("lon"), q["method"] == "2" ? 15 : 18);
                default:
                    // This WebException carries no Response, unlike HttpWebRequest, which attaches
                    // the server's response to a ProtocolError.
                    throw new WebException("404 Not Found: " + uri, WebExceptionStatus.ProtocolError);
            }
        }

        static double Distance(City c, double lat, double lng)
        {
            double r(double d) => d * Math.PI / 180;
            double a = Math.Pow(Math.Sin(r(c.Lat - lat) / 2), 2) + Math.Cos(r(lat)) * Math.Cos(r(c.Lat)) * Math.Pow(Math.Sin(r(c.Lng - lng) / 2), 2);
            return 6371 * 2 * Math.Asin(Math.Sqrt(a));
        }

        /// <summary>GeoNames' answer: gmtOffset is the offset on 1 January, dstOffset on 1 July, in hours.</summary>
        static string Geonames(IEnumerable<City> found) => JsonSerializer.Serialize(new Dictionary<string, object>
        {
            ["geonames"] = found.Select(c =>
            {
                var zone = TimeZoneInfo.FindSystemTimeZoneById(c.Zone);
                int year = DateTime.UtcNow.Year;
                return new Dictionary<string, object>
                {
                    ["name"] = c.Name, ["toponymName"] = c.Name, ["countryName"] = c.Country,
                    ["adminName1"] = c.Region, ["adminName2"] = "", ["adminName3"] = "", ["adminName4"] = "", ["adminName5"] = "",
                    ["lat"] = c.Lat.ToString(CultureInfo.InvariantCulture), ["lng"] = c.Lng.ToString(CultureInfo.InvariantCulture),
                    ["timezone"] = new Dictionary<string, object>
                    {
                        ["gmtOffset"] = zone.GetUtcOffset(new DateTime(year, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalHours,
                        ["dstOffset"] = zone.GetUtcOffset(new DateTime(year, 7, 1, 12, 0, 0, DateTimeKind.Utc)).TotalHours,
                        ["timeZoneId"] = c.Zone,
                    },
                };
            }).ToList(),
        });

        /// <summary>
        /// moonsighting's yearly table for a place: each day's times ("HH:mm", the zone's local
        /// clock) from the sun's position: Fajr at 18 degrees below the horizon, sunrise and
        /// Maghrib at 0.833, Dhuhr a minute after noon, Asr at shadow factor 1 (asr_s) or 2
        /// (asr_h), Isha at the given depth.
        /// </summary>
        static string Year(int year, string zoneId, double lat, double lng, double ishaDepth)
        {
            var zone = TimeZoneInfo.FindSystemTimeZoneById(zoneId);
            var days = new List<object>();
            for (var day = new DateTime(year, 1, 1); day.Year == year; day = day.AddDays(1))
            {
                double offset = zone.GetUtcOffset(day.AddHours(12)).TotalHours;
                var sun = new Sun(day, lat, lng, offset);
                string T(double hours) { int m = (int)Math.Round(hours * 60); m = ((m % 1440) + 1440) % 1440; return (m / 60).ToString("00") + ":" + (m % 60).ToString("00"); }
                days.Add(new Dictionary<string, object>
                {
                    ["day"] = day.ToString("MMM dd ddd", CultureInfo.InvariantCulture),
                    ["times"] = new Dictionary<string, string>
                    {
                        ["fajr"] = T(sun.At(-18, true)), ["sunrise"] = T(sun.At(-0.833, true)), ["dhuhr"] = T(sun.Noon + 1 / 60.0),
                        ["asr_s"] = T(sun.Asr(1)), ["asr_h"] = T(sun.Asr(2)), ["maghrib"] = T(sun.At(-0.833, false)),
                        ["isha"] = T(sun.At(-ishaDepth, false)),
                    },
                });
            }
            return JsonSerializer.Serialize(new Dictionary<string, object> { ["times"] = days });
        }

        /// <summary>The sun on a day (NOAA's equations): clock hours when it stands at an altitude.</summary>
        sealed class Sun
        {
            readonly double lat, decl;
            public readonly double Noon;
            public Sun(DateTime day, double lat, double lng, double zone)
            {
                this.lat = lat * Math.PI / 180;
                double g = 2 * Math.PI / 365 * (day.DayOfYear - 1);
                double eqTime = 229.18 * (0.000075 + 0.001868 * Math.Cos(g) - 0.032077 * Math.Sin(g) - 0.014615 * Math.Cos(2 * g) - 0.040849 * Math.Sin(2 * g));
                decl = 0.006918 - 0.399912 * Math.Cos(g) + 0.070257 * Math.Sin(g) - 0.006758 * Math.Cos(2 * g) + 0.000907 * Math.Sin(2 * g) - 0.002697 * Math.Cos(3 * g) + 0.00148 * Math.Sin(3 * g);
                Noon = (720 - 4 * lng - eqTime) / 60 + zone;
            }
            /// <summary>Where the sun never reaches the altitude, the nearest it comes (midnight or noon).</summary>
            public double At(double altitude, bool morning)
            {
                double cosH = (Math.Sin(altitude * Math.PI / 180) - Math.Sin(lat) * Math.Sin(decl)) / (Math.Cos(lat) * Math.Cos(decl));
                double h = Math.Acos(Math.Max(-1, Math.Min(1, cosH))) * 180 / Math.PI / 15;
                return morning ? Noon - h : Noon + h;
            }
            public double Asr(double factor) => At(Math.Atan(1 / (factor + Math.Tan(Math.Abs(lat - decl)))) * 180 / Math.PI, false);
        }

#pragma warning disable SYSLIB0014
        sealed class Creator : IWebRequestCreate
        {
            public WebRequest Create(Uri uri) => new LocalRequest(uri);
        }

        sealed class LocalRequest : WebRequest
        {
            readonly Uri uri;
            public LocalRequest(Uri uri) { this.uri = uri; }
            public override Uri RequestUri => uri;
            public override int Timeout { get; set; } = 100000;
            public override string Method { get; set; } = "GET";
            public override WebHeaderCollection Headers { get; set; } = new WebHeaderCollection();
            public override WebResponse GetResponse() => new LocalResponse(uri, Answer(uri));
            public override Task<WebResponse> GetResponseAsync() => Task.Run(GetResponse);
        }

        sealed class LocalResponse : WebResponse
        {
            readonly Uri uri;
            readonly byte[] body;
            public LocalResponse(Uri uri, string json) { this.uri = uri; body = Encoding.UTF8.GetBytes(json); }
            public override Uri ResponseUri => uri;
            public override long ContentLength { get => body.Length; set { } }
            public override string ContentType { get => "application/json"; set { } }
            public override Stream GetResponseStream() => new MemoryStream(body);
        }
#pragma warning restore SYSLIB0014
    }
}
