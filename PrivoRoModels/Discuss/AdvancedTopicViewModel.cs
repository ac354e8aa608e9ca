/*
 * A topic as listed or shown: its content and image URLs in three fields, plus view, comment,
 * unread comment and like counts. It also gives owner details, publish state, topic type with an
 * optional module id, and the latest comments.
 */
using System;
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Discuss
{
    public class AdvancedTopicViewModel
    {
        public long TopicId { get; set; }
        public string Title { get; set; }
        public string Detail { get; set; }
        /// <summary>
        /// TopicMediaType is nullable, so a topic may carry no media type; ModuleId below is
        /// nullable too.
        /// </summary>
        public Nullable<MediaType> TopicMediaType { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public int ViewCount { get; set; }
        public int CommentCount { get; set; }
        public int UnReadCommentCount { get; set; }
        public int CreatedDate { get; set; }
        public int Publish { get; set; }
        public long UserId { get; set; }
        public string OwnerPicURL { get; set; }
        public string OwnerName { get; set; }
        public TopicType Type { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public List<TopicCommentViewModel> LatestComment { get; set; }
        public long LikeCount { get; set; }
        public long UserLikeStatus { get; set; }
    }
}
