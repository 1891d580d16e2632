namespace HadithCore
{
    /// <summary>A row of Book, as the queries select it.</summary>
    public class Book
    {
        public int BookID { get; set; }
        public string BookName { get; set; }
    }
}
