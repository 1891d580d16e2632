/*
 * Checks the main screen against the prayer engine and the rating prompt's launch counter. Both
 * tests use a database with Karachi stored.
 */
using Android;

namespace CalraNia.Tests
{
    public class MainScreenTests : Phone
    {
        /// <summary>
        /// Folds colon-separated parts into seconds: "01:02:03" gives (1*60+2)*60+3 = 3723.
        /// </summary>
        static int Seconds(string hms) => hms.Split(':').Select(int.Parse).Aggregate((a, b) => a * 60 + b);

        [Fact]
        public void ShowsTheCurrentPrayerAndCountsDown()
        {
            InstallWithKarachi();
            Device.Launch();
            Assert.Equal("Activity1", Device.Top.GetType().Name);
            var now = DateTime.Now;
            var current = new Intializer().GetPrayer(0, 0, 0).GetCurrentPrayer(now.Year, now.Month, now.Day);
            Assert.Equal(current[3].ToString(), Text("CurrentPrayer"));
            Assert.Contains("prayer", Text("Hadith"));
            // Pumping 2.5 seconds should lower the countdown by about two seconds, with one second
            // of slack either side for where the tick falls.
            int before = Seconds(Text("TimeLeft"));
            Device.Pump(2500);
            Assert.InRange(before - Seconds(Text("TimeLeft")), 1, 3);
        }

        [Fact]
        public void BackAsksForARatingOnEveryFifthLaunch()
        {
            InstallWithKarachi();
            // With Settings row 21 starting at 3, the first launch ends with no prompt. The second
            // launch, after NewProcess resets the globals, leaves the row at 5 and shows the rate
            // view.
            new Database().ExecuteQuery("update Settings set value = 3 where id = 21;");
            Device.Launch();
            Device.Pump(300);
            Say("back");
            Assert.Null(Device.Top);

            NewProcess();
            Device.Start(typeof(Database).Assembly);
            Device.Launch();
            Device.Pump(300);
            Say("back");
            Assert.Equal(5, new Database().GetIntQuery("select value from settings where id = 21;"));
            Assert.NotNull(Device.Find("rate"));
            Say("click rate");
            Assert.Equal("android.intent.action.VIEW", Device.OtherApps.Single().Action);
            Assert.Equal(1, new Database().GetIntQuery("select value from settings where id = 20;"));
        }
    }
}
