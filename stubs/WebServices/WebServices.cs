// Small replacements for the web services that the app calls (GeoNames, Google's time-zone
// API, moonsighting's time_json.php), hooked in with WebRequest.RegisterPrefix.
namespace Android
{
    public static class WebServices
    {
        public static void Hook() { }
    }
}
