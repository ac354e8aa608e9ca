/*
 * Summarises one message topic for a list view: title, description, media type with three image
 * URL variants, view and unread-comment counts, publish flag, owner identity and the latest
 * comment text. TopicId and UserId are the only value fields that are not nullable, so every other
 * number or flag needs a null check.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetMessageWindowList_Result
    {
        public long TopicId { get; set; }
        public string TopicTitle { get; set; }
        public string TopicDescription { get; set; }
        public Nullable<int> MediaType { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public Nullable<int> ViewCount { get; set; }
        public Nullable<int> UnReadCommentCount { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<bool> Publish { get; set; }
        public long UserId { get; set; }
        public string ProfilePicURL { get; set; }
        public string OwnerName { get; set; }
        public string LatestComment { get; set; }
    }
}
