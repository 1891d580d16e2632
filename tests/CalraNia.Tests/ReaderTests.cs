/*
 * Opens the book reader from the main screen's side menus. It checks a book chapter against the
 * hadith table, the headings of an extra chapter, and the favourite and pin rows that the reader's
 * buttons write. OpenFromMainMenu swipes to one side, picks a row from that side's list and
 * expects BookReader on top.
 */
using Android;

namespace CalraNia.Tests
{
    public class ReaderTests : Phone
    {
        void OpenFromMainMenu(string side, string list, int row)
        {
            InstallWithKarachi();
            Device.Launch();
            Say("swipe " + side);
            Say($"item {list} {row}");
            Assert.Equal("BookReader", Device.Top.GetType().Name);
        }

        [Fact]
        public void BookChapterListsItsHadithsAndIndex()
        {
            OpenFromMainMenu("right", "books_blist", 0);
            Say("swipe right");
            Say("item listview 1");                      // the book's second chapter
            // The chapter's text is read straight from the hadith table as the expected value;
            // comparing it with a single Meaning view also requires the chapter to hold exactly
            // one hadith.
            var expected = new Database().GetQuery<HadithCore.ContentItem>("select HadithText as Meaning from hadith where BookID = 1 and ChapterID = 2;");
            Assert.Equal(expected.Select(h => h.Meaning), new[] { Text("Meaning") });
            Assert.Equal("Chapter on praying in congregation - 3", Text("ContentChapter"));
            Say("swipe left");
            // The index entry must start with the same number 3 that ends the chapter heading,
            // then the first 20 characters of the hadith's text.
            Assert.StartsWith("3 - " + expected[0].Meaning.Substring(0, 20), Text("mItemName"));
        }

        [Fact]
        public void ExtraChapterListsItsContentsUnderTheirHeadings()
        {
            OpenFromMainMenu("left", "iBook", 1);
            Say("swipe right");
            Say("item iBook 0");
            Assert.Equal("سبحان الله", Text("ArabicText"));
            Assert.Equal("Subhanallah", Text("EnglishText"));
            Assert.Equal("Glorification - 4", Text("ContentChapter"));
            Assert.Equal("Seeking forgiveness - 5", Text("ContentChapter", 2));
        }

        [Fact]
        public void FavouriteAndPinButtonsAddAndRemoveTheirRows()
        {
            OpenFromMainMenu("right", "books_blist", 0);
            Say("swipe right");
            Say("item listview 0");
            var db = new Database();
            int Count(string table) => db.GetIntQuery("select count(*) from " + table + ";");
            // #2 picks each button on the chapter's second hadith. The favourite and the pin both
            // record id 102 and type 1, and the pin also records chapter position 0 and row 1.
            Say("click FavButton#2");
            Say("click PinButton#2");
            Assert.Equal(1, db.GetIntQuery("select count(*) from favorite where FavoriteID = 102 and Type = 1;"));
            Assert.Equal(1, db.GetIntQuery("select count(*) from pinned where PinID = 102 and Type = 1 and ChapterPosition = 0 and PinPosition = 1;"));
            // A second click on each button removes its row, which leaves both tables empty.
            Say("click FavButton#2");
            Say("click PinButton#2");
            Assert.Equal(0, Count("favorite"));
            Assert.Equal(0, Count("pinned"));
        }
    }
}
