/*
 * Holds one row returned by USP_CreateTopicComment, with each property filled from the column of
 * the same name.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_CreateTopicComment_Result
    {
        public long CommentId { get; set; }
        public string CommentText { get; set; }
        public int CommentType { get; set; }
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
        public string MediaURL_S { get; set; }
        /// <summary>
        /// CreatedDate is an int, not a DateTime, so callers do any conversion themselves.
        /// </summary>
        public int CreatedDate { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
    }
}
