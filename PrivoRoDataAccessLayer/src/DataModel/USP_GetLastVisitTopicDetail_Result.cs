/*
 * Holds one topic's detail row, with counts, images, poster, owner, profile picture and latest
 * comment, as settable properties.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetLastVisitTopicDetail_Result
    {
        /// <summary>
        /// Unlike the topic search result, TopicId, Publish, Type, CreatedDate and UserId are
        /// non-nullable here, so each reads as its type's default when unset.
        /// </summary>
        public long TopicId { get; set; }
        public string TopicTitle { get; set; }
        public string TopicDescription { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public string PostedBy { get; set; }
        public bool Publish { get; set; }
        public int ViewCount { get; set; }
        public int CommentCount { get; set; }
        public short Type { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public int CreatedDate { get; set; }
        public long UserId { get; set; }
        public string OwnerName { get; set; }
        public Nullable<int> MediaType { get; set; }
        public string ProfilePicURL { get; set; }
        public string LatestComment { get; set; }
    }
}
