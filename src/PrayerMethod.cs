/*
 * Screen with a Send button that fetches a geocoding JSON document over HTTP. FetchLocationAsync
 * sends the request with the app's user agent and parses the response stream into a JsonValue off
 * the UI thread.
 */
using System;
using System.Json;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
namespace CalraNia
{
    [Activity(Label = "Location")]
    public class PrayerMethod : Activity
    {
        bool emailing;
        ToggleButton GroupToggle;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.PrayerMethod);

            // The handler awaits the fetch; any exception is caught and ignored, so a network or
            // parse failure leaves the screen unchanged.
            FindViewById<MyTextView>(Resource.Id.Send).Click += async(object sender, EventArgs e) =>
            {
                string MapsUrl = "http://maps.googleapis.com/maps/api/geocode/json?address=srinagar&sensor=true";
                try
                {
                    var MapsJsonString = await FetchLocationAsync(MapsUrl);
                }
                catch (Exception)
                {
                }
            };
        }

        private void GroupToggle_Click(object sender, EventArgs e)
        {
            GroupToggle.Checked = false;
        }
        void AndDisplay(JsonValue json)
        {

        }

        /// <summary>
        /// Returns the parsed JSON document; a failed request or bad JSON throws to the caller.
        /// </summary>
        async Task<JsonValue> FetchLocationAsync(string url)
        {
            // Create an HTTP web request using the URL:
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(new Uri(url));

            request.ContentType = "application/json";
            // Sends MyGlobals.AndroidUserAgent as the User-Agent header.
            request.UserAgent = MyGlobals.AndroidUserAgent;
            // Send the request to the server and wait for the response:
            using (WebResponse response = await request.GetResponseAsync())
            {
                // Get a stream representation of the HTTP web response:
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    // Use this stream to build a JSON document object:
                    JsonValue jsonDoc = await Task.Run(() => JsonValue.Load(stream));
                    return jsonDoc;
                }
            }
        }
    }
}
