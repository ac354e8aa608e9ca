/*
 * One comment on a topic: text, CommentType, media URLs in three fields, creation time, and the
 * writer's id, name and picture.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Discuss
{
    public class TopicCommentViewModel
    {
        public long CommentId { get; set; }
        public long TopicId { get; set; }
        public string CommentText { get; set; }
        /// <summary>
        /// CommentType values overlap, so a stored 2 reads as MUSIC and as ImageComment alike.
        /// </summary>
        public CommentType CommentType { get; set; }
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
        public string MediaURL_S { get; set; }
        public int CreatedDate { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
    }
}
