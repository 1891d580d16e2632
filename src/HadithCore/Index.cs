using SQLite;

namespace HadithCore
{
    /// <summary>An entry of a book's or an extra's index.</summary>
    public class Index
    {
        public int IndexID { get; set; }
        public string IndexText { get; set; }
        /// <summary>The book or extra of the entry; the queries name the column IndexParentID.</summary>
        [Column("IndexParentID")]
        public int ParentIndexID { get; set; }
    }
}
