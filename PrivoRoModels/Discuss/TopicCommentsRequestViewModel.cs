/*
 * Names a topic and a comment id for a comment list request.
 */
namespace PrivoRo.Models.Discuss
{
    public class TopicCommentsRequestViewModel
    {
        public long TopicId { get; set; }
        public long CommentId { get; set; }
    }
}
