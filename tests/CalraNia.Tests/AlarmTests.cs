/*
 * Checks the alarm chain after a simulated boot. Each test calls InstallWithKarachi, broadcasts
 * BOOT_COMPLETED, then finds alarms by the request code of their operation (1, 2 and 666). It
 * fires an alarm by sending "fire" with that alarm's position in Alarms. Posted notifications are
 * then read by key from the notification service, so titles, actions and the alarm that replaces
 * the fired one can be checked.
 */
using Android;
using Android.App;

namespace CalraNia.Tests
{
    public class AlarmTests : Phone
    {
        static SortedDictionary<int, Notification> Posted => ((NotificationManager)Device.Service("notification")).Posted;
        static AlarmManager.Alarm Alarm(int code) => Alarms.SingleOrDefault(a => a.Operation.RequestCode == code);
        static void Fire(int code) => Say("fire " + Alarms.IndexOf(Alarm(code)));

        [Fact]
        public void BootRearmsTheHadithAndPrayerAlarms()
        {
            InstallWithKarachi();
            Assert.Empty(Alarms);
            Say("broadcast android.intent.action.BOOT_COMPLETED");
            Assert.NotNull(Alarm(1));
            Assert.NotNull(Alarm(2));
            Assert.Equal("Prayer", Alarm(666).Operation.Intent.GetStringExtra("Type"));
        }

        [Fact]
        public void EachPrayerAlarmPostsItsNotificationAndSetsTheNextOneAlsoPastTheDaysLast()
        {
            InstallWithKarachi();
            new Database().ExecuteQuery("update Prayer set value = 0 where id = 5 and methodid = 10;");   // no Tahajjud alarm
            Say("broadcast android.intent.action.BOOT_COMPLETED");
            // Eleven steps from any start among the ten indexes 0 to 9 must pass index 9 once, so
            // the wrap to 0 is checked: starting at 7, the run is 7, 8, 9, 0 and on to 7.
            for (int step = 0; step < 11; step++)
            {
                var alarm = Alarm(666);
                int index = alarm.Operation.Intent.GetIntExtra("PrayerIndex", -1);
                Assert.NotEqual(10, index);
                Fire(666);
                Assert.StartsWith(PrayTimesV2.TimeNamesEnglish[index].Substring(0, 3), Posted[1].Title);
                var next = Alarm(666);
                Assert.True(next.TriggerAtMillis > alarm.TriggerAtMillis);
                Assert.Equal(index == 9 ? 0 : index + 1, next.Operation.Intent.GetIntExtra("PrayerIndex", -1));
            }
        }

        [Fact]
        public void MorningHadithIsPostedAndItsFavoriteActionStoresIt()
        {
            InstallWithKarachi();
            Say("broadcast android.intent.action.BOOT_COMPLETED");
            Fire(1);
            var note = Posted[0];
            Assert.Equal("Morning Hadith", note.Title);
            int favorite = new Database().GetIntQuery("select FavoriteID from hadith where HadithText = ?;", note.Text);
            Assert.NotEqual(0, favorite);
            Assert.Equal("Add to Favorite", note.Actions[1].Title);
            Say("notification 0 1");
            Assert.Equal(1, new Database().GetIntQuery("select count(*) from favorite where FavoriteID = ? and Type = 1;", favorite));
            // The rearmed morning hadith alarm must fall at 8 o'clock local time.
            Assert.Equal(8, DateTimeOffset.FromUnixTimeMilliseconds(Alarm(1).TriggerAtMillis).ToLocalTime().Hour);
        }
    }
}
