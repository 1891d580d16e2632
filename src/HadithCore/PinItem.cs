namespace HadithCore
{
    /// <summary>A pinned hadith or extra's content, with where it was pinned.</summary>
    public class PinItem
    {
        public int ContentID { get; set; }
        public string ContentName { get; set; }
        public int ContentNameID { get; set; }
        public string ContentChapterName { get; set; }
        public int IsPinned { get; set; }
        public int PinPosition { get; set; }
        public int ChapterPosition { get; set; }
        public int FavoriteID { get; set; }
        /// <summary>"1" for a hadith, "2" for an extra's content.</summary>
        public string ContentType { get; set; }
    }
}
