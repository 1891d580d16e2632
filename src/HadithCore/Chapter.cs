namespace HadithCore
{
    /// <summary>A row of Chapter: a chapter of a book.</summary>
    public class Chapter
    {
        public int BookID { get; set; }
        public int ChapterID { get; set; }
        public string ShortChapterName { get; set; }
    }
}
