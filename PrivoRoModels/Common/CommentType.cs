/*
 * Two name sets share the numbers 1 to 5, so NORMAL equals Comment but MUSIC equals ImageComment.
 */
namespace PrivoRo.Models.Common
{
    public enum CommentType
    {
        NORMAL = 1,
        MUSIC = 2,
        IMAGE = 3,
        VIDEO = 4,
        POLL = 5,
        Comment = 1,
        ImageComment = 2,
        AudioComment = 3,
        VideoComment = 4,
        ShareComment = 5
    }
}
