namespace HadithCore
{
    /// <summary>A hadith or an extra's content, with its place and favourite and pin marks.</summary>
    public class ContentItem
    {
        public int ContentID { get; set; }
        public string ContentName { get; set; }
        public string ContentChapterName { get; set; }
        /// <summary>"1" for a hadith, "2" for an extra's content.</summary>
        public string ContentType { get; set; }
        public string ArabicText { get; set; }
        public string EnglishText { get; set; }
        public string Meaning { get; set; }
        public int FavoriteID { get; set; }
        public int IsFavorite { get; set; }
        public int IsPinned { get; set; }
    }
}
