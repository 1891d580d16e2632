/*
 * Covers the search, favourites and pins screens reached from the main screen's icons, and a
 * database upgrade that must keep user rows. Search returns to Activity1, opens the search box if
 * needed and submits the words. Found reads up to ten result names and stops at the first missing
 * one. Book filters, pins and favourites are checked both on screen and in their tables.
 */
using Android;

namespace CalraNia.Tests
{
    public class SearchPinTests : Phone
    {
        void Launch()
        {
            InstallWithKarachi();
            Device.Launch();
        }

        /// <summary>
        /// TakeWhile stops at the first row with no ContentName, so two results give two names
        /// rather than ten entries padded with nulls.
        /// </summary>
        static string[] Found() => Enumerable.Range(1, 10).Select(n => Text("ContentName", n)).TakeWhile(t => t != null).ToArray();

        static void Search(string words)
        {
            // At least one back is always pressed, then more until Activity1 is on top.
            Say("back");
            while (Device.Top.GetType().Name != "Activity1") Say("back");
            // The toggle is clicked only when the search box is not already present.
            if (Device.Find("search_edit_input") == null) Say("click layout_up_toggle");
            Say("type search_edit_input " + words);
            Say("enter search_edit_input");
        }

        [Fact]
        public void SearchListsMatchesFromTheChosenBooksOnly()
        {
            Launch();
            new Database().ExecuteQuery("CREATE VIRTUAL TABLE Hadith_S USING FTS4(BookID, ChapterID, HadithID, HadithText, FavoriteID);");   // left by a search cut short
            Say("click layout_up_toggle");
            Say("type search_edit_input kindness");
            Say("enter search_edit_input");
            // Results are sorted before comparing, so the test does not depend on the order in
            // which the two books are listed.
            Assert.Equal(new[] { "Sample Book of Manners", "Sample Book of Prayer" }, Found().OrderBy(n => n));
            Assert.Null(Device.Find("PinButton"));   // results are no chapter: nothing to pin

            Say("back");
            Say("click quranicon");
            Say("click m2_l1#1");                    // Search Settings
            Assert.Equal("Sample Book of Manners", Text("BookLabel", 2));
            // Switching off the second book, which the label check above shows is Sample Book of
            // Manners, must drop its match from the next search.
            Say("check BookSwitch#2");
            Search("kindness");
            Assert.Equal(new[] { "Sample Book of Prayer" }, Found());

            Search("zebra");
            Assert.Empty(Found());
            Assert.Equal("No Hadith mattched your keyword, 0 records found", Text("tvtitle2"));

            Search("kindness\"");                   // no full-text query: the plain search counts
            Assert.Equal("No Hadith mattched your keyword, 0 records found", Text("tvtitle2"));
        }

        [Fact]
        public void FavouritesIconListsTheStarredHadiths()
        {
            Launch();
            // Two favourites of different types are inserted directly into the table, and the
            // screen must list one result for each.
            new Database().ExecuteQuery("insert into favorite values (?, ?);", 202, 1);
            new Database().ExecuteQuery("insert into favorite values (?, ?);", 305, 2);
            Say("click bookmark_icon");
            Assert.Equal("My Favorite", Text("tvtitle1"));
            Assert.Equal(new[] { "Sample Book of Manners", "Sample Remembrance" }, Found().OrderBy(n => n));
        }

        [Fact]
        public void PinOpensItsChapterAndRepinningKeepsChapterAndRow()
        {
            Launch();
            Say("swipe right");
            Say("item books_blist 0");
            Say("swipe right");
            Say("item listview 0");                  // first chapter
            // The pin stores chapter position 0 and row 1, which Pinned reads back as "0,1".
            Say("click PinButton#2");                // its second hadith
            var db = new Database();
            string Pinned() => db.GetStringQuery("select ChapterPosition || ',' || PinPosition from pinned where PinID = 102;");
            Assert.Equal("0,1", Pinned());
            Say("back");
            Say("click search_icon");
            Assert.Equal("Chapter on the times of prayer - 2", Text("ContentChapter"));
            // Unpinning and pinning again from the Pins screen must write the same chapter
            // position and row as pinning in the reader did.
            Say("click PinButton#1");                // unpin, then pin again from the Pins screen
            Say("click PinButton#1");
            Assert.Equal("0,1", Pinned());

            // Opening the pin returns to the reader at the first chapter, whose heading ends in 1.
            Say("click ContentName#1");
            Assert.Equal("BookReader", Device.Top.GetType().Name);
            Assert.Equal("Chapter on the times of prayer - 1", Text("ContentChapter"));
        }

        [Fact]
        public void UpgradeOfAnOlderDatabaseKeepsPinsAndFavourites()
        {
            Launch();
            var db = new Database();
            db.ExecuteQuery("insert into favorite values (?, ?);", 201, 1);
            db.ExecuteQuery("insert into pinned values (?, ?, ?, ?);", 102, 1, 0, 1);
            // Row 12 is set back to 6 and one hadith's text is changed. The next launch must raise
            // the row to 7 and restore the text while keeping the favourite, the pin and the
            // stored latitude.
            db.ExecuteQuery("update Settings set value = 6 where id = 12;");
            db.ExecuteQuery("update hadith set HadithText = 'old' where FavoriteID = 101;");
            // NewProcess followed by Start relaunches the app on the same data folder with its
            // globals reset.
            NewProcess();
            Device.Start(typeof(Database).Assembly);
            Device.Launch();
            Assert.Equal(7, db.GetIntQuery("select value from Settings where id = 12;"));
            Assert.NotEqual("old", db.GetStringQuery("select HadithText from hadith where FavoriteID = 101;"));
            Assert.Equal(1, db.GetIntQuery("select count(*) from favorite where FavoriteID = 201 and Type = 1;"));
            Assert.Equal("0,1", db.GetStringQuery("select ChapterPosition || ',' || PinPosition from pinned where PinID = 102 and Type = 1;"));
            Assert.Equal(24.86, db.GetDoubleQuery("select value from PraySettings where id = 22;"));
        }
    }
}
