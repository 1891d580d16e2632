/*
 * Checks Database queries with and without the database file: after InstallDatabase, the Book
 * table gives book IDs 1 and 2, each with a name; without the file, GetQuery gives null and
 * GetIntQuery gives 0.
 */
namespace CalraNia.Tests
{
    public class DatabaseTests : Phone
    {
        [Fact]
        public void BookMenuQueryReturnsTheBundledBooks()
        {
            InstallDatabase();
            var books = new Database().GetQuery<HadithCore.Book>("SELECT BookId, BookName FROM Book;");
            Assert.Equal(new[] { 1, 2 }, books.Select(b => b.BookID));
            Assert.All(books, b => Assert.False(string.IsNullOrEmpty(b.BookName)));
        }

        [Fact]
        public void WithoutTheDatabaseFileQueriesGiveNothing()
        {
            var db = new Database();
            Assert.Null(db.GetQuery<HadithCore.Book>("SELECT BookId, BookName FROM Book;"));
            Assert.Equal(0, db.GetIntQuery("select value from settings where id =12;"));
        }
    }
}
