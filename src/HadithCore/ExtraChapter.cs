namespace HadithCore
{
    /// <summary>A row of ExtraChapter: a chapter of an extra.</summary>
    public class ExtraChapter
    {
        public int ExtraID { get; set; }
        public int ExtraChapterID { get; set; }
        public string ExtraChapterName { get; set; }
    }
}
