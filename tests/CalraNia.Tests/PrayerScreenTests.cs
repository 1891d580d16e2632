/*
 * Opens the prayer-time screen from the main screen and picks another day through the month and
 * day lists. It compares the eleven listed times with what Intializer computes for that day,
 * shares the screen as an image, and walks the date picker from a 31st into February.
 */
using System.Globalization;
using Android;

namespace CalraNia.Tests
{
    public class PrayerScreenTests : Phone
    {
        /// <summary>
        /// Reads the PrayBottomRight text of the first eleven rows, matching the eleven entries
        /// GetPrayerList returns.
        /// </summary>
        static string[] ListedTimes() => Enumerable.Range(1, 11).Select(n => Text("PrayBottomRight", n)).ToArray();
        static TimeSpan Clock(string t) => DateTime.ParseExact(t, "h:mm tt", CultureInfo.InvariantCulture).TimeOfDay;

        [Fact]
        public void AnotherDayPickedFromTheMenuListsThatDaysTimesInOrder()
        {
            InstallWithKarachi();
            Device.Launch();
            Say("click HadithLayout");
            Assert.Equal("PrayerTime", Device.Top.GetType().Name);
            var today = ListedTimes();

            Say("swipe right");
            Say("click myTextView1");          // the month list
            Say("item iBook 5");               // June
            Say("item iBook 14");              // the 15th
            var june = ListedTimes();
            int year = DateTime.Now.Year;
            // The expected values are upper-cased because the screen's text has to match exactly.
            var expected = new Intializer().GetPrayer(year, 6, 15).GetPrayerList(year, 6, 15).Select(p => p.StartTime.ToUpper());
            Assert.Equal(expected, june);
            Assert.NotEqual(today, june);
            // Only the first ten times are checked for ascending order; the eleventh is left out.
            var clocks = june.Take(10).Select(Clock).ToList();
            Assert.Equal(clocks.OrderBy(c => c), clocks);
            Assert.Contains("June 15", Text("tv3"));

            Say("click prayershare");
            var image = Assert.Single(Directory.GetFiles(Path.Combine(Data, "Pictures"), "IMG_*.png"));
            var share = Device.OtherApps.Single();
            Assert.Equal(Android.Content.Intent.ActionSend, share.Action);
            Assert.EndsWith(Path.GetFileName(image), share.GetExtra(Android.Content.Intent.ExtraStream).ToString());

            Say("swipe right");
            Say("click myTextView1");
            Say("item iBook 6");               // July
            // Choosing the 31st of July before switching to February checks that the picker still
            // moves to a month shorter than the chosen day.
            Say("item iBook 30");              // the 31st
            Say("swipe right");
            Say("click myTextView1");
            Say("item iBook 1");               // February
            Assert.Equal("Feb", Text("myTextView1"));
        }
    }
}
