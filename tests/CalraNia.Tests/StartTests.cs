/*
 * Checks the first launch on an empty data folder and a second launch on the same folder. The
 * first must copy the database and stay on the splash screen with one dialog and two alarms. The
 * second must leave the copied database untouched.
 */
using Android;

namespace CalraNia.Tests
{
    public class StartTests : Phone
    {
        [Fact]
        public void FirstLaunchCopiesTheDatabaseAndOpensTheLocationDialog()
        {
            Device.Launch();
            Assert.True(File.Exists(DbFile));
            Assert.Equal("SplashScreen", Device.Top.GetType().Name);
            Assert.Single(Device.Dialogs);
            Assert.NotNull(Device.Find("spinner1"));
            Assert.Equal(2, Alarms.Count);
        }

        [Fact]
        public void SecondLaunchKeepsTheStoredDatabase()
        {
            Device.Launch();
            new Database().ExecuteQuery("update hadith set HadithText = 'kept' where FavoriteID = 101;");
            // Start without NewProcess relaunches on the same folder; the edited text surviving
            // shows the database is not copied again.
            Device.Start(typeof(Database).Assembly);
            Device.Launch();
            Assert.Equal("kept", new Database().GetStringQuery("select HadithText from hadith where FavoriteID = 101;"));
        }
    }
}
