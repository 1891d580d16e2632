/*
 * Drives the first-run location flow and the code that stores a location's parameters, then checks
 * the database rows and alarms they leave. The first test launches with no database installed and
 * enters a fix by command. The second installs the database and calls UpdateLocationParameters
 * directly. The third opens the city search from the splash screen.
 */
using Android;

namespace CalraNia.Tests
{
    public class LocationTests : Phone
    {
        [Fact]
        public void FirstRunFixIsSavedWithTimetableAndAlarmThenMainScreenOpens()
        {
            Device.Launch();
            // The location command supplies the fix, which is followed by the dialog titled My
            // Asr; backing out of that dialog lands on Activity1.
            Say("location 24.86 67.01");
            Assert.Equal("My Asr", Text("TitleTextView"));
            Say("back");
            Assert.Equal("Activity1", Device.Top.GetType().Name);
            var db = new Database();
            Assert.Equal("Karachi, Sindh", db.GetStringQuery("select value from PraySettings where id = 52;"));
            Assert.Equal("Asia/Karachi", db.GetStringQuery("select value from PraySettings where id = 65;"));
            Assert.Equal(24.86, db.GetDoubleQuery("select value from PraySettings where id = 22;"));
            // 365 LOCAL rows in StaticMethod are the timetable that saving the fix is expected to
            // generate.
            Assert.Equal(365, db.GetIntQuery("select count(*) from StaticMethod where country = 'LOCAL';"));
            Assert.Equal(1, db.GetIntQuery("select value from Prayer where id = 1 and methodid = 0;"));
            Assert.Contains(Alarms, a => a.Operation.RequestCode == 666);
        }

        [Fact]
        public void SavedCountryPicksItsCalculationMethod()
        {
            InstallDatabase();
            int Method(string country)
            {
                // Each call stores a location that differs only in its country, so the method id
                // flagged in Prayer row 1 afterwards is the one picked for that country.
                new LProvider(null, 0).UpdateLocationParameters(new MyLocation(1, 1, "Town", "", "", "", "", "", 0, country, 0, "UTC"));
                return new Database().GetIntQuery("select methodid from Prayer where id = 1 and value = 1;");
            }
            Assert.Equal(1, Method("United States"));
            Assert.Equal(25, Method("Oman"));
            Assert.Equal(2, Method("Romania"));
        }

        [Fact]
        public void CitySearchThatMatchesNothingSaysSo()
        {
            var splash = Device.Launch();
            // Fix runs on the UI thread, and Drain lets its queued work finish before the dialog
            // is typed into.
            Device.OnUi(() => { new LProvider(splash, 0).Fix(1); return 0; });
            Device.Drain();
            Say("type editText1 Zzzz");
            Say("click buttonOk");
            Assert.Equal("Location not found", Text("tvLastLocationName"));
            Assert.Null(Device.Find("alert1_list"));
        }
    }
}
