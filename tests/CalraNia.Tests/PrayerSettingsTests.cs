/*
 * Changes prayer settings through the settings screen's dialogs and checks the database flags, the
 * recomputed Asr time and the alarm with request code 666. OpenPrayerSettings reaches the screen
 * from the main menu and clears the recorded alarms, so any alarm found afterwards was set by the
 * change under test.
 */
using Android;
using Android.App;

namespace CalraNia.Tests
{
    public class PrayerSettingsTests : Phone
    {
        void OpenPrayerSettings()
        {
            InstallWithKarachi();
            Device.Launch();
            Say("click quranicon");
            Say("click m2_l1#3");
            Assert.Equal("PrayerSettings", Device.Top.GetType().Name);
            Alarms.Clear();
        }

        static string Asr()
        {
            var now = DateTime.Now;
            // The sixth entry of today's list is the Asr time compared before and after the
            // change.
            return new Intializer().GetPrayer(now.Year, now.Month, now.Day).GetPrayerList(now.Year, now.Month, now.Day)[5].StartTime;
        }

        [Fact]
        public void ChoosingHanafiAsrInTheDialogMovesAsrAndRearmsTheAlarm()
        {
            OpenPrayerSettings();
            string before = Asr();
            Say("click topBot1#4");                  // Asr Juristic
            Assert.Equal("My Asr", Text("TitleTextView"));
            Say("check mySwitch1#2");                // Hanafi
            Say("back");
            // The Prayer rows with id 2 hold one flag per method, and choosing Hanafi moves the 1
            // from methodid 0 to methodid 1.
            Assert.Equal(1, new Database().GetIntQuery("select value from Prayer where id = 2 and methodid = 1;"));
            Assert.Equal(0, new Database().GetIntQuery("select value from Prayer where id = 2 and methodid = 0;"));
            Assert.True(DateTime.Parse(Asr()) > DateTime.Parse(before));
            Assert.Contains(Alarms, a => a.Operation.RequestCode == 666);
        }

        [Fact]
        public void SwitchingPrayerTimesOffCancelsTheAlarm()
        {
            OpenPrayerSettings();
            // An alarm is armed first so that switching prayer times off has one to cancel.
            new Intializer().SetNextAlarm(Application.Context, 666);
            Say("click topBot1#1");                  // Enable Prayer Times
            Say("check mySwitch1#1");
            Say("back");
            Assert.Equal(0, new Database().GetIntQuery("select value from Prayer where id = 14;"));
            Assert.DoesNotContain(Alarms, a => a.Operation.RequestCode == 666);
        }
    }
}
