/*
 * Holds one row of a topic search result, with counts, images, poster and owner, as settable
 * properties.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetFindTopicList_Result
    {
        /// <summary>
        /// TopicId, Publish, Type, CreatedDate and UserId are nullable here, though the last-visit
        /// topic detail result declares them non-nullable.
        /// </summary>
        public Nullable<long> TopicId { get; set; }
        public string TopicTitle { get; set; }
        public string TopicDescription { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public string PostedBy { get; set; }
        public Nullable<bool> Publish { get; set; }
        public int ViewCount { get; set; }
        public int CommentCount { get; set; }
        public Nullable<short> Type { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<long> UserId { get; set; }
        public string OwnerName { get; set; }
    }
}
