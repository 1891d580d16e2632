namespace HadithCore
{
    /// <summary>A row of Extra: a collection beside the books.</summary>
    public class Extra
    {
        public int ExtraID { get; set; }
        public string ExtraName { get; set; }
    }
}
